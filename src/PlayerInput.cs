using System;

/// <summary>
/// The wrapper that the Input System generates from the game's input actions. It holds only what
/// disabling and disposing it change, so that both can be seen.
/// </summary>
public class PlayerInput : IDisposable
{
    /// <summary>
    /// How many instances have been disposed in this process.
    /// </summary>
    public static int DisposedCount { get; private set; }

    public bool Disabled { get; private set; }

    public void Dispose() => DisposedCount++;

    public void Disable() => Disabled = true;
}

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

    private bool _disposed;

    public bool Disabled { get; private set; }

    public void Dispose()
    {
        _disposed = true;
        DisposedCount++;
    }

    /// <summary>
    /// A disposed wrapper has no input asset left to disable.
    /// </summary>
    public void Disable()
    {
        if (_disposed)
            throw new ObjectDisposedException(nameof(PlayerInput));
        Disabled = true;
    }
}

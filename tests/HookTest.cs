[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceLayer.Tests;

/// <summary>
/// Each test records what its hooks get in Calls and the console in Output and Errors; afterwards
/// every static hook is unset, PlayerPrefs emptied and the console given back.
/// </summary>
public abstract class HookTest : IDisposable
{
    private static readonly Type[] ServiceTypes = typeof(DLCService).Assembly.GetTypes();
    private readonly TextWriter stdout = Console.Out, stderr = Console.Error;
    protected readonly List<string> Calls = new List<string>();
    protected readonly StringWriter Output = new StringWriter(), Errors = new StringWriter();

    protected HookTest()
    {
        Console.SetOut(Output);
        Console.SetError(Errors);
    }

    public void Dispose()
    {
        foreach (var field in ServiceTypes.SelectMany(type => type.GetFields(BindingFlags.Public | BindingFlags.Static)))
            if (typeof(Delegate).IsAssignableFrom(field.FieldType) || field.FieldType.IsInterface)
                field.SetValue(null, null);
        ((IDictionary)typeof(PlayerPrefs).GetField("ints", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        Console.SetOut(stdout);
        Console.SetError(stderr);
    }

    /// <summary>
    /// Runs the methods marked to run at this load type, as the engine does.
    /// </summary>
    protected static void RunAtLoad(RuntimeInitializeLoadType loadType)
    {
        foreach (var method in ServiceTypes.SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)))
            if (method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == loadType)
                method.Invoke(null, null);
    }
}

// What the game's modules hand in through the interfaces that have no members here.
public class Handed : IAttackTarget, IAttackDamage, ICharacter, ICharacterBuff, IPerformance, IDisassembleData, IInputDeviceChangeListener
{
}

namespace Undying
{
    /// <summary>
    /// The attribute change a sleep is predicted to bring, as the sleep module fills it in.
    /// </summary>
    public class SleepAttributeInfo
    {
    }
}

namespace Undying.Constants
{
    public static class GameConstants
    {
        /// <summary>
        /// The bool boxed, for callers that need an object.
        /// </summary>
        public static object Wrap(bool value) => value;
    }
}

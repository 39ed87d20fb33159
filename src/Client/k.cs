namespace Client
{
    /// <summary>
    /// The log writer of the Client code; it hands each entry on to the program's log file.
    /// </summary>
    internal static class k
    {
        internal static void hz(string text)
        {
            Api.Resources.id(text);
        }
    }
}

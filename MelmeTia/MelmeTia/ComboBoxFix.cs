namespace MelmeTia
{
    /// <summary>
    /// Called by the piping database page before its header combo boxes are built. What it fixed
    /// is not in the code and nothing else names it, so Initialize does nothing.
    /// </summary>
    public static class ComboBoxFix
    {
        public static void Initialize()
        {
        }
    }
}

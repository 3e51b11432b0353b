namespace MelmeTia.PipingLibWizard.Model
{
    /// <summary>
    /// How the library is created: from an existing file, through the import wizard (the only type that
    /// visits the settings page, hence 1), or from a local file.
    /// </summary>
    public enum enumCablePanelCreationType
    {
        eExtFile,
        eWizard = 1,
        eLocalFile
    }
}

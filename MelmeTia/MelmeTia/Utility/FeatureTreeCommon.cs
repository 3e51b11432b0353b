namespace MelmeTia.Utility
{
    /// <summary>
    /// Defines the valid point types that can be added to a CCWizard routing component.
    /// </summary>
    public enum e_CPointType
    {
        e_AssemblyCPoint,
        e_PartCPoint
    }

    /// <summary>
    /// Values follow declaration order from zero, so inserting a member renumbers every later one
    /// wherever the number is stored.
    /// </summary>
    public enum e_CommandType
    {
        swCpoint,
        swTraceCpoint1,
        swTraceCpoint2,
        swTraceCpoint3,
        swMateReference,
        swTraceMateReference1,
        swTraceMateReference2,
        swTraceMateReference3,
        swTraceCompAlignment1,
        swTraceCompAlignment2,
        swTraceCompAlignment3
    }
}

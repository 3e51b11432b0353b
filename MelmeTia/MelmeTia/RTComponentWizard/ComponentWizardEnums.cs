namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// Result of the proxy's table builders (only ever cast to int).
    /// </summary>
    public enum e_CommandResult
    {
        eSucceed = 0,
        eFailed = -1
    }

    public static class RTMessage
    {
        public enum MessageCode
        {
            RTLIB_OK = 0
        }
    }

    /// <summary>
    /// Route type whose connection points are not checked against it: the "value" of the
    /// Miscellaneous route type in the route-type XML.
    /// </summary>
    public static class PathPattern
    {
        public enum RouteType
        {
            eIndependent = 6
        }
    }

    /// <summary>
    /// The "value" of the UserDefined route type in the route-type XML.
    /// </summary>
    public enum e_RouteType
    {
        e_UserDefined = 7
    }

    /// <summary>
    /// What a page answers from OnBeforShowPage: 0 goes on, anything else refuses.
    /// </summary>
    public static class WizardWindow
    {
        public enum ACTION
        {
            NEXT = 0,
            CANCEL = 1
        }
    }

    /// <summary>
    /// Result of FileApiUtility's file dialogs.
    /// </summary>
    public static class CMDResult
    {
        public const int OK = 0;
    }
}

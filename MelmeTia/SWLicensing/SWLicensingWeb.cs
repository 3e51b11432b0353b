/*
 * Wraps the web-session side of the native licensing interop. Each SWLicensingWeb owns its own
 * SWLicensingInterop, initializes it once for a primary product, then checks licenses out and in
 * by user name and session id. Checkout and check-in return false without calling native code
 * until an Initialize overload succeeds. An SNL server string given at initialization is
 * remembered and used by the shorter CheckOut overload.
 */
namespace SWLicensing
{
    public class SWLicensingWeb
    {
        private SWLicensingInterop  _SWLicensingInterop;
        private bool                _Inited = false;
        private string              _AppDir = string.Empty;
        /// <summary>
        /// Empty unless an Initialize overload that takes a server was called; the shorter CheckOut
        /// overload passes it on as it is.
        /// </summary>
        private string              _SNLServer = string.Empty;

        #region "Constructor"
        //------------------------------------------------------------------------------------
        public SWLicensingWeb(string AppDir)
        {
            _AppDir = AppDir;
            _SWLicensingInterop = new SWLicensingInterop(_AppDir);
        }
        #endregion "Constructor"

        #region "Methods"
        //------------------------------------------------------------------------------------
        public bool Initialize(int PrimaryProductId, string SNLServer)
        {
            // The server is stored even if the wrapper is already initialized, so a second call
            // changes what later short CheckOut calls use.
            _SNLServer = SNLServer;

            return Initialize(PrimaryProductId);
        }

        //------------------------------------------------------------------------------------
        public bool Initialize(int PrimaryProductId, string SNLServer, double IdleTimeoutSecs)
        {
            // As in the two-argument overload, the server is stored before the init check. This
            // path uses the native initializer that also takes an idle timeout in seconds.
            _SNLServer = SNLServer;
            if (_Inited == false)
            {
                _Inited = _SWLicensingInterop.Web_InitializeEx(PrimaryProductId, IdleTimeoutSecs);
            }
            return _Inited;
        }

        //------------------------------------------------------------------------------------
        public bool Initialize(int PrimaryProductId)
        {
            // Once initialization has succeeded, later calls return true without calling native
            // code; a failed attempt can be retried.
            if (_Inited == false)
            {
                _Inited = _SWLicensingInterop.Web_Initialize(PrimaryProductId);
            }
            return _Inited;
        }
        //------------------------------------------------------------------------------------
        public bool CheckOut(int ProdId, string UserName, string SessionId, ref string ErrorMessage, ref int ErrorId)
        {
            // Uses the server remembered at initialization, or an empty string if none was given.
            return CheckOut(ProdId, UserName, SessionId, _SNLServer, ref ErrorMessage, ref ErrorId);
        }

        //------------------------------------------------------------------------------------
        public bool CheckOut(int ProdId, string UserName, string SessionId, string SNLServer, ref string ErrorMessage, ref int ErrorId)
        {
            bool e = false;
            if (_Inited == true)
            {
                e = _SWLicensingInterop.Web_CheckOutLic(ProdId, UserName, SessionId, SNLServer, ref ErrorMessage, ref ErrorId);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool CheckIn(int ProdId, string UserName, string SessionId, ref string ErrorMessage, ref int ErrorId)
        {
            bool e = false;
            if (_Inited == true)
            {
                // Check-in takes no server argument, unlike checkout.
                e = _SWLicensingInterop.Web_CheckInLic(ProdId, UserName, SessionId, ref ErrorMessage, ref ErrorId);
            }
            return e;
        }

        //------------------------------------------------------------------------------------
        public bool CheckInAll(string UserName, string SessionId, ref string ErrorMessage, ref int ErrorId)
        {
            bool e = false;
            if (_Inited == true)
            {
                // Passes only the user name and session id, with no product id, to Web_CheckInAll.
                e = _SWLicensingInterop.Web_CheckInAll(UserName, SessionId, ref ErrorMessage, ref ErrorId);
            }
            return e;
        }

        #endregion "Methods"
    }
}

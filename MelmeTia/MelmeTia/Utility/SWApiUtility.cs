/*
 * Wraps the running SolidWorks application for a routing component wizard. It attaches to the one
 * running sldworks process, caches the application object, and offers queries and commands on the
 * active document: feature and sketch scans, custom properties, saving, selection and window
 * control. Most methods call GetSWAppObject first. That returns the cached object, or goes through
 * GetSldWorks to attach, and IsSldWorksOpen drops the cache when no process runs. Routing manager
 * calls go through GetRoutingCompManager, which also fills a static field that later
 * reflection-based calls reuse. License answers, the application type, the saved cursor and the
 * progress bar are static state shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.swcommands;
using SolidWorks.Interop.SWRoutingLib;
using MelmeTia;
using MelmeTia.AdminTool;
using MelmeTia.RTComponentWizard;
using MelmeTia.Resources;
using System.Windows.Media;
using System.Xml.Linq;
using System.Xml;
using System.Resources;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

namespace MelmeTia.Utility
{
    /// <summary>
    /// Every member is static, so the application object, license caches, saved cursor and progress
    /// bar are process-wide state shared by all callers. Nothing here synchronises access to them.
    /// </summary>
    public class SWApiUtility
    {
        #region Definations
        /// <summary>
        /// Cached application object. GetSldWorks sets it. ReleaseSldWorks, IsSldWorksOpen (no
        /// process), GetSldWorks (process count not one) and IsPartOpen/IsAssemblyOpen (invalid
        /// session or several processes) clear it. It is public, so code outside this class can
        /// also read or replace it.
        /// </summary>
        public static SldWorks m_swApp = null;
        public static bool bEnableConnectedDesignLib = false;
        public static bool bUploadFilesByBatchSave = false;
        /// <summary>
        /// Tri-state cache: -1 means not asked yet, 0 means not licensed, 1 means licensed.
        /// IsRoutingOn fills it on first use. GetSWApplicationType also reads it, and returns its
        /// cached type once this or the electrical flag is no longer -1.
        /// </summary>
        private static int iRoutingLicensed = -1;
        /// <summary>
        /// Same tri-state cache as the routing flag, filled by IsSWElectricalsOn. Like the routing
        /// flag, a value other than -1 makes GetSWApplicationType return m_SWAppType without
        /// recomputing it.
        /// </summary>
        private static int iElectricalLicensed = -1;
        /// <summary>
        /// Last value computed by GetSWApplicationType. It starts as swApplicationInvalid and keeps
        /// that value if the early-return path in GetSWApplicationType is taken before any
        /// computation.
        /// </summary>
        private static swApplicationType_e m_SWAppType = swApplicationType_e.swApplicationInvalid;
        /// <summary>
        /// Licensing object created lazily by HasLicense or Has3DXLicense. If Initialize fails it
        /// is set back to null, so the next license query tries to create and initialise it again.
        /// </summary>
        private static SWLicensing.SWLicensing iLicenseManager = null;

        /// <summary>
        /// Manager from the most recent GetRoutingCompManager call. That method sets it to null
        /// before each lookup, so it holds the manager of the last queried document or null after a
        /// failure. IsRoutingAddinLoaded_New, GetAlternateNameFromComponent and GetFileNameAndDocID
        /// reuse it when it is not null.
        /// </summary>
        private static RoutingComponentManager routingCompManager = null;
        /// <summary>
        /// Window message id sent by SetWindowRedraw to the active view. By Win32 convention, a
        /// wParam of 0 stops repainting and a nonzero wParam resumes it.
        /// </summary>
        private static int WM_SETREDRAW = 11;
        #region OpenFolderBrowseDialog
        /// <summary>
        /// INI reader used only by ShouldPreferOemProgId. It writes into the pre-filled string
        /// buffer and returns the count of characters copied, without the terminating null.
        /// SetLastError lets the caller read the Win32 error afterwards.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPrivateProfileStringW(string section, string key, string def, string retVal, int size,
        string filePath);
        /// <summary>
        /// Cursor saved by SetWaitCursor and put back by SetNormalCursor. A second SetWaitCursor
        /// before SetNormalCursor saves the wait cursor itself, so the restore then shows the wait
        /// cursor again.
        /// </summary>
        private static Cursor s_Cursor;
        #endregion

        #region Definations for api function
        /// <summary>
        /// nCmdShow values for ShowWindow. MaxAndMinSwWindow passes 3 or 2, and
        /// ShowAndHiddenSwWindow passes 5 or 0.
        /// </summary>
        public const int SW_SHOWMAXIMIZED = 3;	// Maximize window
        public const int SW_SHOWMINIMIZED = 2;	// Minimize window
        public const int SW_SHOW = 5;			// Normal window
        public const int SW_SHOWNOACTIVATE = 4;	// Normal but not activate it 
        public const int SW_HIDE = 0;			// Hidden SW window
        #endregion

        // used by functions PostMessage and SendMessage
        public const int WM_COMMAND = 0x111;
        /// <summary>
        /// Sent with WM_SYSCOMMAND by SetSWSize to minimise the frame; the window reacts as if its
        /// minimise button had been pressed.
        /// </summary>
        public const int SC_MINIMIZE = 0xF020;
        /// <summary>
        /// System-command message used by SetSWSize together with SC_MINIMIZE, SC_RESTORE or
        /// SC_MAXIMIZE.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x112;
        /// <summary>
        /// Sent by SetSWSize when the restored frame state is not maximised.
        /// </summary>
        public const int SC_RESTORE = 0xF120;
        /// <summary>
        /// Sent by SetSWSize when the restored frame state equals swWindowMaximized.
        /// </summary>
        public const int SC_MAXIMIZE = 0xF030;
        #endregion

        #region SolidWorks Api
        /// <summary>
        /// This function is used to show,hidden,minimize,maximize the specified window
        /// </summary>
        /// <param name="hwnd"></param>Window hwnd
        /// <param name="nCmdShow"></param> SW_SHOWMAXIMIZED = 3;	// Maximize window
        //                              SW_SHOWMINIMIZED = 2;	// Minimize window
        //                              SW_SHOW = 5;			// Normal window
        //                              SW_SHOWNOACTIVATE = 4;	// Normal but not activate it 
        //                              SW_HIDE = 0;  // Hidden SW window
        /// <returns></returns>Return 1
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hwnd, Int32 nCmdShow);

        /// <summary>
        /// Disabling a window blocks its mouse and keyboard input until it is enabled again;
        /// EnableAndUnableSwWindow drives this for the frame.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern int EnableWindow(IntPtr hwnd, bool nCmdEnable);

        /// <summary>
        /// Reports whether the window has the visible style; the Process overload further down
        /// passes the process's main window handle.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool IsWindowVisible(IntPtr hwnd);

        // Use functions PostMessage and SendMessage
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool PostMessage(IntPtr hwnd, Int32 Msg, Int32 wParam, UInt32 lParam);

        /// <summary>
        /// Public overload taking an IntPtr handle. SetSWSize builds that handle from the frame's
        /// 64-bit handle value. SendMessage blocks until the target window has processed the
        /// message.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool SendMessage(IntPtr hwnd, Int32 Msg, Int32 wParam, UInt32 lParam);

        /// <summary>
        /// Private overload taking the handle as a long, so SetWindowRedraw can pass
        /// GetViewHWndx64's value directly without wrapping it in IntPtr.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern void SendMessage(long hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// Marshal.GetActiveObject is gone on .NET: the same two OLE calls. Throws when no object
        /// runs under the ProgID.
        /// </summary>
        [DllImport("ole32.dll")]
        private static extern int CLSIDFromProgID([MarshalAs(UnmanagedType.LPWStr)] string progId, out Guid clsid);
        /// <summary>
        /// PreserveSig = false makes the marshaler turn a failing HRESULT into an exception, so
        /// callers never see a status code; no running object under the CLSID surfaces as a
        /// COMException.
        /// </summary>
        [DllImport("oleaut32.dll", PreserveSig = false)]
        private static extern void GetActiveObject(ref Guid rclsid, IntPtr reserved, [MarshalAs(UnmanagedType.IUnknown)] out object ppunk);
        /// <summary>
        /// Looks up a running COM object by ProgID in two steps: CLSID from ProgID, then the active
        /// object for that CLSID. The object is returned untyped; GetSldWorks casts it with "as",
        /// so an object of another type becomes null.
        /// </summary>
        private static object GetActiveObject(string progId)
        {
            Guid clsid;
            // ThrowExceptionForHR returns quietly for success codes and throws for failures, so an
            // unknown ProgID stops here before the running-object lookup.
            Marshal.ThrowExceptionForHR(CLSIDFromProgID(progId, out clsid));
            object obj;
            GetActiveObject(ref clsid, IntPtr.Zero, out obj);
            return obj;
        }

        /// <summary>
        /// Attaches only when IsSldWorksOpen reports exactly one process and IsSldWorksBuildValid
        /// passes, and only if nothing is cached yet. A cached object is kept as is. With one
        /// process but an invalid build, the current cache, possibly null, is returned unchanged.
        /// Any other process count clears the cache. Zero processes also release it inside
        /// IsSldWorksOpen.
        /// </summary>
        public static SldWorks GetSldWorks()
        {
            if (1 == IsSldWorksOpen())
            {
                // SW c# crash if multi packages maybe someone has been instancing the sldworks in starting.
                // only instance the sldworks if the target build is valid.
                if (IsSldWorksBuildValid())
                {
                    // only instance new object if the m_swApp is null
                    if (m_swApp == null)
                    {
                        // A non-empty value from reg.ini selects the OEM path: the running object
                        // registered under that ProgID is used instead of creating a new SldWorks
                        // object.
                        string bPreferOEMProgID = ShouldPreferOemProgId();
                        if (!string.IsNullOrEmpty(bPreferOEMProgID))
                        {
                            object swAppOEM = null;
                            try
                            {
                                // Any failure, such as nothing running under the ProgID, is
                                // swallowed. swAppOEM stays null, the cache stays null, and the
                                // next call tries again.
                                swAppOEM = GetActiveObject(bPreferOEMProgID);
                            }
                            catch { }

                            m_swApp = swAppOEM as SldWorks;
                        }
                        else
                        {
                            // Default path: the SldWorks class is activated through COM and the
                            // result is cached for every later GetSWAppObject call.
                            m_swApp = new SldWorks();
                        }
                    }
                }
            }
            else
            {
                m_swApp = null;
            }

            // Null means no usable session: no process, several processes, an invalid build with
            // nothing cached, or a failed OEM lookup.
            return m_swApp;
        }
        /// <summary>
        /// Fast path: a cached object is returned without rechecking the process or build. Only an
        /// empty cache goes through GetSldWorks' checks. A reference to a session that has ended is
        /// therefore returned until something clears m_swApp.
        /// </summary>
        public static SldWorks GetSWAppObject()
        {
            if (m_swApp != null)
            {
                return m_swApp;
            }

            return GetSldWorks();
        }
        /// <summary>
        /// Releases the cached runtime callable wrapper, clears the cache, then calls
        /// FileApiUtility.setSWRoutingSettings. Nothing happens when the cache is already null, so
        /// calling it repeatedly does no extra work.
        /// </summary>
        public static void ReleaseSldWorks()
        {
            if (m_swApp != null)
            {
                // ReleaseComObject decrements the wrapper's reference count. Once it reaches zero,
                // any other managed variable still holding the same wrapper throws
                // InvalidComObjectException when used.
                Marshal.ReleaseComObject(m_swApp);
                m_swApp = null;

                FileApiUtility.setSWRoutingSettings();
            }
        }
        #endregion

        /// <summary>
        /// A null document means the active document is used; a non-null one is used directly. The
        /// shared field is reset first, so a missing document, a failed call or a failed cast
        /// leaves it null rather than keeping the previous manager. Exceptions are swallowed and
        /// the current field value is returned.
        /// </summary>
        public static RoutingComponentManager GetRoutingCompManager(ModelDoc2 pModelDoc2)
        {
            routingCompManager = null;
            try
            {
                SldWorks pSld = SWApiUtility.GetSWAppObject();
                if ((pModelDoc2 == null) && (pSld != null))
                {
                    pModelDoc2 = (ModelDoc2)pSld.IActiveDoc2;
                    if (pModelDoc2 != null)
                    {
                        // The explicit cast throws InvalidCastException if the returned object
                        // does not implement RoutingComponentManager; the catch below turns that
                        // into a null result.
                        routingCompManager = (RoutingComponentManager)pModelDoc2.Extension.GetRoutingComponentManager();
                    }
                }
                else if (pModelDoc2 != null)
                {
                    routingCompManager = (RoutingComponentManager)pModelDoc2.Extension.GetRoutingComponentManager();
                }
            }
            catch
            {
                return routingCompManager;
            }
            return routingCompManager;
        }

        #region Tools
        #region OpenFileDialog
        /// <summary>
        /// Reads key OEMPROGID of section OEMPROG from reg.ini in the folder of the current
        /// process's main executable, not this assembly's folder. Returns an empty string when the
        /// file is missing or the read is rejected by the checks below.
        /// </summary>
        private static string ShouldPreferOemProgId()
        {
            string bPreferOEMProgID = "";
            string strPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\reg.ini";
            if (File.Exists(strPath))
            {
                int nLen = 255;
                // A 255-character buffer of spaces that the API writes into; only the first nRet
                // characters are kept afterwards.
                String lpRetval = new string(' ', nLen);
                int nRet = GetPrivateProfileStringW("OEMPROG", "OEMPROGID", "NONE", lpRetval, nLen, strPath);
                // This reads the error set by the INI call; that is possible only because the
                // import declares SetLastError = true.
                var lastError = Marshal.GetLastWin32Error();
                // Accepts lengths 1 to 253. The API returns size minus one, 254, when the value
                // was cut off, so a truncated value is rejected. For example, a 20-character value
                // gives nRet 20 and is kept.
                if ((0 == lastError) && (nRet > 0) && (nRet < (nLen - 1)))
                {
                    bPreferOEMProgID = lpRetval.Substring(0, nRet);
                }
            }
            return bPreferOEMProgID;
        }

        /// <summary>
        /// This function is to open a Folder browse dialog
        /// </summary>
        /// <returns></returns>
        public static int OpenFolderBrowserDialog(System.Windows.Window curWin, string strInitPath, out string strSelPath, out string strPathTooltip)
        {
            int nRet = -1;
            strSelPath = "";
            strPathTooltip = "";

            try
            {
                object objDoc = null;

                // Arguments in the order the command receives them: parent window handle (zero),
                // initial path, custom comment (empty) and allow-close flag (false).
                object[] objs = new object[4];
                string initSelectedPath = strInitPath;
                string customComment = "";
                bool bAllowClose = false;
                System.IntPtr hInitParentWindow = System.IntPtr.Zero;
                objs[0] = hInitParentWindow;
                objs[1] = initSelectedPath;
                objs[2] = customComment;
                objs[3] = bAllowClose;
                // Both branches issue the same command. With an empty cache, GetSWAppObject is
                // called twice here, and each call may run the attach logic.
                if (m_swApp == null)
                {
                    if (GetSWAppObject() != null)
                    {
                        // This function opens a folder dialog box that allows the user to select a directory
                        objDoc = GetSWAppObject().Command((int)EFileModel.SldFolderBrowseCommand, objs);
                        nRet = 1;
                    }
                }
                else
                {
                    objDoc = m_swApp.Command((int)EFileModel.SldFolderBrowseCommand, objs);
                    nRet = 1;
                }

                // nRet is 1 even if the command returned null. The cast below then gives null, and
                // the empty-result branch applies.
                if (nRet == 1)
                {
                    // A non-string return makes this cast throw; the catch then returns -1 with
                    // both out strings still empty.
                    string strDocName = (string)objDoc;
                    if (!string.IsNullOrEmpty(strDocName))
                    {
                        // Results tagged <BMKFOLD> are bookmark strings. FileApiUtility splits
                        // them into the real folder, the bookmark path and the name, and records
                        // path and title. The tooltip shows the real folder and the selection
                        // holds the bookmark path.
                        if (strDocName.Contains("<BMKFOLD>"))
                        {
                            string strSelFolderPath = "";
                            string strBMKFolderPath = "";
                            string strSelFolderName = "";

                            FileApiUtility.GetBookmarkDetailsFromBookmarkStr(strDocName, ref strSelFolderPath, ref strBMKFolderPath, ref strSelFolderName);
                            FileApiUtility.SetBookmarkPathAndTitle(strSelFolderPath, strBMKFolderPath);

                            strPathTooltip = strSelFolderPath;
                            strSelPath = strBMKFolderPath;
                        }
                        else
                        {
                            Dictionary<string, string> arrBookmarkPath = new Dictionary<string, string>();
                            bool bIsBookmarkPath = false;

                            // Registry bookmarks are matched by lowercasing both sides. The first
                            // key equal to the returned path supplies the tooltip (key) and the
                            // selection (value), and the loop stops.
                            arrBookmarkPath = FileApiUtility.GetAllBookmarkPathDetailsFromRegistery();
                            if (arrBookmarkPath != null && arrBookmarkPath.Count > 0)
                            {
                                foreach (KeyValuePair<string, string> pair in arrBookmarkPath)
                                {
                                    if (strDocName.ToLower().Equals(pair.Key.ToLower()))
                                    {
                                        strPathTooltip = pair.Key;
                                        strSelPath = pair.Value;
                                        bIsBookmarkPath = true;
                                        break;
                                    }
                                }
                            }

                            if (!bIsBookmarkPath)
                            {
                                strPathTooltip = strDocName;
                                strSelPath = strDocName;
                            }
                        }
                    }
                    else
                    {
                        // An empty result keeps the caller's starting folder as the selection,
                        // while the tooltip stays empty.
                        strSelPath = strInitPath;
                    }
                }
            }
            catch
            {
                nRet = -1;
            }

            return nRet;
        }
        #endregion

        /// <summary>
        /// Check whether the SldWorks is Valid.
        /// </summary>
        /// <returns> (True) the SldWorks is valid; (False) the SldWorks invalid.</returns>
        public static bool IsSldWorksValid()
        {
            bool bValid = true;

            try
            {
                SldWorks pSld = GetSWAppObject();
                if (pSld != null)
                {
                    ModelDoc2 pModelDoc = (ModelDoc2)pSld.IActiveDoc2;
                }
                else
                {
                    bValid = false;
                }
            }
            catch
            {
                bValid = false;
            }

            return bValid;
        }

        /// <summary>
        /// Checks visibility only when exactly one sldworks process exists. Zero or several
        /// processes give false.
        /// </summary>
        public static bool IsSwWindowVisible()
        {
            Process[] swProc = GetProcessByName("sldworks");
            if (swProc.Length == 1)
            {
                return IsWindowVisible(swProc[0]);
            }
            return false;
        }

        /// <summary>
        /// Check whether the SldWorks build is Valid.
        /// </summary>
        /// <returns> (True) the SldWorks is valid; (False) the SldWorks invalid.</returns>
        public static bool IsSldWorksBuildValid()
        {
            bool bValid = true;

            try
            {
                Process[] theProcess = GetProcessByName("sldworks");
                if (theProcess.Length > 1 || theProcess.Length == 0)// if more than one sw package instanced, then return false means not instance the sldworks
                    return false;

                if (theProcess[0].MainModule.FileVersionInfo.FileMajorPart < 19)
                {
                    bValid = false;
                }
            }
            catch
            {
                bValid = false;
            }

            return bValid;
        }

        /// <summary>
        /// Check weather a part is opened.
        /// </summary>
        /// <returns> (True) have a part open; (False) have no part open.</returns>
        public static bool IsPartOpen()
        {
            bool bIsPartOpen = false;
            try
            {
                // check the sldworks is valid or not
                if (!IsSldWorksValid())
                {
                    // Clearing the cache makes GetSWAppObject below repeat the process and build
                    // checks and reattach, instead of reusing a reference that failed the probe.
                    m_swApp = null;
                }

                SldWorks pSld = GetSWAppObject();
                if (pSld != null)
                {
                    ModelDoc2 pModelDoc = (ModelDoc2)pSld.IActiveDoc2;
                    if (pModelDoc != null)
                    {
                        // GetType here is ModelDoc2's document-type method, returning an
                        // swDocumentTypes_e code as an int, not object.GetType; the switch
                        // compares those codes.
                        switch (pModelDoc.GetType())
                        {
                            case (int)swDocumentTypes_e.swDocPART:
                                bIsPartOpen = true;
                                break;
                            case (int)swDocumentTypes_e.swDocASSEMBLY:
                                // An assembly is active but a part is required: the user is warned
                                // with the assembly-fitting resource text and the result stays
                                // false.
                                string strSwAssemblyMsg = RTCSResource.LoadResource("RTCW_Waring_UseAssemblyFitting");
                                string Title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                System.Windows.MessageBox.Show(strSwAssemblyMsg, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                break;
                            case (int)swDocumentTypes_e.swDocDRAWING:
                                string strSwErrorMsg = RTCSResource.LoadResource("CMM_WARNING_OPENPART");
                                string Caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                System.Windows.MessageBox.Show(strSwErrorMsg, Caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                break;
                            default:
                                string strErrorMsg = RTCSResource.LoadResource("CMM_WARNING_OPENPART");
                                string ErrTitle = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                System.Windows.MessageBox.Show(strErrorMsg, ErrTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                break;
                        }
                    }
                    else
                    {
                        // No active document with several sldworks processes: the cached object is
                        // dropped without a message, so the next call reattaches through the
                        // process checks.
                        if (GetSldWorksProcessNumber() > 1)
                        {
                            m_swApp = null;
                        }
                        else
                        {
                            string strErrorMsgWar = RTCSResource.LoadResource("CMM_WARNING_OPENPART");
                            string strTitleWar = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            System.Windows.MessageBox.Show(strErrorMsgWar, strTitleWar, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }
            }
            catch { }

            return bIsPartOpen;
        }

        /// <summary>
        /// Check weather a assembly is opened.
        /// </summary>
        /// <returns> (True) have a assembly open; (False) have no assembly open.</returns>
        public static bool IsAssemblyOpen()
        {
            bool bIsAssemblyOpen = false;
            try
            {
                if (!IsSldWorksValid())
                {
                    m_swApp = null;
                }

                if (GetSWAppObject() != null)
                {
                    ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
                    if (pModelDoc != null)
                    {
                        switch (pModelDoc.GetType())
                        {
                            case (int)swDocumentTypes_e.swDocPART:
                                string strAssemblyMsg = RTCSResource.LoadResource("RTCW_Waring_OpenAssemblyFitting");
                                string Title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                System.Windows.MessageBox.Show(strAssemblyMsg, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                break;
                            case (int)swDocumentTypes_e.swDocASSEMBLY:
                                bIsAssemblyOpen = true;
                                break;
                            case (int)swDocumentTypes_e.swDocDRAWING:
                                string strErrorMsg = RTCSResource.LoadResource("RTCW_Waring_OpenAssemblyFitting");
                                string Caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                System.Windows.MessageBox.Show(strErrorMsg, Caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                break;
                            default:
                                string strDefErrorMsg = RTCSResource.LoadResource("RTCW_Waring_OpenAssemblyFitting");
                                string DefCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                System.Windows.MessageBox.Show(strDefErrorMsg, DefCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                break;
                        }
                    }
                    else
                    {
                        if (GetSldWorksProcessNumber() > 1)
                        {
                            m_swApp = null;
                        }
                        else
                        {
                            string strErrorMsgWar = RTCSResource.LoadResource("CMM_WARNING_OPENPART");
                            string strTitleWar = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            System.Windows.MessageBox.Show(strErrorMsgWar, strTitleWar, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }
            }
            catch { }

            return bIsAssemblyOpen;
        }

        /// <summary>
        /// Only parts and assemblies are mapped. Drawings, other types, no document and no session
        /// all give e_swNoDocument.
        /// </summary>
        public static e_CurrentDocumentType GetCurrentDocumentType()
        {
            e_CurrentDocumentType eCurDocType = e_CurrentDocumentType.e_swNoDocument;
            // Unlike IsPartOpen, there is no validity probe and no message. An exception from
            // IActiveDoc2 is not caught here and reaches the caller.
            SldWorks pSld = GetSWAppObject();
            if (pSld != null)
            {
                ModelDoc2 pModelDoc = (ModelDoc2)pSld.IActiveDoc2;
                if (pModelDoc != null)
                {
                    switch (pModelDoc.GetType())
                    {
                        case (int)swDocumentTypes_e.swDocPART:
                            eCurDocType = e_CurrentDocumentType.e_swPart;
                            break;
                        case (int)swDocumentTypes_e.swDocASSEMBLY:
                            eCurDocType = e_CurrentDocumentType.e_swAssembly;
                            break;
                    }
                }
            }

            return eCurDocType;
        }

        /// <summary>
        /// Check weather the sldworks running.
        /// </summary>
        /// <returns> (1) running;(0) not running;(-1) more than one running</returns>
        public static int IsSldWorksOpen()
        {
            int nRet = 0;
            Process[] theProcess = GetProcessByName("sldworks");
            if (theProcess.Length == 1)
            {
                nRet = 1;
            }
            else if (theProcess.Length > 1)
            {
                nRet = -1;
            }

            if (nRet == 0)
            {
                ReleaseSldWorks();
            }

            return nRet;
        }

        /// <summary>
        /// Get running processes number of sw
        /// </summary>
        /// <returns> running processes number of sw</returns>
        public static int GetSldWorksProcessNumber()
        {
            int nRet = -1;

            try
            {
                Process[] theProcess = Process.GetProcessesByName("sldworks");
                nRet = theProcess.Length;
            }
            catch { }

            return nRet;
        }

        /// <summary>
        /// Return the process which name is strSessionName
        /// </summary>
        /// <param name="strSessionName">the process name</param>
        /// <returns>the process</returns>
        public static Process[] GetProcessByName(string strSessionName)
        {
            try
            {
                return Process.GetProcessesByName(strSessionName);
            }
            catch { }

            return null;
        }

        /// <summary>
        /// return the process numbers which name is strSessionName
        /// </summary>
        /// <param name="strSessionName">the process name</param>
        /// <returns>the process numbers</returns>
        public static int GetProcessNumberByName(string strSessionName)
        {
            int nRet = -1;

            try
            {
                Process[] theProcess = Process.GetProcessesByName(strSessionName);
                nRet = theProcess.Length;
            }
            catch { }

            return nRet;
        }

        /// <summary>
        /// get is Routing addin loaded
        /// </summary>
        /// <returns></returns>
        public static bool IsRoutingAddinLoaded()
        {
            bool bRet = false;

            SetWaitCursor();
            Process[] theProcess = GetProcessByName("sldworks");
            if (theProcess.Length == 1)
            {
                for (int i = 0; i < theProcess[0].Modules.Count; i++)
                {
                    if (theProcess[0].Modules[i].ModuleName.Equals("sldrtadd.dll"))
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            SetNormalCursor();

            return bRet;
        }
        /// <summary>
        /// Asks the routing component manager through reflection whether the add-in is loaded. It
        /// reuses the shared manager when set, otherwise it queries the active document. No manager
        /// gives false.
        /// </summary>
        public static bool IsRoutingAddinLoaded_New()
        { 
            RoutingComponentManager routingCompManager = null;

            if (SWApiUtility.routingCompManager == null)
            {
                routingCompManager = GetRoutingCompManager(null);
            }
            else
            {
                routingCompManager = SWApiUtility.routingCompManager;
            }

            if (routingCompManager == null)
                return false;

            string methodName = "IsRoutingAddInLoaded";
            // The runtime type of a COM object is a generic wrapper. InvokeMember on it dispatches
            // the call by name through IDispatch, so the method is resolved at run time rather
            // than through the interop interface.
            Type t = routingCompManager.GetType();
            if (null == t)
                return false;
            // The reply is unboxed to bool, so a missing member or a non-bool result throws here;
            // nothing in this method catches it.
            bool retVal = (bool)t.InvokeMember(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, routingCompManager, null);
            return retVal;
        }


        /// <summary>
        /// Returns the cached type as soon as either license flag has been filled, whatever
        /// m_SWAppType holds then. Otherwise it asks the application for ApplicationType. With no
        /// application it falls back to the licensing library: a 3DX license gives swApplicationUES
        /// and anything else gives swApplicationInvalid.
        /// </summary>
        public static swApplicationType_e GetSWApplicationType()
        {
            if ((iRoutingLicensed != -1) || (iElectricalLicensed != -1))
            {
                return m_SWAppType;
            }

            SetWaitCursor(); // sw loaded does not assure the sw started, thus reset the cursor here.
            
            var sldWorks = GetSWAppObject();
            if (sldWorks != null)
            {
                // The application's integer ApplicationType is cast to the enum and cached for
                // later early returns.
                m_SWAppType = (swApplicationType_e)sldWorks.ApplicationType;
                return m_SWAppType;
            }

            SetNormalCursor();

            // check for ues or 3dx license if we have no instance of sw
            if (Has3DXLicense())
            {
                m_SWAppType = swApplicationType_e.swApplicationUES;
                return m_SWAppType;
            }
            m_SWAppType = SolidWorks.Interop.swconst.swApplicationType_e.swApplicationInvalid;
            return m_SWAppType;
        }

        /// <summary>
        /// get is Electrcal addin loaded
        /// </summary>
        /// <returns></returns>
        public static bool IsElectricalAddinLoaded()
        {
            bool bRet = false;

            SetWaitCursor();
            Process[] theProcess = GetProcessByName("sldworks");
            if (theProcess.Length == 1)
            {
                for (int i = 0; i < theProcess[0].Modules.Count; i++)
                {
                    if (theProcess[0].Modules[i].ModuleName.Equals("ewswcabinetlayoutaddin.dll", StringComparison.InvariantCultureIgnoreCase))
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            SetNormalCursor();

            return bRet;
        }
        #endregion


        #region Commond function
        /// <summary>
        /// LaunchEndViewDialog
        /// </summary>
        /// <returns></returns>
        public static bool LaunchEndViewDialog()
        {
            // Thin wrapper over RunSWCommand with an empty title; false when no application is
            // attached or the command does not run.
            return RunSWCommand(swCommands_e.swCommHBOM_END_VIEW_DLG, "");
        }

        /// <summary>
        /// AddConnectionPoint
        /// </summary>
        /// <returns></returns>
        public static bool AddConnectionPoint()
        {
            // Routing command ids are cast to swCommands_e so the same RunSWCommand overload can
            // pass them on; the cast only relabels the integer value.
            return RunSWCommand((swCommands_e)swRoutingCommands.swRtngAddConnectionPoint, "");
        }
        /// <summary>
        /// AddConnectionPoint for assembly
        /// </summary>
        /// <returns></returns>
        public static bool AddAssemConnectionPoint()
        {
            // Issues the same command id as AddConnectionPoint; the two wrappers differ only in
            // name.
            return RunSWCommand((swCommands_e)swRoutingCommands.swRtngAddConnectionPoint, "");
        }
        /// <summary>
        /// AddRoutePoint
        /// </summary>
        /// <returns></returns>
        public static bool AddRoutePoint()
        {
            // Runs the routing add-route-point command through RunSWCommand with an empty title.
            return RunSWCommand((swCommands_e)swRoutingCommands.swRtngAddRoutePoint, "");
        }
        /// <summary>
        /// AddRoutePoint for assembly
        /// </summary>
        /// <returns></returns>
        public static bool AddAssemRoutePoint()
        {
            // Issues the same command id as AddRoutePoint.
            return RunSWCommand((swCommands_e)swRoutingCommands.swRtngAddRoutePoint, "");
        }
        /// <summary>
        /// AddMateReference
        /// </summary>
        /// <returns></returns>
        public static bool AddMateReference()
        {
            // Runs the create-mate-reference command; false when no application is attached.
            return RunSWCommand(swCommands_e.swCommands_CreateMateReference, "");
        }

        /// <summary>
        /// AddAxis
        /// </summary>
        /// <returns></returns>
        public static bool AddAxis()
        {
            return RunSWCommand(swCommands_e.swCommands_InsertAxis, "");
        }

        /// <summary>
        /// AddCoordinateSystem
        /// </summary>
        /// <returns></returns>
        public static bool AddCoordinateSystem()
        {
            return RunSWCommand(swCommands_e.swCommands_InsertCoordinateSystem, "");
        }

        /// <summary>
        /// AddSketch
        /// </summary>
        /// <returns></returns>
        public static bool AddSketch()
        {
            return RunSWCommand(swCommands_e.swCommands_InsertSketch, "");
        }

        /// <summary>
        /// EditSketch
        /// </summary>
        /// <returns></returns>
        public static bool EditSketch(string strSketchName)
        {
            // The sketch name is passed as RunCommand's title argument; the other wrappers pass an
            // empty string there.
            return RunSWCommand(swCommands_e.swCommands_EditSketch, strSketchName);
        }

        /// <summary>
        /// AddExtrusion
        /// </summary>
        /// <returns></returns>
        public static bool AddExtrusion()
        {
            // Runs the extrusion command; false when no application is attached.
            return RunSWCommand(swCommands_e.swCommands_Extrusion, "");
        }

        /// <summary>
        /// AddThinSweep
        /// </summary>
        /// <returns></returns>
        public static bool AddThinSweep()
        {
            // Runs the sweep command; false when no application is attached.
            return RunSWCommand(swCommands_e.swCommands_Sweep, "");
        }

        /// <summary>
        /// RunSWCommand: according to the swCommands,run it
        /// </summary>
        /// <param name="CommandId"></param> command id
        /// <param name="NewTitle"></param> command title
        /// <returns></returns>
        public static bool RunSWCommand(swCommands_e CommandId, string NewTitle)
        {
            bool bRet = false;
            var sldWorks = GetSWAppObject();
            if (sldWorks != null)
            {
                bRet = sldWorks.RunCommand((int)CommandId, NewTitle);
            }

            return bRet;
        }

        /// <summary>
        /// RunSWCommand: according to the integer command ID,run it
        /// </summary>
        /// <param name="cmdID"></param>command id
        /// <returns></returns>
        public static bool RunSWCommand(int cmdID)
        {
            bool bRet = false;
            var sldWorks = GetSWAppObject();
            if (sldWorks != null)
            {
                bRet = sldWorks.RunCommand(cmdID, "");
            }

            return bRet;
        }

        /// <summary>
        /// The count lands in num and the return value is the constant 0. GetFeatureNumber
        /// lowercases feature type names before comparing, so with the mixed-case "Extrusion"
        /// argument only its name branch can match: num becomes 1 when a feature named strName
        /// exists, else 0.
        /// </summary>
        public static int GetExtrusionNumberByName(string strName, out int num)
        {
            num = 0;

            // Query active document
            if (GetSWAppObject() != null)
            {
                string strExtrusion = RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion");
                GetFeatureNumber(GetSWAppObject().IActiveDoc2, strName, "Extrusion", out num);
            }
            return 0;
        }

        /// <summary>
        /// IsSketchExtrusionExist: Check weather a Sketch and Extrusion are exist
        /// </summary>
        /// <param name="strSketchName"></param>Sketch Name
        /// <param name="strExtrusionName"></param>Extrusion Name
        /// <returns></returns>
        public static bool IsSketchExtrusionExist(string strSketchName, string strExtrusionName)
        {
            Feature curFeature = null;
            bool bRet = false;
            if (GetSWAppObject() == null)
            {
                return false;
            }

            // Query active document
            ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
            if (pModelDoc == null)
            {
                return false;
            }

            curFeature = pModelDoc.FirstFeature() as Feature;
            while (curFeature != null)
            {
                string featType = curFeature.GetTypeName2();
                if (featType.Equals("Extrusion") || featType.Equals("ICE")) //means the feature is extrusion or extrude cuts
                {
                    ExtrudeFeatureData2 curData = curFeature.GetDefinition() as ExtrudeFeatureData2;
                    if (curData != null)
                    {
                        // Extrusions that start from anything other than the sketch plane, such as
                        // an offset or a surface, are skipped.
                        if (curData.FromType == System.Convert.ToInt32(swExtrudeFrom_e.swExtrudeFromSketchPlane))
                        {
                            Feature subFeat = curFeature.GetFirstSubFeature() as Feature; // extrude must have a child feature--Sketch
                            if (subFeat.Name.Equals(strSketchName))                       //the extrusion is based on the sketch
                            {
                                bRet = true;
                                if (curFeature.Name.Equals(strExtrusionName))
                                {
                                    break;
                                }
                                else
                                {
                                    // Queues the rename as old name, new name, feature, no
                                    // dimension. The feature keeps its current name until the
                                    // queue is processed elsewhere.
                                    ComponentWizard.s_changeSwFeature.PushChangeName(curFeature.Name, strExtrusionName, curFeature, null);
                                    break;
                                }
                            }
                        }
                    }
                }

                curFeature = curFeature.GetNextFeature() as Feature;
            }
            return bRet;
        }

        /// <summary>
        /// Finds the named sketch and looks through its child features for the first one whose
        /// definition is SweepFeatureData. Finding one makes the result true, and a name mismatch
        /// queues a rename to strThinSweepName. Any exception gives false.
        /// </summary>
        public static bool IsSketchThinSweepExist(string strSketchName, string strThinSweepName)
        {
            bool bRet = false;
            if (GetSWAppObject() == null)
            {
                return false;
            }

            try
            {
                Feature FeatSketch = GetFeatureByName(strSketchName);
                // The name check confirms that the lookup by name returned a feature carrying
                // exactly that name.
                if (FeatSketch != null && FeatSketch.Name == strSketchName)
                {
                    int swObject = FeatSketch.IGetChildCount();
                    object[] childrenFeatures = FeatSketch.GetChildren() as object[];
                    if (childrenFeatures != null)
                    {
                        foreach (object childFeature in childrenFeatures)
                        {
                            Feature feat = childFeature as Feature;
                            if (feat != null && ((feat.GetDefinition()) is SweepFeatureData))
                            {
                                bRet = true;
                                if (feat.Name.Equals(strThinSweepName))
                                {
                                    break;
                                }
                                else
                                {
                                    ComponentWizard.s_changeSwFeature.PushChangeName(feat.Name, strThinSweepName, feat, null);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// True when the named feature exists in the active part or assembly and GetChildren
        /// returns non-null. Drawings and unknown names give false. The application object is
        /// dereferenced directly, so an attached session is required.
        /// </summary>
        public static bool IsFeatureIncludeChild(string strFeatName)
        {
            ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
            if (pModelDoc != null)
            {
                switch (pModelDoc.GetType())
                {
                    case (int)swDocumentTypes_e.swDocPART:
                        IPartDoc pPart = pModelDoc as IPartDoc;
                        if (pPart != null)
                        {
                            object FeatObject = pPart.FeatureByName(strFeatName);
                            if (FeatObject != null && (FeatObject is Feature) && (FeatObject as Feature).GetChildren() != null)
                                return true;
                        }
                        break;
                    case (int)swDocumentTypes_e.swDocASSEMBLY:
                        IAssemblyDoc pAssembly = pModelDoc as IAssemblyDoc;
                        if (pAssembly != null)
                        {
                            var swObject = pAssembly.FeatureByName(strFeatName);
                            
                            if (swObject != null && (swObject is Feature) && ((swObject as Feature).GetChildren() != null))
                                return true;
                        }
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// GetCPointNumber: get the Connection Points Number
        /// </summary>
        /// <param name="num"></param>Connection Points Number
        /// <returns></returns>
        public static int GetCPointNumber(out int num)
        {
            GetFeatureNumber(GetSWAppObject().IActiveDoc2, null, "connectionpoint", out num);
            return 0;
        }

        /// <summary>
        /// GetRPointNumber: get the route Points Number
        /// </summary>
        /// <param name="num"></param>Route Points Number
        /// <returns></returns>
        public static int GetRPointNumber(out int num)
        {
            GetFeatureNumber(GetSWAppObject().IActiveDoc2, null, "routepoint", out num);
            return 0;
        }

        /// <summary>
        /// GetCPointRouteTypeAndSubRouteType: get Connection Point Route Type and SubRoute Type
        /// </summary>
        /// <param name="cpFeat"></param>
        /// <param name="iRouteType"></param>Connection Point Route Type
        /// <param name="iSubRouteType"></param>Connection Point SubRoute Type
        /// <returns></returns>
        public static int GetCPointRouteTypeAndSubRouteType(Feature cpFeat, out int iRouteType, out int iSubRouteType)
        {
            iRouteType = -1;
            iSubRouteType = -1;
            ConnectionPointFeatureData cpData = cpFeat.GetDefinition() as ConnectionPointFeatureData;
            int routingType = cpData.RouteType;
            switch (routingType)
            {
                case (int)swRoutingTypes_e.swRoutingTypeElectricalCable:
                case (int)swRoutingTypes_e.swRoutingTypeElectricalWire:
                    iRouteType = (int)e_SwRoutingTypes.e_swRoutingTypeElectricalCable;
                    break;
                case (int)swRoutingTypes_e.swRoutingTypeHoseCoupling:
                    iRouteType = (int)e_SwRoutingTypes.e_swRoutingTypeTube;
                    break;
                case (int)swRoutingTypes_e.swRoutingTypeTubeCoupling:
                    iRouteType = (int)e_SwRoutingTypes.e_swRoutingTypeHose;
                    break;
                case (int)swRoutingTypes_e.swRoutingTypeRigid:
                case (int)swRoutingTypes_e.swRoutingTypeWeatherProof:
                    iRouteType = (int)e_SwRoutingTypes.e_swRoutingTypeRigid;
                    break;
                default:
                    iRouteType = (int)e_SwRoutingTypes.e_swRoutingTypeUnknown;
                    break;
            }

            //继续判断子类型
            int subRoutingType = cpData.RouteSubType;
            // The sub type is chosen by a second switch on the same route type. Rigid gives
            // RigidPipe and ElectricalCable gives Conduit. Wire, WeatherProof and other types
            // leave the sub type at -1.
            switch (routingType)
            {
                case (int)swRoutingTypes_e.swRoutingTypeHoseCoupling:
                    iSubRouteType = (int)e_SwRouteSubType.e_swRouteSubTypeTubeCoupling;
                    break;
                case (int)swRoutingTypes_e.swRoutingTypeTubeCoupling:
                    iSubRouteType = (int)e_SwRouteSubType.e_swRouteSubTypeHoseCoupling;
                    break;
                case (int)swRoutingTypes_e.swRoutingTypeRigid:
                    iSubRouteType = (int)e_SwRouteSubType.e_swRouteSubTypeRigidPipe;
                    break;
                case (int)swRoutingTypes_e.swRoutingTypeElectricalCable:
                    iSubRouteType = (int)e_SwRouteSubType.e_swRouteSubTypeConduit;
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Get Points Number In Component: Connection Point Number and Route Point Number
        /// </summary>
        /// <param name="iCPnum"></param>Connection Point Number
        /// <param name="iRPnum"></param>Route Point Number
        /// <returns></returns>
        public static int GetPointNumberInComponent(out int iCPnum, out int iRPnum, ComponentWizard cmpWizard)
        {
            bool bCurCommInProgress = false;
            iCPnum = 0;
            iRPnum = 0;
            cmpWizard.SwExistCPoints.ClearCPoints();
            cmpWizard.SwExistRPoints.ClearPPoints();

            SldWorks swApp = null;
            try
            {
                swApp = GetSWAppObject();

                if (swApp != null)
                {
                    // The previous CommandInProgress value is saved so the finally block can
                    // restore exactly it, even after an exception. The false set at the end of the
                    // try is then replaced by that saved value.
                    bCurCommInProgress = swApp.CommandInProgress;
                    swApp.CommandInProgress = true;

                    ModelDoc2 pModelDoc = (ModelDoc2)swApp.IActiveDoc2;
                    if (pModelDoc != null)
                    {
                        ConfigurationManager cfgMgr = pModelDoc.ConfigurationManager;
                        string strCurCfgName = "";
                        if (cfgMgr != null)
                        {
                            // The active configuration name feeds IsSuppressed2 below; it stays
                            // empty when there is no configuration manager.
                            strCurCfgName = cfgMgr.ActiveConfiguration.Name;
                        }

                        FeatureManager pFeatureManager = pModelDoc.FeatureManager;
                        if (pFeatureManager != null)
                        {
                            // GetFeatureCount(false) counts sub-features as well as top-level
                            // ones. The loop relies on GetFeatures(false) returning an array of
                            // the same length.
                            int featNum = pFeatureManager.GetFeatureCount(false);

                            object[] featTypes = new object[featNum];

                            object objFeatures = pFeatureManager.GetFeatures(false);
                            // The freshly allocated array is immediately replaced by the one
                            // returned from GetFeatures.
                            object[] Featres = new object[featNum];
                            Featres = objFeatures as object[];
                            for (int nFeatIndex = 0; nFeatIndex < featNum; nFeatIndex++)
                            {
                                Feature fea = Featres[nFeatIndex] as Feature;
                                if (fea.IsRolledBack())
                                {
                                    continue;
                                }

                                // With one configuration name given, the first element of the
                                // returned array is the suppression state in the active
                                // configuration; true skips the feature.
                                Array suppressed = (Array)fea.IsSuppressed2((int)swInConfigurationOpts_e.swThisConfiguration, strCurCfgName);// new all feature specific configuration
                                if (suppressed != null && suppressed.Length > 0)
                                {
                                    if ((bool)suppressed.GetValue(0))
                                    {
                                        continue;
                                    }
                                }
                                string type = fea.GetTypeName2();
                                string strName = fea.Name;
                                if (type.ToLower().Equals("connectionpoint") || type.ToLower().Equals("assemblyconnectionpoint"))
                                {
                                    string strCPointName = fea.Name;
                                    int iRouteType = -1;
                                    int iSubRouteType = -1;
                                    GetCPointRouteTypeAndSubRouteType(fea, out iRouteType, out iSubRouteType);
                                    // The point is recorded with the route and sub route types
                                    // mapped above. Whether it counts as a part or assembly point
                                    // depends on which type name matched.
                                    SwConnectionPoint newCPoint = new SwConnectionPoint(strCPointName, iRouteType, iSubRouteType);

                                    if (type.ToLower().Equals("connectionpoint"))
                                    {
                                        newCPoint.CPointType = e_CPointType.e_PartCPoint;
                                    }
                                    else
                                    {
                                        newCPoint.CPointType = e_CPointType.e_AssemblyCPoint;
                                    }
                                    cmpWizard.SwExistCPoints.InsertExistCPoint(newCPoint);

                                    iCPnum++;
                                }

                                if (type.ToLower().Equals("routepoint") || type.ToLower().Equals("assemblyroutepoint"))
                                {
                                    string strRPointName = fea.Name;
                                    cmpWizard.SwExistRPoints.InsertExistRPoint(strRPointName);

                                    iRPnum++;
                                }
                            }
                        }
                    }

                    swApp.CommandInProgress = false;
                }
            }
            finally
            {
                if (swApp != null)
                {
                    swApp.CommandInProgress = bCurCommInProgress;
                }
            }

            return 0;
        }

        /// <summary>
        /// Looks up a feature by name through IPartDoc or IAssemblyDoc FeatureByName. Drawings,
        /// other document types and unknown names give null. The application object is dereferenced
        /// directly, so an attached session is required.
        /// </summary>
        public static Feature GetFeatureByName(string strFeatName)
        {
            ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
            if (pModelDoc != null)
            {
                switch (pModelDoc.GetType())
                {
                    case (int)swDocumentTypes_e.swDocPART:
                        IPartDoc pPart = pModelDoc as IPartDoc;
                        if (pPart != null)
                        {
                            object FeatObject = pPart.FeatureByName(strFeatName);
                            if (FeatObject != null && (FeatObject is Feature))
                                return FeatObject as Feature;
                        }
                        break;
                    case (int)swDocumentTypes_e.swDocASSEMBLY:
                        IAssemblyDoc pAssembly = pModelDoc as IAssemblyDoc;
                        if (pAssembly != null)
                        {
                            object FeatObject = pAssembly.FeatureByName(strFeatName);
                            if (FeatObject != null && (FeatObject is Feature))
                                return FeatObject as Feature;
                        }
                        break;
                }
            }

            return null;
        }


        /// <summary>
        /// GetSketchDimensions: get dimensions of the sketch with name strSketchName,
        /// if error occurs,return null
        /// </summary>
        /// <param name="strSketchName"></param>Sketch Name
        /// <returns></returns>
        public static List<Dimension> GetSketchDimemsions(string strSketchName, out List<string> arrDimName)
        {
            arrDimName = new List<string>();
            List<Dimension> arrDim = new List<Dimension>();
            Feature curFeat = GetFeatureByName(strSketchName);
            if (curFeat != null)
            {
                EnumDisplayDimensions enumDims = curFeat.EnumDisplayDimensions();
                if (enumDims != null)
                {
                    enumDims.Reset();
                    DisplayDimension curDim = null;
                    int fetched = 0;
                    // Next fetches one display dimension per call; the loop runs while an item is
                    // returned and fetched is positive.
                    enumDims.Next(1, out curDim, ref fetched);
                    while (curDim != null && fetched > 0)
                    {
                        Dimension dim = curDim.GetDimension2(0);
                        string strName = dim.Name;

                        if (!arrDimName.Contains(strName))
                        {
                            arrDimName.Add(strName);
                            arrDim.Add(dim);
                        }

                        dim = curDim.GetDimension2(1);
                        strName = dim.Name;
                        if (!arrDimName.Contains(strName))
                        {
                            arrDim.Add(dim);
                            arrDimName.Add(strName);
                        }

                        enumDims.Next(1, out curDim, ref fetched);
                    }
                }
            }

            return arrDim;
        }

        /// <summary>
        /// Handles geometries the wizard names specially. If the feature name starts with the
        /// geometry name, it is counted as existing. Otherwise the geometry name is removed
        /// case-insensitively and the rest is parsed as a number, and a rename to geometry name
        /// plus number is queued. Example: geometry "Axis", feature "axis2" gives remainder "2" and
        /// a rename to "Axis2". Returns 1 when handled, else 0.
        /// </summary>
        private static int DealWithSpecificNomenclatureGeometry(Feature curFeature, ComponentWizard cmpWizard)
        {
            string featName = curFeature.Name;
            SWGeometyObj geoObj = cmpWizard.SWExistGeometries.GetSpecificNomenclatureGeometry(featName);
            if (geoObj != null)
            {
                string geoName = geoObj.GeometryName;
                if (featName.StartsWith(geoName))
                {
                    geoObj.ExistNumber++;
                    geoObj.InsertOneExistName(featName);
                }
                else
                {
                    string strDiff = featName.ToLower().Replace(geoName.ToLower(), "");
                    int seqNo = 0;
                    try
                    {
                        // A remainder that is not a number makes the conversion throw; it is
                        // ignored and seqNo stays 0, so the queued name ends in "0".
                        seqNo = System.Convert.ToInt32(strDiff);
                    }
                    catch { }

                    ComponentWizard.s_changeSwFeature.PushChangeName(featName, geoObj.GeometryName + seqNo.ToString(), curFeature, null);
                }
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Get Exist Geometry In Component: Check the part whether has some BaseGeometry,
        /// if not,create it;if we must rename the object because of the standard,we will
        /// change it automatically. 
        /// </summary>
        /// <param name="cmpWizard">RTCW infomation </param>
        /// <returns></returns>
        public static int GetExistGeometryInComponent(ComponentWizard cmpWizard)
        {
            try
            {
                SldWorks swApp = GetSWAppObject();
                if (swApp != null)
                {
                    ModelDoc2 pModelDoc = (ModelDoc2)swApp.IActiveDoc2;
                    if (pModelDoc != null)
                    {
                        ConfigurationManager cfgMgr = pModelDoc.ConfigurationManager;
                        string strCurCfgName = "";
                        if (cfgMgr != null)
                        {
                            strCurCfgName = cfgMgr.ActiveConfiguration.Name;
                        }

                        FeatureManager pFeatureManager = pModelDoc.FeatureManager;
                        if (pFeatureManager != null)
                        {
                            int featNum = pFeatureManager.GetFeatureCount(false);
                            object[] featTypes = new object[featNum];

                            object objFeatures = pFeatureManager.GetFeatures(false);
                            object[] Featres = new object[featNum];
                            Featres = objFeatures as object[];
                            ComponentWizard.s_changeSwFeature.ClearInvalidSketchList();
                            for (int nFeatIndex = 0; nFeatIndex < featNum; nFeatIndex++)
                            {
                                Feature fea = Featres[nFeatIndex] as Feature;
                                string typeName;
                                string objName;
                                // GetNameForSelection returns the feature's selection name into
                                // typeName and its selection type into objName. The test below
                                // therefore skips features with an empty type or a name equal to
                                // "Origin".
                                typeName = fea.GetNameForSelection(out objName);
                                if (!objName.Equals("")
                                    && !typeName.Equals("Origin"))
                                {
                                    if (objName.Equals("SKETCH") || objName.Equals("BODYFEATURE") || objName.Equals("AXIS") || objName.Equals("COORDSYS"))
                                    {
                                        if (fea.IsRolledBack())
                                        {
                                            continue;
                                        }

                                        Array suppressed = (Array)fea.IsSuppressed2((int)swInConfigurationOpts_e.swThisConfiguration, strCurCfgName);// new all feature specific configuration
                                        if (suppressed != null && suppressed.Length > 0)
                                        {
                                            if ((bool)suppressed.GetValue(0))
                                            {
                                                continue;
                                            }
                                        }

                                        // Specially named geometries are handled by
                                        // DealWithSpecificNomenclatureGeometry and are not matched
                                        // again by the standard lookup below.
                                        if (DealWithSpecificNomenclatureGeometry(fea, cmpWizard) != 0)
                                        {// the specific nomenclature geometry had been dealt with
                                            continue;
                                        }

                                        string curFeatName = fea.Name;
                                        string tmpFeatName;
                                        // The wizard returns the matching geometry and, in
                                        // tmpFeatName, the name to compare. Only an exact match
                                        // with the geometry's canonical name counts as existing;
                                        // any other match queues a rename.
                                        SWGeometyObj geoObj = cmpWizard.SWExistGeometries.GetSpecificSWGeometry(curFeatName, out tmpFeatName);
                                        string strTypeName = fea.GetTypeName2();
                                        // For sketches ("ProfileFeature") with no direct match,
                                        // the lookup is retried with the routing manager's
                                        // alternate name for the feature.
                                        if (strTypeName.Equals("ProfileFeature") && geoObj == null)
                                        {
                                            string strAlternateName = GetAlternateNameFromComponent(curFeatName);
                                            geoObj = cmpWizard.SWExistGeometries.GetSpecificSWGeometry(strAlternateName, out tmpFeatName);
                                        }
                                        if (geoObj != null)
                                        {
                                            if (tmpFeatName.Equals(geoObj.GeometryName))
                                            {
                                                List<SWGeometyObj> childObjList;
                                                if (strTypeName.Equals("ProfileFeature"))
                                                {
                                                    ISketch pSketch = (ISketch)fea.GetSpecificFeature2();
                                                    if (pSketch != null)
                                                    {
                                                        string strSketchName = "";
                                                        e_InvalidSketchErrorType eErrorType;
                                                        // An invalid pipe sketch is recorded with its error
                                                        // type and skipped entirely, so neither its
                                                        // dimensions nor the sketch itself are counted.
                                                        if (!IsSWSketchValid(cmpWizard, pSketch, tmpFeatName, out eErrorType, out strSketchName))
                                                        {
                                                            ComponentWizard.s_changeSwFeature.PushInvalidSketchInfor(strSketchName, eErrorType, pSketch);
                                                            continue;
                                                        }
                                                    }
                                                }

                                                childObjList = geoObj.ChildGeometry;
                                                if (childObjList != null)
                                                {
                                                    for (int nChildIndex = 0; nChildIndex < childObjList.Count; nChildIndex++)
                                                    {
                                                        string tmpName = "";
                                                        // For each child geometry (a dimension),
                                                        // IsDimensionExist finds a dimension on this feature
                                                        // whose name matches and returns its actual name in
                                                        // tmpName.
                                                        if (IsDimensionExist(fea, childObjList[nChildIndex].GeometryShortName, curFeatName, out tmpName))
                                                        {
                                                            object objDim = fea.Parameter(tmpName);
                                                            if (objDim != null)
                                                            {
                                                                Dimension curDim = (Dimension)objDim;
                                                                if (curDim != null)
                                                                {
                                                                    // A dimension whose name already equals the expected
                                                                    // one is recorded as "Short@Geometry". Any other
                                                                    // name queues a rename of the dimension to that
                                                                    // form, passing the dimension object instead of a
                                                                    // feature.
                                                                    if (curDim.Name.Equals(tmpName))
                                                                    {
                                                                        childObjList[nChildIndex].InsertOneExistName(childObjList[nChildIndex].GeometryShortName + "@" + geoObj.GeometryName);
                                                                        childObjList[nChildIndex].ExistNumber++;
                                                                    }
                                                                    else
                                                                    {
                                                                        ComponentWizard.s_changeSwFeature.PushChangeName(curDim.Name + "@" + geoObj.GeometryName, childObjList[nChildIndex].GeometryShortName + "@" + geoObj.GeometryName, null, curDim);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // The geometry is counted as existing even when some
                                                // of its child dimensions were missing or queued for
                                                // rename.
                                                geoObj.InsertOneExistName(tmpFeatName);
                                                geoObj.ExistNumber++;
                                            }
                                            else
                                            {
                                                // The feature matched a geometry under a different
                                                // name, so a rename to the canonical geometry name
                                                // is queued.
                                                ComponentWizard.s_changeSwFeature.PushChangeName(curFeatName, geoObj.GeometryName, fea, null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return 0;
        }


        /// <summary>
        /// IsDimensionExist: check whether a dimension with the given name exist
        /// </summary>
        ///  <param name="strDimName"></param>Dimension name
        /// <returns></returns>
        private static bool IsDimensionExist(Feature swFeat, string strDimName, string strFeatName, out string retVal)
        {
            retVal = "";
            bool bRet = false;
            EnumDisplayDimensions enumDims = swFeat.EnumDisplayDimensions();
            if (enumDims != null)
            {
                enumDims.Reset();
                DisplayDimension curDim = null;
                int fetched = 0;
                enumDims.Next(1, out curDim, ref fetched);
                while (curDim != null && fetched > 0)
                {
                    string tmpName = curDim.GetDimension2(0).Name;

                    string tmpNameCombine = tmpName + "@" + strFeatName;
                    string strDimNameCombine = GetAlternateNameFromComponent(strDimName + "@" + strFeatName);
                    if (tmpNameCombine.ToLower().Equals(strDimNameCombine.ToLower()))
                    {
                        bRet = true;
                        retVal = tmpName;
                        break;
                    }

                    tmpName = curDim.GetDimension2(1).Name;
                    if (tmpName.ToLower().Equals(strDimName.ToLower()))
                    {
                        bRet = true;
                        retVal = tmpName;
                        break;
                    }

                    enumDims.Next(1, out curDim, ref fetched);
                }
            }

            return bRet;
        }

        /// <summary>
        /// GetMateInforByInt: get Mate Refernce Infor By Int
        /// </summary>
        /// <param name="iEntityType"></param>
        /// <param name="iMateType"></param>
        /// <param name="iAlignment"></param>
        /// <param name="strEntityType"></param>
        /// <param name="strMateType"></param>
        /// <param name="strAlignment"></param>
        /// <returns></returns>
        private static int GetMateInforByInt(int iEntityType, int iMateType, int iAlignment, out string strEntityType, out string strMateType, out string strAlignment)
        {
            strEntityType = "";
            strMateType = "";
            strAlignment = "";

            switch (iMateType)
            {
                case (int)swMateReferenceType_e.swMateReferenceTypeDefault:
                    strMateType = RTCSResource.LoadResource("CMM_MateRefType_Default");
                    break;
                case (int)swMateReferenceType_e.swMateReferenceTypeTangent:
                    strMateType = RTCSResource.LoadResource("CMM_MateRefType_Tangent");
                    break;
                case (int)swMateReferenceType_e.swMateReferenceTypeCoincident:
                    strMateType = RTCSResource.LoadResource("CMM_MateRefType_Coincident");
                    break;
                case (int)swMateReferenceType_e.swMateReferenceTypeConcentric:
                    strMateType = RTCSResource.LoadResource("CMM_MateRefType_Concentric");
                    break;
                case (int)swMateReferenceType_e.swMateReferenceTypeParallel:
                    strMateType = RTCSResource.LoadResource("CMM_MateRefType_Parallel");
                    break;
            }

            switch (iAlignment)
            {
                case (int)swMateReferenceAlignment_e.swMateReferenceAlignmentAligned:
                    strAlignment = RTCSResource.LoadResource("CMM_MateAlign_Aligned");
                    break;
                case (int)swMateReferenceAlignment_e.swMateReferenceAlignmentAntiAligned:
                    strAlignment = RTCSResource.LoadResource("CMM_MateAlign_AntiAligned");
                    break;
                case (int)swMateReferenceAlignment_e.swMateReferenceAlignmentNone:
                    strAlignment = RTCSResource.LoadResource("CMM_MateAlign_Any");
                    break;
                case (int)swMateReferenceAlignment_e.swMateReferenceAlignmentClosest:
                    strAlignment = RTCSResource.LoadResource("CMM_MateAlign_Closest");
                    break;
            }

            //EntityType
            //define in solidworks2010,difference between solidworks2012
            switch (iEntityType)
            {
                // Entity tokens are fixed identifiers, not resources, so they do not change with
                // the UI language; for example, swSelFACES gives "FACE".
                case (int)swSelectType_e.swSelEDGES:
                    strEntityType = "EDGE";
                    break;
                case (int)swSelectType_e.swSelFACES:
                    strEntityType = "FACE";
                    break;
                case (int)swSelectType_e.swSelVERTICES:
                    strEntityType = "VERTEX";
                    break;
                case (int)swSelectType_e.swSelDATUMPLANES:
                    strEntityType = "PLANE";
                    break;
                case (int)swSelectType_e.swSelDATUMAXES:
                    strEntityType = "AXIS";
                    break;
                case (int)swSelectType_e.swSelDATUMPOINTS:
                    strEntityType = "DATUMPOINT";
                    break;
                case (int)swSelectType_e.swSelOLEITEMS:
                    strEntityType = "OLEITEM";
                    break;
                case (int)swSelectType_e.swSelATTRIBUTES:
                    strEntityType = "ATTRIBUTE";
                    break;
                case (int)swSelectType_e.swSelSKETCHES:
                    strEntityType = "SKETCH";
                    break;
                case (int)swSelectType_e.swSelSKETCHSEGS:
                    strEntityType = "SKETCHSEGMENT";
                    break;
                case (int)swSelectType_e.swSelSKETCHPOINTS:
                    strEntityType = "SKETCHPOINT";
                    break;
                case (int)swSelectType_e.swSelDRAWINGVIEWS:
                    strEntityType = "DRAWINGVIEW";
                    break;
                case (int)swSelectType_e.swSelGTOLS:
                    strEntityType = "GTOL";
                    break;
                case (int)swSelectType_e.swSelDIMENSIONS:
                    strEntityType = "DIMENSION";
                    break;
                case (int)swSelectType_e.swSelNOTES:
                    strEntityType = "NOTE";
                    break;
                case (int)swSelectType_e.swSelSECTIONLINES:
                    strEntityType = "SECTIONLINE";
                    break;
                case (int)swSelectType_e.swSelDETAILCIRCLES:
                    strEntityType = "DETAILCIRCLE";
                    break;
                case (int)swSelectType_e.swSelSECTIONTEXT:
                    strEntityType = "SECTIONTEXT";
                    break;
                case (int)swSelectType_e.swSelSHEETS:
                    strEntityType = "SHEET";
                    break;
                case (int)swSelectType_e.swSelCOMPONENTS:
                    strEntityType = "COMPONENT";
                    break;
                case (int)swSelectType_e.swSelMATES:
                    strEntityType = "MATE";
                    break;
                case (int)swSelectType_e.swSelBODYFEATURES:
                    strEntityType = "BODYFEATURE";
                    break;
                case (int)swSelectType_e.swSelREFCURVES:
                    strEntityType = "REFCURVE";
                    break;
                case (int)swSelectType_e.swSelEXTSKETCHSEGS:
                    strEntityType = "EXTSKETCHSEGMENT";
                    break;
                case (int)swSelectType_e.swSelEXTSKETCHPOINTS:
                    strEntityType = "EXTSKETCHPOINT";
                    break;
                case (int)swSelectType_e.swSelREFERENCECURVES:
                    strEntityType = "REFERENCECURVES";
                    break;
                case (int)swSelectType_e.swSelREFSURFACES:
                    strEntityType = "REFSURFACE";
                    break;
                case (int)swSelectType_e.swSelCENTERMARKS:
                    strEntityType = "CENTERMARKS";
                    break;
                case (int)swSelectType_e.swSelINCONTEXTFEAT:
                    strEntityType = "INCONTEXTFEAT";
                    break;
                case (int)swSelectType_e.swSelMATEGROUP:
                    strEntityType = "MATEGROUP";
                    break;
                case (int)swSelectType_e.swSelBREAKLINES:
                    strEntityType = "BREAKLINE";
                    break;
                case (int)swSelectType_e.swSelINCONTEXTFEATS:
                    strEntityType = "INCONTEXTFEATS";
                    break;
                case (int)swSelectType_e.swSelMATEGROUPS:
                    strEntityType = "MATEGROUPS";
                    break;
                case (int)swSelectType_e.swSelSKETCHTEXT:
                    strEntityType = "SKETCHTEXT";
                    break;
                case (int)swSelectType_e.swSelSFSYMBOLS:
                    strEntityType = "SFSYMBOL";
                    break;
                case (int)swSelectType_e.swSelDATUMTAGS:
                    strEntityType = "DATUMTAG";
                    break;
                case (int)swSelectType_e.swSelCOMPPATTERN:
                    strEntityType = "COMPPATTERN";
                    break;
                case (int)swSelectType_e.swSelWELDS:
                    strEntityType = "WELD";
                    break;
                case (int)swSelectType_e.swSelCTHREADS:
                    strEntityType = "CTHREAD";
                    break;
                case (int)swSelectType_e.swSelDTMTARGS:
                    strEntityType = "DTMTARG";
                    break;
                case (int)swSelectType_e.swSelPOINTREFS:
                    strEntityType = "POINTREF";
                    break;
                case (int)swSelectType_e.swSelDCABINETS:
                    strEntityType = "DCABINET";
                    break;
                case (int)swSelectType_e.swSelEXPLVIEWS:
                    strEntityType = "EXPLODEVIEWS";
                    break;
                case (int)swSelectType_e.swSelEXPLSTEPS:
                    strEntityType = "EXPLODESTEPS";
                    break;
                case (int)swSelectType_e.swSelEXPLLINES:
                    strEntityType = "EXPLODELINES";
                    break;
                case (int)swSelectType_e.swSelSILHOUETTES:
                    strEntityType = "SILHOUETTE";
                    break;
                case (int)swSelectType_e.swSelCONFIGURATIONS:
                    strEntityType = "CONFIGURATIONS";
                    break;
                case (int)swSelectType_e.swSelARROWS:
                    strEntityType = "VIEWARROW";
                    break;
                case (int)swSelectType_e.swSelZONES:
                    strEntityType = "ZONES";
                    break;
                case (int)swSelectType_e.swSelREFEDGES:
                    strEntityType = "REFERENCE-EDGE";
                    break;
                case (int)swSelectType_e.swSelBOMS:
                    strEntityType = "BOM";
                    break;
                case (int)swSelectType_e.swSelEQNFOLDER:
                    strEntityType = "EQNFOLDER";
                    break;
                case (int)swSelectType_e.swSelSKETCHHATCH:
                    strEntityType = "SKETCHHATCH";
                    break;
                case (int)swSelectType_e.swSelIMPORTFOLDER:
                    strEntityType = "IMPORTFOLDER";
                    break;
                case (int)swSelectType_e.swSelVIEWERHYPERLINK:
                    strEntityType = "HYPERLINK";
                    break;
                case (int)swSelectType_e.swSelCOORDSYS:
                    strEntityType = "COORDSYS";
                    break;
                case (int)swSelectType_e.swSelDATUMLINES:
                    strEntityType = "REFLINE";
                    break;
                case (int)swSelectType_e.swSelROUTEPOINTS:
                    strEntityType = "ROUTEPOINT";
                    break;
                case (int)swSelectType_e.swSelCONNECTIONPOINTS:
                    strEntityType = "CONNECTIONPOINT";
                    break;
                case (int)swSelectType_e.swSelPOSGROUP:
                    strEntityType = "POSGROUP";
                    break;
                case (int)swSelectType_e.swSelFABRICATEDROUTE:
                    strEntityType = "ROUTEFABRICATED";
                    break;
                case (int)swSelectType_e.swSelSKETCHPOINTFEAT:
                    strEntityType = "SKETCHPOINTFEAT";
                    break;
                case (int)swSelectType_e.swSelLIGHTS:
                    strEntityType = "LIGHTS";
                    break;
                case (int)swSelectType_e.swSelSURFACEBODIES:
                    strEntityType = "SURFACEBODY";
                    break;
                case (int)swSelectType_e.swSelSOLIDBODIES:
                    strEntityType = "SOLIDBODY";
                    break;
                case (int)swSelectType_e.swSelFRAMEPOINT:
                    strEntityType = "FRAMEPOINT";
                    break;
                case (int)swSelectType_e.swSelMANIPULATORS:
                    strEntityType = "MANIPULATOR";
                    break;
                case (int)swSelectType_e.swSelPICTUREBODIES:
                    strEntityType = "PICTURE BODY";
                    break;
                case (int)swSelectType_e.swSelLEADERS:
                    strEntityType = "LEADER";
                    break;
                case (int)swSelectType_e.swSelSKETCHBITMAP:
                    strEntityType = "SKETCHBITMAP";
                    break;
                case (int)swSelectType_e.swSelDOWELSYMS:
                    strEntityType = "DOWLELSYM";
                    break;
                case (int)swSelectType_e.swSelEXTSKETCHTEXT:
                    strEntityType = "EXTSKETCHTEXT";
                    break;
                case (int)swSelectType_e.swSelFTRFOLDER:
                    strEntityType = "FTRFOLDER";
                    break;
                case (int)swSelectType_e.swSelSKETCHREGION:
                    strEntityType = "SKETCHREGION";
                    break;
                case (int)swSelectType_e.swSelSKETCHCONTOUR:
                    strEntityType = "SKETCHCONTOUR";
                    break;
                case (int)swSelectType_e.swSelBOMFEATURES:
                    strEntityType = "BOMFEATURE";
                    break;
                case (int)swSelectType_e.swSelANNOTATIONTABLES:
                    strEntityType = "ANNOTATIONTABLES";
                    break;
                case (int)swSelectType_e.swSelBLOCKDEF:
                    strEntityType = "BLOCKDEF";
                    break;
                case (int)swSelectType_e.swSelCENTERMARKSYMS:
                    strEntityType = "CENTERMARKSYMS";
                    break;
                case (int)swSelectType_e.swSelSIMULATION:
                    strEntityType = "SIMULATION";
                    break;
                case (int)swSelectType_e.swSelSIMELEMENT:
                    strEntityType = "SIMULATION_ELEMENT";
                    break;
                case (int)swSelectType_e.swSelCENTERLINES:
                    strEntityType = "CENTERLINE";
                    break;
                case (int)swSelectType_e.swSelHOLETABLEFEATS:
                    strEntityType = "HOLETABLE";
                    break;
                case (int)swSelectType_e.swSelHOLETABLEAXES:
                    strEntityType = "HOLETABLEAXIS";
                    break;
                case (int)swSelectType_e.swSelWELDMENT:
                    strEntityType = "WELDMENT";
                    break;
                case (int)swSelectType_e.swSelSUBWELDFOLDER:
                    strEntityType = "SUBWELDMENT";
                    break;
                case (int)swSelectType_e.swSelREVISIONTABLE:
                    strEntityType = "REVISIONTABLE";
                    break;
                case (int)swSelectType_e.swSelSUBSKETCHINST:
                    strEntityType = "SUBSKETCHINST";
                    break;
                case (int)swSelectType_e.swSelWELDMENTTABLEFEATS:
                    strEntityType = "WELDMENTTABLE";
                    break;
                case (int)swSelectType_e.swSelBODYFOLDER:
                    strEntityType = "BDYFOLDER";
                    break;
                case (int)swSelectType_e.swSelREVISIONTABLEFEAT:
                    strEntityType = "REVISIONTABLEFEAT";
                    break;
                case (int)swSelectType_e.swSelEMBEDLINKDOC:
                    strEntityType = "EMBEDLINKDOC";
                    break;
                case (int)swSelectType_e.swSelJOURNAL:
                    strEntityType = "JOURNAL";
                    break;
                case (int)swSelectType_e.swSelDOCSFOLDER:
                    strEntityType = "DOCSFOLDER";
                    break;
                case (int)swSelectType_e.swSelCOMMENTSFOLDER:
                    strEntityType = "COMMENTSFOLDER";
                    break;
                case (int)swSelectType_e.swSelCOMMENT:
                    strEntityType = "COMMENT";
                    break;
                case (int)swSelectType_e.swSelCAMERAS:
                    strEntityType = "CAMERAS";
                    break;
                case (int)swSelectType_e.swSelMATESUPPLEMENT:
                    strEntityType = "MATESUPPLEMENT";
                    break;
                case (int)swSelectType_e.swSelANNOTATIONVIEW:
                    strEntityType = "ANNVIEW";
                    break;
                case (int)swSelectType_e.swSelGENERALTABLEFEAT:
                    strEntityType = "GENERALTABLEFEAT";
                    break;
                case (int)swSelectType_e.swSelSUBSKETCHDEF:
                    strEntityType = "SUBSKETCHDEF";
                    break;
                case (int)swSelectType_e.swSelDISPLAYSTATE:
                    strEntityType = "VISUALSTATE";
                    break;
                case (int)swSelectType_e.swSelTITLEBLOCK:
                    strEntityType = "TITLEBLOCK";
                    break;
                case (int)swSelectType_e.swSelSWIFTANNOTATIONS:
                    strEntityType = "SWIFTANN";
                    break;
                case (int)swSelectType_e.swSelSWIFTFEATURES:
                    strEntityType = "SWIFTFEATURE";
                    break;
                case (int)swSelectType_e.swSelSWIFTSCHEMA:
                    strEntityType = "SWIFTSCHEMA";
                    break;
                case (int)swSelectType_e.swSelTITLEBLOCKTABLEFEAT:
                    strEntityType = "TITLEBLOCKTABLEFEAT";
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Get Exist Mate Reference In Component: get the mate reference information from Sw for component creation
        /// </summary>
        /// <param name="wizardCmd"></param> RTCW pWizardCmd
        /// <returns></returns>
        public static int GetExistMateReferences(ComponentWizard wizardCmd)
        {
            if (GetSWAppObject() == null)
            {
                return 0;
            }

            ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
            if (pModelDoc == null)
            {
                return 0;
            }

            Feature curFeat = pModelDoc.FirstFeature() as Feature;
            Feature mateReferenceFolder = null;
            while (curFeat != null)
            {
                if (curFeat.GetTypeName2().Equals("MateReferenceGroupFolder"))
                {
                    mateReferenceFolder = curFeat;
                    break;
                }

                curFeat = curFeat.GetNextFeature() as Feature;
            }

            ConfigurationManager cfgMgr = pModelDoc.ConfigurationManager;
            string strCurCfgName = "";
            if (cfgMgr != null)
            {
                strCurCfgName = cfgMgr.ActiveConfiguration.Name;
            }

            if (mateReferenceFolder != null)
            {
                // Mate references are read from the features that follow the folder in tree order,
                // starting with the next one.
                Feature matReferenceItem = mateReferenceFolder.GetNextFeature() as Feature;
                while (matReferenceItem != null)
                {
                    bool isRemoved = false;
                    if (matReferenceItem.IsRolledBack())
                    {
                        isRemoved = true;
                    }
                    else
                    {
                        Array suppressed = (Array)matReferenceItem.IsSuppressed2((int)swInConfigurationOpts_e.swThisConfiguration, strCurCfgName);// new all feature specific configuration
                        if (suppressed != null && suppressed.Length > 0)
                        {
                            isRemoved = (bool)suppressed.GetValue(0);
                        }
                    }
                    MateReference mateReference = matReferenceItem.GetSpecificFeature2() as MateReference;
                    // The walk ends at the first item that is rolled back, suppressed or not a
                    // MateReference, so any references after it are not read.
                    if (mateReference == null || isRemoved == true)
                    {
                        break;
                    }

                    bool bStatus = false;
                    // An item reporting a nonzero error code is skipped, but the walk continues
                    // with the next feature.
                    if(matReferenceItem.GetErrorCode2(out bStatus)!=0)
                    {
                        matReferenceItem = matReferenceItem.GetNextFeature() as Feature;
                        continue;
                    }

                    SWMateReference swMateReference = new SWMateReference();
                    swMateReference.strMateName = matReferenceItem.Name;

                    int reference_1 = System.Convert.ToInt32(swMateReferenceIndex_e.swMateReferenceIndex1);
                    // A null entity means this reference slot is unused and is left out; slots 2
                    // and 3 are checked the same way below.
                    if (mateReference.get_ReferenceEntity2(reference_1) != null)
                    {
                        int entityType_1 = mateReference.get_ReferenceEntityType(reference_1);
                        int type_1 = mateReference.get_ReferenceType(reference_1);
                        int alignment_1 = mateReference.get_ReferenceAlignment(reference_1);
                        string strEntityType = "";
                        string strMateType = "";
                        string strAlignment = "";
                        GetMateInforByInt(entityType_1, type_1, alignment_1, out strEntityType, out strMateType, out strAlignment);
                        swMateReference.InsertOneMateRefEntity(entityType_1, type_1, alignment_1, reference_1, strEntityType, strMateType, strAlignment);
                    }

                    int reference_2 = System.Convert.ToInt32(swMateReferenceIndex_e.swMateReferenceIndex2);
                    if (mateReference.get_ReferenceEntity2(reference_2) != null)
                    {
                        int entityType_2 = mateReference.get_ReferenceEntityType(reference_2);
                        int type_2 = mateReference.get_ReferenceType(reference_2);
                        int alignment_2 = mateReference.get_ReferenceAlignment(reference_2);
                        string strEntityType = "";
                        string strMateType = "";
                        string strAlignment = "";
                        GetMateInforByInt(entityType_2, type_2, alignment_2, out strEntityType, out strMateType, out strAlignment);
                        swMateReference.InsertOneMateRefEntity(entityType_2, type_2, alignment_2, reference_2, strEntityType, strMateType, strAlignment);
                    }

                    int reference_3 = System.Convert.ToInt32(swMateReferenceIndex_e.swMateReferenceIndex3);
                    if (mateReference.get_ReferenceEntity2(reference_3) != null)
                    {
                        int entityType_3 = mateReference.get_ReferenceEntityType(reference_3);
                        int type_3 = mateReference.get_ReferenceType(reference_3);
                        int alignment_3 = mateReference.get_ReferenceAlignment(reference_3);
                        string strEntityType = "";
                        string strMateType = "";
                        string strAlignment = "";
                        GetMateInforByInt(entityType_3, type_3, alignment_3, out strEntityType, out strMateType, out strAlignment);
                        swMateReference.InsertOneMateRefEntity(entityType_3, type_3, alignment_3, reference_3, strEntityType, strMateType, strAlignment);
                    }

                    wizardCmd.SWExistMateReference.Add(swMateReference);

                    matReferenceItem = matReferenceItem.GetNextFeature() as Feature;
                }
            }

            return 0;
        }

        /// <summary>
        /// GetSketchNumberByName: get sketch number by name
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static int GetSketchNumberByName(string strName, out int num)
        {
            GetFeatureNumber(GetSWAppObject().IActiveDoc2, strName, null, out num);

            return 0;
        }

        /// <summary>
        /// Walks the whole tree. With a type and no name, it counts features whose lowercased type
        /// equals strFeatureType, so the argument must be lowercase, e.g. "connectionpoint" with
        /// three such features gives 3. With a name, it stops at the first feature of that name,
        /// giving 1. A null document or both arguments null give 0. Always returns 0.
        /// </summary>
        public static int GetFeatureNumber(ModelDoc2 pModelDoc2, string strFeatureName, string strFeatureType, out int num)
        {
            num = 0;
            if (pModelDoc2 != null)
            {
                Feature curFeat = null;
                curFeat = pModelDoc2.FirstFeature() as Feature;
                while (curFeat != null)
                {
                    string typeName = curFeat.GetTypeName2();
                    if (strFeatureType != null && (typeName.ToLower().Equals(strFeatureType)))
                    {
                        if (strFeatureName != null)
                        {
                            string name = curFeat.Name;
                            if (name.Equals(strFeatureName))
                            {
                                num += 1;
                                break;
                            }
                        }
                        else
                        {
                            num += 1;
                        }
                    }
                    else if (strFeatureName != null)
                    {
                        typeName = curFeat.Name;
                        if (typeName.Equals(strFeatureName))
                        {
                            num += 1;
                            break;
                        }
                    }
                    curFeat = curFeat.GetNextFeature() as Feature;
                }
            }
            return 0;
        }

        /// <summary>
        /// GetModelFileName: Get the current ModelDoc's File Name
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static int GetModelFileName(out string strFileName)
        {
            strFileName = "";
            ModelDoc2 pModelDoc2 = GetSWAppObject() != null ? (ModelDoc2)GetSWAppObject().IActiveDoc2 : null;
            if (pModelDoc2 != null)
            {
                string strTitle = pModelDoc2.GetTitle();
                if (!strTitle.Contains(".")
                    && (pModelDoc2.GetType() == System.Convert.ToInt32(swDocumentTypes_e.swDocPART)))
                {   // this must be a new part whose file have no .sldprt extenstion
                    strTitle += RTCSResource.LoadResource("CLIB_DefaultExt_SldPrt");
                }
                strFileName = strTitle;
            }

            return 0;
        }

        /// <summary>
        /// GetModelFullPathName: Get the current ModelDoc's File full path Name
        /// </summary>
        /// <param name="strPathName"></param>
        /// <returns></returns>
        public static int GetModelFullPathName(out string strPathName)
        {
            strPathName = "";
            ModelDoc2 pModelDoc2 = GetSWAppObject() != null ? (ModelDoc2)GetSWAppObject().IActiveDoc2 : null;
            if (pModelDoc2 != null)
            {
                strPathName = pModelDoc2.GetPathName();
            }
            return 0;
        }

        /// <summary>
        /// SaveModel: Save the active doc
        /// </summary>
        /// <returns></returns>
        public static int SaveModel()
        {
            ModelDoc2 pModelDoc2 = (ModelDoc2)GetSWAppObject().IActiveDoc2;
            if (pModelDoc2 != null)
            {
                int iErrors = 0;
                int iWarnings = 0;

                pModelDoc2.Save3((int)swSaveAsOptions_e.swSaveAsOptions_Silent, ref iErrors, ref iWarnings);
            }

            return 0;
        }

        /// <summary>
        /// Save as a new document in local path with a new name.
        /// </summary>
        /// <param name="strFilePath"> local save path with new name </param>
        /// <returns></returns>
        public static bool SaveAsModel(ModelDoc2 pModelDoc2, string strFilePath)
        {
            int iError = 0;
            int iWarning = 0;
            bool bRet = false;
            if (pModelDoc2 != null)
            {
                ModelDocExtension pDocExten = (ModelDocExtension)pModelDoc2.Extension;
                if (pDocExten != null && (pDocExten.SaveAs(strFilePath, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, (int)swSaveAsOptions_e.swSaveAsOptions_Silent, null, ref iError, ref iWarning)))
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Saves the active document to the platform through SaveTo3DExperience with no callback.
        /// The PLM id is read only when IsSWConnectedOrUES is true, and independently of whether
        /// the save succeeded. GetSldWorks' result is dereferenced directly, so a running session
        /// is required.
        /// </summary>
        public static bool UploadModelTo3DExperience( out string plmID)
        {
            bool bRet = false;
            plmID = "";

            ModelDoc2 pModelDoc2 = GetSldWorks().IActiveDoc2;
            if (pModelDoc2 != null)
            {
                ModelDocExtension pDocExten = (ModelDocExtension)pModelDoc2.Extension;
                if (pDocExten != null)
                {
                    object callback = null;
                    int errors = 0;
                    int warnings = 0;
                    bRet = pDocExten.SaveTo3DExperience(callback, ref errors, ref warnings);

                    if (IsSWConnectedOrUES())
                    {
                        plmID = pDocExten.GetPLMID();
                    }
                }
            }

            return bRet;
        }
        /// <summary>
        /// Save the active document in local path with a new name.
        /// </summary>
        /// <param name="strFilePath"> local save path with new name </param>
        /// <returns></returns>
        public static bool SaveAsModel(string strFilePath)
        {
            int iError = 0;
            int iWarning = 0;
            bool bRet = false;
            ModelDoc2 pModelDoc2 = GetSWAppObject() != null ? (ModelDoc2)GetSWAppObject().IActiveDoc2 : null;
            if (pModelDoc2 != null)
            {
                ModelDocExtension pDocExten = (ModelDocExtension)pModelDoc2.Extension;
                if (pDocExten != null && (pDocExten.SaveAs(strFilePath, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, (int)swSaveAsOptions_e.swSaveAsOptions_Silent, null, ref iError, ref iWarning)))
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Get Configrations' Name
        /// </summary>
        /// <param name="lstConfigName"></param>
        /// <returns></returns>
        public static int GetConfigrationsName(ref List<string> lstConfigName)
        {
            SldWorks pSld = GetSWAppObject();
            if (pSld != null)
            {
                ModelDoc2 pModelDoc2 = (ModelDoc2)pSld.IActiveDoc2;
                if (pModelDoc2 != null)
                {
                    string[] configNames = pModelDoc2.GetConfigurationNames() as string[];

                    for (int nIndex = 0; nIndex < configNames.Length; nIndex++)
                    {
                        lstConfigName.Add(configNames[nIndex] as string);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// ChangeExtrusionDimName: change the extrusion and dimension names
        /// </summary>
        /// <param name="strExtrusionName"></param>Extrusion name
        /// <param name="strDimName"></param>Dimension name
        /// <returns></returns>
        public static int ChangeExtrusionDimName(string strExtrusionName, string strDimName)
        {
            // Query active document
            ModelDoc2 pModelDoc2 = (ModelDoc2)GetSWAppObject().IActiveDoc2;
            if (pModelDoc2 != null)
            {
                Feature curFeat = null;
                curFeat = pModelDoc2.FirstFeature() as Feature;
                while (curFeat != null)
                {
                    string typeName = curFeat.GetTypeName2();

                    string name = curFeat.Name;
                    if (strExtrusionName.Equals(name))
                    {
                        object pObject = curFeat.GetFirstDisplayDimension();
                        while (pObject != null)
                        {
                            IDisplayDimension displayDim = (IDisplayDimension)pObject;
                            if (displayDim != null)
                            {
                                Dimension dim = displayDim.GetDimension2(0);
                                if (dim != null && dim.FullName.Contains(strExtrusionName))
                                {
                                    dim.Name = strDimName;
                                    // This break leaves the display-dimension loop; the break
                                    // after the loop then leaves the feature walk.
                                    break;
                                }

                                dim = displayDim.GetDimension2(1);
                                if (dim != null && dim.FullName.Contains(strExtrusionName))
                                {
                                    dim.Name = strDimName;
                                    break;
                                }
                            }

                            pObject = curFeat.GetNextDisplayDimension(pObject);
                        }

                        break;
                    }

                    curFeat = curFeat.GetNextFeature() as Feature;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the active, unsuppressed features whose type name equals strFeatTypeName exactly
        /// (case-sensitive). Any exception, including having no application, ends the scan and
        /// returns what was gathered so far.
        /// </summary>
        public static List<Feature> GetExistFeatureInCurModelDoc2(string strFeatTypeName)
        {
            List<Feature> retList = new List<Feature>();
            try
            {
                SldWorks swApp = GetSWAppObject();
                ModelDoc2 pModelDoc = (ModelDoc2)swApp.IActiveDoc2;
                if (pModelDoc != null)
                {
                    ConfigurationManager cfgMgr = pModelDoc.ConfigurationManager;
                    string strCurCfgName = "";
                    if (cfgMgr != null)
                    {
                        strCurCfgName = cfgMgr.ActiveConfiguration.Name;
                    }

                    FeatureManager pFeatureManager = pModelDoc.FeatureManager;
                    if (pFeatureManager != null)
                    {
                        int featNum = pFeatureManager.GetFeatureCount(false);

                        object[] featTypes = new object[featNum];

                        object objFeatures = pFeatureManager.GetFeatures(false);
                        object[] Featres = new object[featNum];
                        Featres = objFeatures as object[];
                        for (int nFeatIndex = 0; nFeatIndex < featNum; nFeatIndex++)
                        {
                            Feature fea = Featres[nFeatIndex] as Feature;
                            if (fea.IsRolledBack())
                            {
                                continue;
                            }

                            Array suppressed = (Array)fea.IsSuppressed2((int)swInConfigurationOpts_e.swThisConfiguration, strCurCfgName);// new all feature specific configuration
                            if (suppressed != null && suppressed.Length > 0)
                            {
                                if ((bool)suppressed.GetValue(0))
                                {
                                    continue;
                                }
                            }
                            string type = fea.GetTypeName2();

                            if (type.Equals(strFeatTypeName))
                            {
                                retList.Add(fea);
                            }
                        }
                    }
                }
            }
            catch { }
            return retList;
        }

        /// <summary>
        /// Asks the application for the file's PLM id. If that is empty and the file is the active
        /// document (case-insensitive path compare), the id is read from the document extension
        /// instead. filePath is passed by ref but left unchanged. Returns 0.
        /// </summary>
        public static int GetFilePLMID(ref string filePath, out string strPLMID)
        {
            strPLMID = "";

            SolidWorks.Interop.sldworks.SldWorks swApp = SWApiUtility.GetSldWorks();
            if (swApp != null)
            {
                strPLMID = swApp.GetFilePLMID(filePath);

                // if the plmid is empty, need to get it from current opened document directly.
                if (string.IsNullOrEmpty(strPLMID))
                {
                    SolidWorks.Interop.sldworks.ModelDoc2 pModelDoc2 = (SolidWorks.Interop.sldworks.ModelDoc2)swApp.IActiveDoc2;
                    string curOpenedDocPath = pModelDoc2 != null ? pModelDoc2.GetPathName() : null;
                    if (pModelDoc2 != null && string.Compare(filePath, curOpenedDocPath, true) == 0)
                    {
                        SolidWorks.Interop.sldworks.ModelDocExtension pDocExten = (SolidWorks.Interop.sldworks.ModelDocExtension)pModelDoc2.Extension;
                        if (pDocExten != null)
                        {
                            strPLMID = pDocExten.GetPLMID();
                        }
                    }
                }
            }
            
            return 0;
        }


        /// <summary>
        /// Reads the file-level custom properties (configuration "") into three parallel arrays.
        /// With no properties, no document or an exception, the arrays stay zero-length. Returns 0.
        /// </summary>
        public static int GetAllCustomPropValue(out string[] arrPropName, out string[] arrPropValue, out int[] arrPropType, out int propCount)
        {
            propCount = 0;
            arrPropName = new string[propCount];
            arrPropValue = new string[propCount];
            arrPropType = new int[propCount];

            try
            {
                SldWorks swApp = SWApiUtility.GetSWAppObject();
                if (swApp != null)
                {
                    SolidWorks.Interop.sldworks.ModelDocExtension pDocExten = ((IModelDoc2)((ISldWorks)swApp).IActiveDoc2).Extension;
                    if (pDocExten != null)
                    {
                        // ConfigurationName as "" no need to get all overrides. 
                        CustomPropertyManager CusPropMgr = pDocExten.get_CustomPropertyManager("");
                        if (CusPropMgr != null)
                        {
                            int nCount = CusPropMgr.Count;
                            propCount = nCount;
                            if (propCount != 0)
                            {
                                object NameArr = new object[nCount];
                                object TypeArr = new object[nCount];
                                object ValArr = new object[nCount];
                                // GetAll fills names, types and values in matching order; they are
                                // then cast to typed arrays, replacing the placeholders allocated
                                // just below.
                                CusPropMgr.GetAll(ref NameArr, ref TypeArr, ref ValArr);

                                arrPropName = new string[propCount];
                                arrPropValue = new string[propCount];
                                arrPropType = new int[propCount];

                                arrPropName = (string[])NameArr;
                                arrPropValue = (string[])ValArr;
                                arrPropType = (int[])TypeArr;
                            }
                        }
                    }
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Gets one custom property of the given configuration ("" means file-level). strPropValue
        /// receives the text as stored; the resolved value goes to tmpVar and is not returned.
        /// Failures leave an empty string. Returns 0.
        /// </summary>
        public static int GetCustomPropertyValue(string strConfigName, string strPropName, out string strPropValue)
        {
            strPropValue = "";

            try
            {
                SldWorks swApp = SWApiUtility.GetSWAppObject();
                if (swApp != null)
                {
                    SolidWorks.Interop.sldworks.ModelDocExtension pDocExten = ((IModelDoc2)((ISldWorks)swApp).IActiveDoc2).Extension;
                    if (pDocExten != null)
                    {
                        CustomPropertyManager CusPropMgr = pDocExten.get_CustomPropertyManager(strConfigName);
                        if (CusPropMgr != null)
                        {
                            string tmpVar;
                            CusPropMgr.Get3(strPropName, true, out strPropValue, out tmpVar);
                        }
                    }
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Fill the custom property of the sw.
        /// </summary>
        /// <param name="strConfigName"> config name</param>
        /// <param name="arrPropName"> propertyname</param>
        /// <param name="arrPropValue">propertyvalue </param>
        /// <param name="arrPropType"> propertytype</param>
        /// <returns></returns>
        /// 
        public static int GetAllConfigPropValue(string strConfigName, out string[] arrPropName, out string[] arrPropValue, out int[] arrPropType, out int propCount)
        {
            propCount = 0;
            arrPropName = new string[propCount];
            arrPropValue = new string[propCount];
            arrPropType = new int[propCount];

            try
            {
                SldWorks swApp = SWApiUtility.GetSWAppObject();
                if (swApp != null)
                {
                    SolidWorks.Interop.sldworks.ModelDocExtension pDocExten = ((IModelDoc2)((ISldWorks)SWApiUtility.GetSWAppObject()).IActiveDoc2).Extension;
                    if (pDocExten != null)
                    {
                        CustomPropertyManager CusPropMgr = pDocExten.get_CustomPropertyManager(strConfigName);
                        if (CusPropMgr != null)
                        {
                            int nCount = CusPropMgr.Count;
                            propCount = nCount;
                            if (propCount != 0)
                            {
                                object NameArr = new object[nCount];
                                object TypeArr = new object[nCount];
                                object ValArr = new object[nCount];

                                CusPropMgr.GetAll(ref NameArr, ref TypeArr, ref ValArr);

                                arrPropName = new string[propCount];
                                arrPropValue = new string[propCount];
                                arrPropType = new int[propCount];

                                arrPropName = (string[])NameArr;
                                arrPropValue = (string[])ValArr;
                                arrPropType = (int[])TypeArr;
                            }
                        }
                    }
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Add the custom property of the sw.
        /// </summary>
        /// <param name="strConfigName"> config name</param>
        /// <param name="strProName"> propertyname</param>
        /// <param name="strValue">propertyvalue </param>
        /// <param name="iPropType"> propertytype</param>
        /// <returns></returns>
        public static int AddCustomPropertyValue(string strConfigName, string strProName, string strValue, int iPropType)
        {
            try
            {
                SldWorks swApp = SWApiUtility.GetSWAppObject();

                ModelDoc2 curModelDoc = swApp != null ? swApp.IActiveDoc2 : null;
                ModelDocExtension pDocExten = curModelDoc != null ? ((IModelDoc2)curModelDoc).Extension : null;

                if (pDocExten != null)
                {
                    CustomPropertyManager CusPropMgr = pDocExten.get_CustomPropertyManager(strConfigName);
                    if (CusPropMgr != null)
                    {
                        CusPropMgr.Add2(strProName, iPropType, strValue);
                    }
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// ReSetCustomPropertyValue: refash the custom property of the sw.
        /// </summary>
        /// <param name="strConfigName"> config name</param>
        /// <param name="strPropName"> propertyname</param>
        /// <param name="strValue">propertyvalue</param>
        /// <returns></returns>
        public static int ReSetCustomPropertyValue(string strConfigName, string strPropName, string strValue)
        {
            int iRes = (int)swCustomInfoGetResult_e.swCustomInfoGetResult_NotPresent;

            try
            {
                SldWorks swApp = SWApiUtility.GetSWAppObject();
                ModelDocExtension pDocExten = ((IModelDoc2)((ISldWorks)swApp).IActiveDoc2).Extension;
                if (pDocExten != null)
                {
                    CustomPropertyManager CusPropMgr = pDocExten.get_CustomPropertyManager(strConfigName);
                    if (CusPropMgr != null)
                    {
                        iRes = CusPropMgr.Set(strPropName, strValue);
                    }
                }
            }
            catch { }

            return iRes;
        }

        /// <summary>
        /// Delete the custom property of the sw.
        /// </summary>
        /// <param name="strConfigName"> config name</param>
        /// <param name="strPropName"> propertyname</param>
        /// <returns></returns>
        public static int DeleteCustomProperty(string strConfigName, string strPropName)
        {
            try
            {
                SldWorks swApp = SWApiUtility.GetSWAppObject();
                ModelDocExtension pDocExten = ((IModelDoc2)((ISldWorks)swApp).IActiveDoc2).Extension;
                if (pDocExten != null)
                {
                    CustomPropertyManager CusPropMgr = pDocExten.get_CustomPropertyManager(strConfigName);
                    if (CusPropMgr != null)
                    {
                        CusPropMgr.Delete(strPropName);
                    }
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Reads the configuration's property names once, then deletes them one by one. The
        /// extension and manager are fetched again through GetSldWorks for each name; for example,
        /// three properties mean three fetches and three Delete calls.
        /// </summary>
        public static int DeleteAllCustomProperty(string strConfigName)
        {
            try
            {
                string[] arrPropName;
                string[] arrPropValue;
                int[] arrPropType;
                int propCount;

                GetAllConfigPropValue(strConfigName, out arrPropName, out arrPropValue, out arrPropType, out propCount);
                for (int i = 0; i < propCount; i++)
                {
                    ModelDocExtension pDocExten = ((IModelDoc2)((ISldWorks)SWApiUtility.GetSldWorks()).IActiveDoc2).Extension;
                    if (pDocExten != null)
                    {
                        CustomPropertyManager CusPropMgr = pDocExten.get_CustomPropertyManager(strConfigName);
                        if (CusPropMgr != null)
                        {
                            CusPropMgr.Delete(arrPropName[i]);
                        }
                    }
                }
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Case-sensitive exact match of strPropField against the configuration's property names. A
        /// null document, a missing manager or no names give false.
        /// </summary>
        public static bool IsCustomPropertyExist(ModelDoc2 pModelDoc2, string strConfigName, string strPropField)
        {
            bool bRet = false;

            if (pModelDoc2 == null)
            {
                return bRet;
            }

            ModelDocExtension pDocExten = pModelDoc2.Extension;
            if (pDocExten != null)
            {
                CustomPropertyManager CusPropMgr = pDocExten.get_CustomPropertyManager(strConfigName);
                if (CusPropMgr != null)
                {
                    object objPropNames = CusPropMgr.GetNames();
                    if (objPropNames != null)
                    {
                        string[] strPropNames = objPropNames as string[];
                        for (int i = 0; i < strPropNames.Length; i++)
                        {
                            if (strPropField.Equals(strPropNames[i]))
                            {
                                bRet = true;
                                break;
                            }
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// SelectFeature
        /// </summary>
        /// <param name="strFeatName"></param>
        /// <returns></returns>
        public static bool SelectFeature(string strFeatName)
        {
            bool bRet = false;
            ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
            if (pModelDoc != null)
            {
                pModelDoc.ClearSelection2(true);

                switch (pModelDoc.GetType())
                {
                    case (int)swDocumentTypes_e.swDocPART:
                        IPartDoc pPart = pModelDoc as IPartDoc;
                        if (pPart != null)
                        {
                            object FeatObject = pPart.FeatureByName(strFeatName);
                            if (FeatObject != null && (FeatObject is Feature))
                                bRet = (FeatObject as Feature).Select(false);
                        }
                        break;
                    case (int)swDocumentTypes_e.swDocASSEMBLY:
                        IAssemblyDoc pAssembly = pModelDoc as IAssemblyDoc;
                        if (pAssembly != null)
                        {
                            object FeatObject = pAssembly.FeatureByName(strFeatName);
                            if (FeatObject != null && (FeatObject is Feature))
                                bRet = (FeatObject as Feature).Select(false);
                        }
                        break;
                }
            }

            return bRet;
        }

        /// <summary>
        /// EditSwFeature: according to the feature object name,jump to the right edit dialog
        /// </summary>
        /// <param name="strFeatName"></param>Feature object Name
        /// <param name="strFeatType"></param>Feature object Type
        /// <returns></returns>
        public static bool EditSwFeature(string strFeatName, string strFeatType)
        {
            bool bRet = false;
            try
            {
                ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
                if (pModelDoc != null)
                {
                    ModelDocExtension pModelDocExten = (ModelDocExtension)pModelDoc.Extension;
                    if (pModelDocExten != null)
                    {
                        pModelDoc.ClearSelection2(true);
                        bRet = pModelDocExten.SelectByID2(strFeatName, strFeatType,
                            0, 0, 0, false, 0, null, (int)swSelectOption_e.swSelectOptionDefault);
                        if (!bRet)
                        {
                            bRet = SelectFeature(strFeatName);
                        }
                        // The edit command runs even when both selection attempts failed.
                        pModelDocExten.RunCommand((int)swCommands_e.swCommands_EditFeatureDefinition, strFeatName);
                    }
                }
            }
            catch
            {
            }
            return bRet;
        }

        /// <summary>
        /// DeleteSwFeature: according to the feature object name,delete it
        /// </summary>
        /// <param name="strFeatName"></param>Feature object Name
        /// <param name="strFeatType"></param>Feature object Type
        /// <returns></returns>
        public static bool DeleteSwFeature(string strFeatName, string strFeatType)
        {
            bool bRet = false;
            try
            {
                ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
                if (pModelDoc != null)
                {
                    ModelDocExtension pModelDocExten = (ModelDocExtension)pModelDoc.Extension;
                    if (pModelDocExten != null)
                    {
                        pModelDoc.ClearSelection2(true);
                        bRet = pModelDocExten.SelectByID2(strFeatName, strFeatType,
                            0, 0, 0, false, 0, null, (int)swSelectOption_e.swSelectOptionDefault);

                        if (!bRet)
                        {
                            bRet = SelectFeature(strFeatName);
                        }
                        pModelDoc.EditDelete();
                    }
                }
            }
            catch
            {
            }
            return bRet;
        }

        /// <summary>
        /// EditSketchByName: according to the sketch object name,jump to the sketch edit mode.
        /// </summary>
        /// <param name="strSketchName"></param>Sketch Object Name
        /// <returns></returns>
        public static int EditSketchByName(string strSketchName)
        {
            int iRet = 0;
            try
            {
                ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
                if (pModelDoc != null)
                {
                    ModelDocExtension pModelDocExten = (ModelDocExtension)pModelDoc.Extension;
                    if (pModelDocExten != null)
                    {
                        pModelDoc.ClearSelection2(true);
                        pModelDocExten.SelectByID2(strSketchName, "SKETCH",
                            0, 0, 0, false, 0, null, (int)swSelectOption_e.swSelectOptionDefault);
                        pModelDoc.EditSketch();
                    }
                }
            }
            catch
            {
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// CheckPipeSketch: check whether a pipe has two profile which is  concentric circle
        /// </summary>
        /// <param name="strSketchName"></param>Sketch name
        /// <returns></returns>
        public static bool CheckPipeSketch(string strSketchName)
        {
            bool bRet = true;
            try
            {
                if (GetSWAppObject().IActiveDoc2 != null)
                {
                    Feature pFeat = GetFeatureByName(strSketchName);
                    ISketch isktch = pFeat.GetSpecificFeature2() as ISketch;
                    object[] objSkSegments = isktch.GetSketchSegments() as object[];

                    SketchSegment[] circles = new SketchSegment[4];
                    SketchPoint[] centerPoint = new SketchPoint[4];
                    double[] radius = new double[4];

                    int nArcCount = 0;
                    foreach (object curItem in objSkSegments)
                    {
                        SketchSegment pSegment = curItem as SketchSegment;
                        if (pSegment != null)
                        {
                            int segType = pSegment.GetType();
                            if (segType == (int)swSketchSegments_e.swSketchARC)
                            {
                                SketchArc arc = pSegment as SketchArc;
                                if (arc != null)
                                {
                                    if (arc.IsCircle() == (int)swBoolAsInt_e.swTRUE)
                                    {
                                        centerPoint[nArcCount] = arc.IGetCenterPoint2();
                                        radius[nArcCount] = arc.GetRadius();
                                    }

                                    double[] normal = arc.GetNormalVector() as double[];
                                    if ((System.Math.Abs(normal[0]) < double.Epsilon) &&
                                        (System.Math.Abs(normal[1]) < double.Epsilon) &&
                                        (System.Math.Abs(normal[2]) > double.Epsilon))
                                    {
                                        circles[nArcCount] = pSegment;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }

                                nArcCount += 1;
                                // The arrays have four slots, and returning at the fourth arc
                                // keeps nArcCount-1 within them.
                                if (nArcCount > 3)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // Example: two concentric circles give nArcCount 2, so the array overload
                    // decides the result.
                    if (nArcCount != 2 || !CheckPipeSketch(centerPoint, radius, nArcCount, circles))
                    {
                        return bRet = false;
                    }
                }
            }
            catch
            {
            }

            return bRet;
        }

        /// <summary>
        /// CheckPipeSketch: check whether a pipe has two profile which is  concentric circle
        /// </summary>
        /// <param name="centerPoint"></param>Center Point
        /// <param name="radius"></param>Circle Radius
        /// <param name="circleCount"></param>Circle Number
        /// <param name="circles"></param>Circles
        /// <returns></returns>
        public static bool CheckPipeSketch(SketchPoint[] centerPoint, double[] radius, int circleCount, SketchSegment[] circles)
        {
            bool bRet = true;
            if (circleCount != 2)
            {
                bRet = false;
            }
            if ((centerPoint[0].Type != centerPoint[1].Type) ||
                (centerPoint[0].X != centerPoint[1].X) ||
                (centerPoint[0].Y != centerPoint[1].Y) ||
                (centerPoint[0].Z != centerPoint[1].Z))
            {
                bRet = false;
            }
            if ((radius[0] > radius[1] * 2) || (radius[1] > radius[0] * 2))
            {
                bRet = false;
            }

            // This test is stricter than the factor-two test: a difference of at most 25% means
            // the smaller radius is at least 75% of the larger.
            if (System.Math.Abs(radius[0] - radius[1]) > 0.25 * System.Math.Max(radius[0], radius[1]))
            {
                bRet = false;
            }

            // Picks the circle with the smaller radius, circles[0] when they are equal. If it is
            // not construction geometry, the user is asked whether to make it so.
            SketchSegment outCircle = (radius[0] - radius[1]) > System.Double.Epsilon ? circles[1] : circles[0];
            if (outCircle != null)
            {
                if (!outCircle.ConstructionGeometry)
                {
                    // The question is asked even when an earlier check already failed. Yes
                    // converts the circle; No makes the result false.
                    if (System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_Set_Construction"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        outCircle.ConstructionGeometry = true;
                    }
                    else
                    {
                        bRet = false;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// RelationBetweenProfileAndPath: check whether profile and 3DPath have appropriate relation
        /// </summary>
        /// <param name="lines"></param>line
        /// <param name="centerPoint"></param>Circle center point
        /// <returns></returns>
        public static bool RelationBetweenProfileAndPath(double[] lines, SketchPoint[] centerPoint)
        {
            bool bRet = true;

            bool ifSatisfyInitialPoint = false,
                ifSatisfyEndPoint = false;
            // double.Epsilon is the smallest positive double, so these tolerance tests amount to
            // exact equality.
            if ((System.Math.Abs(lines[6] - centerPoint[0].X) < double.Epsilon) &&
                (System.Math.Abs(lines[7] - centerPoint[0].Y) < double.Epsilon) &&
                (System.Math.Abs(lines[8] - centerPoint[0].Z) < double.Epsilon))
            {
                ifSatisfyInitialPoint = true;
            }

            if ((System.Math.Abs(lines[9] - centerPoint[0].X) < double.Epsilon) &&
                (System.Math.Abs(lines[10] - centerPoint[0].Y) < double.Epsilon) &&
                (System.Math.Abs(lines[11] - centerPoint[0].Z) < double.Epsilon))
            {
                ifSatisfyEndPoint = true;
            }

            if (!ifSatisfyInitialPoint && !ifSatisfyEndPoint)
            {
                return false;
            }

            if ((System.Math.Abs(lines[6] - lines[9]) < double.Epsilon) &&
                (System.Math.Abs(lines[7] - lines[10]) < double.Epsilon))
            {
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// GetPipeSketchCenterPoint: get Pipe Sketch Center Point
        /// </summary>
        /// <param name="strSketchName"></param>Sketch object name
        /// <param name="centerPoint"></param>Center Point
        /// <returns></returns>
        public static bool GetPipeSketchCenterPoint(string strSketchName, out SketchPoint centerPoint)
        {
            bool bRet = false;

            try
            {
                Feature pFeat = GetFeatureByName(strSketchName);
                ISketch isktch = pFeat.GetSpecificFeature2() as ISketch;
                object[] objSkSegments = isktch.GetSketchSegments() as object[];

                foreach (object curItem in objSkSegments)
                {
                    SketchSegment pSegment = curItem as SketchSegment;
                    if (pSegment != null)
                    {
                        int segType = pSegment.GetType();
                        if (segType == (int)swSketchSegments_e.swSketchARC)
                        {
                            SketchArc arc = pSegment as SketchArc;
                            if (arc != null)
                            {
                                if (arc.IsCircle() == (int)swBoolAsInt_e.swTRUE)
                                {
                                    centerPoint = arc.IGetCenterPoint2();
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            centerPoint = null;
            return bRet;
        }

        /// <summary>
        /// FindSweepProfileAndPath: find pipe profile and 3DPath
        /// </summary>
        /// <param name="strSketchName"></param>Sketch Name
        /// <returns></returns>
        public static bool FindSweepProfileAndPath(string strSketchName)
        {
            bool bRet = true;
            try
            {
                // Query active document
                ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
                if (pModelDoc != null)
                {
                    // Get the container ModelDocExtension interface that supports the 
                    // selectByID2 method and the SketchManager interface
                    ModelDocExtension pModelDocExten = (ModelDocExtension)pModelDoc.Extension;
                    if (pModelDocExten == null)
                    {
                        return false;
                    }

                    Feature pFeat = GetFeatureByName(strSketchName);
                    ISketch isktch = pFeat.GetSpecificFeature2() as ISketch;
                    object[] objSkSegments = isktch.GetSketchSegments() as object[];

                    SketchSegment[] circles = new SketchSegment[4];
                    SketchPoint[] centerPoint = new SketchPoint[4];
                    double[] radius = new double[4];

                    int nArcCount = 0;
                    foreach (object curItem in objSkSegments)
                    {
                        SketchSegment pSegment = curItem as SketchSegment;
                        if (pSegment != null)
                        {
                            int segType = pSegment.GetType();
                            if (segType == (int)swSketchSegments_e.swSketchARC)
                            {
                                SketchArc arc = pSegment as SketchArc;
                                if (arc != null)
                                {
                                    if (arc.IsCircle() == (int)swBoolAsInt_e.swTRUE)
                                    {
                                        centerPoint[nArcCount] = arc.IGetCenterPoint2();
                                        radius[nArcCount] = arc.GetRadius();
                                    }

                                    double[] normal = arc.GetNormalVector() as double[];
                                    if ((System.Math.Abs(normal[0]) < double.Epsilon) &&
                                        (System.Math.Abs(normal[1]) < double.Epsilon) &&
                                        (System.Math.Abs(normal[2]) > double.Epsilon))
                                    {
                                        circles[nArcCount] = pSegment;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }

                                nArcCount += 1;
                                if (nArcCount > 3)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    if (!CheckPipeSketch(centerPoint, radius, nArcCount, circles))
                    {
                        return false;
                    }

                    FeatureManager pFeatureManager = pModelDoc.FeatureManager;
                    int featNum = pFeatureManager.GetFeatureCount(false);
                    object[] Featres = (object[])pFeatureManager.GetFeatures(false);
                    for (int i = 0; i < featNum; i++)
                    {
                        Feature fea = Featres[i] as Feature;
                        if (fea.GetTypeName2() == "3DProfileFeature")
                        {
                            ISketch pProfileSketch = fea.GetSpecificFeature2() as ISketch;
                            if (pProfileSketch != null && pProfileSketch.Is3D())
                            {
                                if (pProfileSketch.GetLineCount2((short)swCrossHatchFilter_e.swCrossHatchExclude) == 1)
                                {
                                    if (!RelationBetweenProfileAndPath(pProfileSketch.GetLines2((short)swCrossHatchFilter_e.swCrossHatchExclude) as double[], centerPoint))
                                    {
                                        bRet = false;

                                        // A 3D sketch that fails the relation test makes the
                                        // result false, but later sketches are still examined and
                                        // may still be selected.
                                        continue;
                                    }

                                    // Each qualifying 3D sketch clears and reselects, so the
                                    // selection left afterwards belongs to the last qualifying
                                    // one. The profile gets the SKETCH_PROFILE mark and the path
                                    // is appended with the SWEEP_PROFILE mark.
                                    pModelDoc.ClearSelection2(true);
                                    pModelDocExten.SelectByID2(strSketchName, "SKETCH",
                                        0, 0, 0, false, (int)swSelectionMarkValues_e.SKETCH_PROFILE,
                                        null, (int)swSelectOption_e.swSelectOptionDefault);
                                    pModelDocExten.SelectByID2((fea.Name as string), "SKETCH",
                                        0, 0, 0, true, (int)swSelectionMarkValues_e.SWEEP_PROFILE,
                                        null, (int)swSelectOption_e.swSelectOptionDefault);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                bRet = false;
                System.Windows.MessageBox.Show(e.Message);
            }

            return bRet;
        }

        /// <summary>
        /// EditSweepByName: according to the name,jump to the sweep edit dialog
        /// </summary>
        /// <param name="strProfile"></param>Profile name
        /// <param name="strPath"></param>Path name
        /// <returns></returns>
        public static int EditSweepByName(string strProfile, string strPath)
        {
            int iRet = 0;
            try
            {
                ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
                if (pModelDoc != null)
                {
                    ModelDocExtension pModelDocExten = (ModelDocExtension)pModelDoc.Extension;
                    if (pModelDocExten != null)
                    {
                        pModelDoc.ClearSelection2(true);
                        pModelDocExten.SelectByID2(strProfile, "SKETCH",
                            0, 0, 0, false, (int)swSelectionMarkValues_e.SKETCH_PROFILE, null, (int)swSelectOption_e.swSelectOptionDefault);
                        pModelDocExten.SelectByID2(strPath, "SKETCH",
                            0, 0, 0, true, (int)swSelectionMarkValues_e.SWEEP_PROFILE, null, (int)swSelectOption_e.swSelectOptionDefault);
                        pModelDoc.EditSketch();
                    }
                }
            }
            catch
            {
                iRet = -1;
            }
            return iRet;
        }

        /// <summary>
        /// IsSketchActived: check whether a sketch is active
        /// </summary>
        /// <param name="strSketchName"></param>Sketch Name
        /// <returns></returns>
        public static bool IsSketchActived(string strSketchName)
        {
            ModelDoc2 pModelDoc = GetSWAppObject() != null ? (ModelDoc2)GetSWAppObject().IActiveDoc2 : null;
            if (pModelDoc != null)
            {
                Feature activeSketchFeat = (Feature)pModelDoc.SketchManager.ActiveSketch;
                if (activeSketchFeat != null)
                {
                    if (activeSketchFeat.Name.Equals(strSketchName))
                    {
                        return true;
                    }
                    else
                    {
                        // InsertSketch(true) toggles sketch mode; with a sketch open, it closes it
                        // and rebuilds.
                        pModelDoc.SketchManager.InsertSketch(true);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// ExitSketch: exit the sketch edit mode
        /// </summary>
        /// <returns></returns>
        public static int ExitSketch()
        {
            ModelDoc2 pModelDoc = (ModelDoc2)GetSWAppObject().IActiveDoc2;
            if (pModelDoc != null)
            {
                if (pModelDoc.SketchManager.ActiveSketch != null)
                {
                    pModelDoc.SketchManager.InsertSketch(true);
                }
            }

            return 0;
        }

        /// <summary>
        /// Convert Integer to RGB
        /// </summary>
        /// <param name="nRgb"></param>
        /// <param name="nR"></param>
        /// <param name="nG"></param>
        /// <param name="nB"></param>
        /// <returns></returns>
        public static int ConvertIntToRGB(int nRgb, ref int nR, ref int nG, ref int nB)
        {
            nR = nRgb & 0x000000ff;
            nG = (nRgb & 0x0000ff00) >> 8;
            nB = (nRgb & 0x00ff0000) >> 16;

            return 0;
        }
        /// <summary>
        /// Convert Int32 to Brush
        /// </summary>
        /// <param name="strRgb"></param>
        /// <returns></returns>
        public static Brush ConvertInt32ToBrush(string strRgb)
        {
            Brush tempBrush = System.Windows.Media.Brushes.Black;
            try
            {
                Int32 iRgb = System.Convert.ToInt32(strRgb);

                int iR = 0;
                int iG = 0;
                int iB = 0;
                ConvertIntToRGB(iRgb, ref iR, ref iG, ref iB);

                tempBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, (byte)iR, (byte)iG, (byte)iB));
            }
            catch { }

            return tempBrush;
        }

        /// <summary>
        /// Convert Brush name string to Brush
        /// </summary>
        /// <param name="strBrushName"></param>
        /// <returns></returns>
        public static Brush ConvertBrushNameToBrush(string strBrushName)
        {
            Brush tempBrush = System.Windows.Media.Brushes.Black;
            try
            {
                BrushConverter brushConvert = new BrushConverter();
                tempBrush = brushConvert.ConvertFromString(strBrushName) as Brush;
            }
            catch { }

            return tempBrush;
        }

        /// <summary>
        /// Convert Hex to Brush name string
        /// </summary>
        /// <param name="strHex"></param>
        /// <returns></returns>
        public static string ConvertHexToBrushName(string strHex)
        {
            string strRet = "";
            try
            {
                Color tempColor = Replacecolor(strHex);

                BrushConverter brushConvert = new BrushConverter();
                strRet = brushConvert.ConvertToString(tempColor);
            }
            catch { }

            return strRet;
        }

        /// <summary>
        /// Convert Hex to Int32
        /// </summary>
        /// <param name="strHex"></param>
        /// <returns></returns>
        public static string ConvertHexToInt32(string strHex)
        {
            string strRet = "";
            try
            {
                Color tempColor = Replacecolor(strHex);

                int iRgb = ToArgb(tempColor);
                strRet = iRgb.ToString();
            }
            catch { }

            return strRet;
        }

        /// <summary>
        /// Packs red into bits 0–7, green into 8–15 and blue into 16–23, with no alpha. This is the
        /// inverse of ConvertIntToRGB.
        /// </summary>
        public static int ToArgb(System.Windows.Media.Color color)
        {

            return color.R + (color.G << 8) + (color.B << 16);
        }

        /// <summary>
        /// Uses only the last six characters as RRGGBB, so "#336699", "336699" and "FF336699" give
        /// the same opaque colour. Fewer than six characters make Substring throw. Base-16 parsing
        /// accepts the "0x" prefix added here.
        /// </summary>
        public static System.Windows.Media.Color Replacecolor(string value)
        {
            byte bA = 0xFF;

            byte r = (byte)Convert.ToInt32("0x" + value.Substring(value.Length - 6, 2), 16);
            byte g = (byte)Convert.ToInt32("0x" + value.Substring(value.Length - 4, 2), 16);
            byte b = (byte)Convert.ToInt32("0x" + value.Substring(value.Length - 2, 2), 16);

            return System.Windows.Media.Color.FromArgb(bA, r, g, b);
        }


        /// <summary>
        /// Convert Color to Hex
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static string ToHexColor(System.Drawing.Color color)
        {
            string rHex = Convert.ToString(color.R, 16).PadLeft(2, '0');
            if (rHex == "0")
            {
                rHex = "00";
            }
            string gHex = Convert.ToString(color.G, 16).PadLeft(2, '0');
            if (gHex == "0")
            {
                gHex = "00";
            }
            string bHex = Convert.ToString(color.B, 16).PadLeft(2, '0');
            if (bHex == "0")
            {
                bHex = "00";
            }

            return "#" + rHex + gHex + bHex;
        }

        /// <summary>
        /// show the color dialog.
        /// </summary>
        /// <param name="selColor"></param>
        /// <returns></returns>
        public static int ShowColorDialog(out System.Drawing.Color selColor)
        {
            selColor = System.Drawing.Color.White;

            ColorDialog cd = new ColorDialog();
            cd.ShowHelp = true;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                selColor = cd.Color;
                return 0;
            }

            return 1;  // return 1 means the selected color by user is an invalid color due to invalid operation of the dialog.
        }

        /// <summary>
        /// Set cursor as Normal
        /// </summary>
        /// <returns></returns>
        public static int SetNormalCursor()
        {
            System.Windows.Forms.Cursor.Current = s_Cursor;

            return 0;
        }

        /// <summary>
        /// Set cursor as Wait
        /// </summary>
        /// <returns></returns>
        public static int SetWaitCursor()
        {
            s_Cursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            return 0;
        }

        /// <summary>
        /// With an attached application, its language is lowercased and returned if it is in the
        /// list, otherwise "english"; the argument is then ignored. Without one, 0 reads the
        /// current culture, 1 the installed UI culture, and any other value gives "english". For
        /// example, "German" gives "german" and a language not listed gives "english".
        /// </summary>
        public static string GetSwCurLanguage(int getInstalledLanguage)
        {
            string retLanguage = "";

            SldWorks pSld = GetSWAppObject();
            if (pSld != null)
            {
                retLanguage = pSld.GetCurrentLanguage();
                retLanguage = retLanguage.ToLower();
                switch (retLanguage)
                {
                    case "english":
                        break;
                    case "spanish":
                        break;
                    case "chinese":
                        break;
                    case "italian":
                        break;
                    case "russian":
                        break;
                    case "turkish":
                        break;
                    case "chinese-simplified":
                        break;
                    case "czech":
                        break;
                    case "french":
                        break;
                    case "german":
                        break;
                    case "korean":
                        break;
                    case "polish":
                        break;
                    case "japanese":
                        break;
                    case "portuguese-brazilian":
                        break;
                    default:
                        retLanguage = "english";
                        break;
                }

                return retLanguage;
            }

            string twoLetterISOLanguageName = null;
            string cultureName = null;

            // Getters the cultrue name
            if (getInstalledLanguage == 0)
            {
                twoLetterISOLanguageName = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                cultureName = System.Globalization.CultureInfo.CurrentCulture.ToString();
            }
            else if (1 == getInstalledLanguage)
            {
                // Same as option 0, but read from the installed UI culture.
                twoLetterISOLanguageName = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
                cultureName = System.Globalization.CultureInfo.InstalledUICulture.ToString();
            }
            else
                return retLanguage = "english";

            // Process chinese all in one.
            // this include zh-CN\zh-SG\zh-CHS\zh-CHT\zh-HK\zh-MO\zh-TW\zh-CHT
            if (twoLetterISOLanguageName.ToLower().Equals("zh"))
            {
                // Reached with either option. Simplified-script regions map to chinese-simplified,
                // and Hong Kong, Macao and Taiwan map to chinese. "zh-CN" gives
                // chinese-simplified, "zh-TW" gives chinese.
                switch (cultureName.ToLower())
                {
                    case "zh-cn":
                    case "zh-sg":
                    case "zh-chs":
                    case "zh-hans-hk":
                    case "zh-hans-mo":
                        retLanguage = "chinese-simplified";
                        break;
                    case "zh-hk":
                    case "zh-mo":
                    case "zh-tw":
                    case "zh-cht":
                        retLanguage = "chinese";
                        break;
                    default:
                        retLanguage = "english";
                        break;
                }

                return retLanguage;
            }

            // get all other language code.
            switch (twoLetterISOLanguageName.ToLower())
            {
                // Holds two-letter codes from either option; the full culture name cases are
                // matched as well.
                case "en":
                // Other languages are keyed by the two-letter code. For example, culture "fr-CA"
                // has code "fr" and gives "french", "pt-PT" gives "portuguese-brazilian", and "nl"
                // gives "english".
                case "en-us":
                    retLanguage = "english";
                    break;
                case "es":
                case "es-es":
                    retLanguage = "spanish";
                    break;
                case "zh-cn":
                case "zh-sg":
                case "zh-chs":
                case "zh-hans-hk":
                case "zh-hans-mo":
                    retLanguage = "chinese-simplified";
                    break;

                case "zh-hk":
                case "zh-mo":
                case "zh-tw":
                case "zh-cht":
                    retLanguage = "chinese";
                    break;
                case "cs":
                    retLanguage = "czech";
                    break;
                case "fr":
                case "fr-be":
                case "fr-ca":
                case "fr-ch":
                case "fr-lu":
                    retLanguage = "french";
                    break;
                case "de":
                case "de-ch":
                case "de-lu":
                case "de-at":
                case "de-li":
                    retLanguage = "german";
                    break;
                case "it":
                case "it-ch":
                    retLanguage = "italian";
                    break;
                case "ja":
                    retLanguage = "japanese";
                    break;
                case "ko":
                    retLanguage = "korean";
                    break;
                case "pt":
                case "pt-br":
                    retLanguage = "portuguese-brazilian";
                    break;
                case "pl":
                    retLanguage = "polish";
                    break;
                case "ru":
                case "ru-mo":
                    retLanguage = "russian";
                    break;
                case "tr":
                    retLanguage = "turkish";
                    break;
                default:
                    retLanguage = "english";
                    break;
            }

            return retLanguage;
        }

        #region RoutingAddIn Apis
        /// <summary>
        /// GetCPointConfiguration
        /// </summary>
        /// <returns></returns>
        public static int GetCPointConfiguration()
        {
            int iRet = 0;

            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
            if (pRoutingCompManager != null)
            {
                iRet = pRoutingCompManager.GetCPointConfiguration();
            }

            return iRet;
        }

        /// <summary>
        /// GetAlternateNameFromComponent
        /// </summary>
        /// <param name="strGeometryName"></param>Geometry Name
        /// <returns></returns>
        public static string GetAlternateNameFromComponent(string strGeometryName)
        {
            string AltName = string.Empty;

            RoutingComponentManager componentMgr = null;

            if (SWApiUtility.routingCompManager == null)
            {
                componentMgr = GetRoutingCompManager(null);
            }
            else
            {
                componentMgr = SWApiUtility.routingCompManager;
            }

            if (componentMgr != null)
            {
                string methodName = "GetAlternateNameFromComponent";
                Type t = componentMgr.GetType();
                t.GetMethod(methodName);
                object[] parameters = new object[1] { strGeometryName };
                AltName = (string)t.InvokeMember(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, componentMgr, parameters);

                // Trim makes whitespace-only answers count as blank; for example, "  " returns
                // strGeometryName.
                if (AltName.Trim().Equals(string.Empty))
                {
                    AltName = strGeometryName;
                }
            }
            return AltName;
        }

        /// <summary>
        /// GetFileNameAndDocID
        /// </summary>
        /// <param name="strFileNameIn"></param>
        /// <param name="docNameOut"></param>
        /// <param name="docIDOut"></param>document's ID
        public static void GetFileNameAndDocID(string strFileNameIn, out string docNameOut, out string docIDOut)
        {
            RoutingComponentManager componentMgr = null;
            ModelDoc2 modelDoc2 = null;

            if (SWApiUtility.routingCompManager == null)
            {
                componentMgr = GetRoutingCompManager(null);
                if (componentMgr == null)
                {
                    modelDoc2 = GetSWAppObject() != null ? (ModelDoc2)GetSWAppObject().NewPart() : null;
                    if (modelDoc2 != null)
                    {
                        componentMgr = GetRoutingCompManager(null);
                        // All open documents are closed after the manager is taken from the new
                        // part; the manager is then used, and also kept in the shared field, after
                        // that part has closed.
                        GetSWAppObject().CloseAllDocuments(true);
                    }
                }
            }
            else
            {
                componentMgr = SWApiUtility.routingCompManager;
            }

            docNameOut = docIDOut = "";

            if (componentMgr != null)
            {
                string methodName = "GetFileNameAndDocID";
                Type t = componentMgr.GetType();
                t.GetMethod(methodName);
                // A string[] stored as object[] through array covariance; InvokeMember passes its
                // single element as the argument.
                object[] parameters = new string[1] { strFileNameIn };
                string[] parRet = (string[])t.InvokeMember(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, componentMgr, parameters);

                if (parRet != null)
                {
                    docNameOut = parRet[0];
                    int ilast = docNameOut.LastIndexOf("\\");
                    if (-1 != ilast)
                    {
                        docNameOut = docNameOut.Substring(ilast + 1);
                    }
                    // The reply is expected as a two-element string array: name first, id second.
                    docIDOut = parRet[1];
                }
            }
        }

        /// <summary>
        /// ValidateBOMTableEntryFromRoutingTranslator
        /// </summary>
        /// <param name="strGeometryName"></param>Geometry Name
        /// <param name="strRequiredName"></param>Required Geometry Name
        /// <returns></returns>
        public static bool ValidateBOMTableEntryFromRoutingTranslator(string strGeometryName, string strRequiredName)
        {
            bool retVal = false;

            RoutingComponentManager componentMgr = GetRoutingCompManager(null);
            if (componentMgr != null)
            {
                string methodName = "ValidateBOMTableEntryFromRoutingTranslator";
                Type t = componentMgr.GetType();
                t.GetMethod(methodName);
                object[] parameters = new string[2] { strGeometryName, strRequiredName };
                retVal = (bool)t.InvokeMember(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance, null, componentMgr, parameters);
            }

            return retVal;
        }

        /// <summary>
        /// SetCPointConfiguration
        /// </summary>
        /// <param name="nCPConfig"></param>
        /// <returns></returns>
        public static int SetCPointConfiguration(int nCPConfig)
        {
            if (nCPConfig != 0)
            {
                RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
                if (pRoutingCompManager != null)
                {
                    pRoutingCompManager.SetCPointConfiguration(nCPConfig);
                }
            }

            return 0;
        }

        /// <summary>
        /// ActiveSW: Get specified InvisibleSW
        /// </summary>
        /// <returns></returns>
        public static int ActiveSW()
        {
            return 1;
        }

        /// <summary>
        /// SetSWSize: set the solidworks size
        /// </summary>
        /// <param name="bIsMinimize"></param>
        /// <returns></returns>
        public static int SetSWSize(bool bIsMinimize)
        {
            SldWorks swApp = GetSWAppObject();

            if (swApp != null)
            {
                if (!bIsMinimize)
                {
                    MelmeTia.AdminTool.SWState.height = swApp.FrameHeight;
                    MelmeTia.AdminTool.SWState.width = swApp.FrameWidth;
                    MelmeTia.AdminTool.SWState.top = swApp.FrameTop;
                    MelmeTia.AdminTool.SWState.left = swApp.FrameLeft;
                    MelmeTia.AdminTool.SWState.frameState = swApp.FrameState;

                    Frame pFrame = (Frame)swApp.Frame();
                    if (pFrame != null)
                    {
                        SendMessage(new IntPtr(pFrame.GetHWndx64()), WM_SYSCOMMAND, SC_MINIMIZE, 0u);
                    }
                }
                else
                {
                    swApp.FrameHeight = MelmeTia.AdminTool.SWState.height;
                    swApp.FrameWidth = MelmeTia.AdminTool.SWState.width;
                    swApp.FrameTop = MelmeTia.AdminTool.SWState.top;
                    swApp.FrameLeft = MelmeTia.AdminTool.SWState.left;
                    swApp.FrameState = MelmeTia.AdminTool.SWState.frameState;

                    Frame pFrame = (Frame)swApp.Frame();
                    if (pFrame != null)
                    {
                        long pHwnd = pFrame.GetHWndx64();
                        // The state just written back decides the message: maximised frames get
                        // SC_MAXIMIZE, all others SC_RESTORE.
                        if (swApp.FrameState != (int)swWindowState_e.swWindowMaximized)
                        {
                            SendMessage(new IntPtr(pHwnd), WM_SYSCOMMAND, SC_RESTORE, 0u);
                        }
                        else
                        {
                            SendMessage(new IntPtr(pHwnd), WM_SYSCOMMAND, SC_MAXIMIZE, 0u);
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// MaxAndMinSwWindow: maximize or minimize the sw window
        /// </summary>
        /// <param name="bIsMax">maximize or minimize</param>
        /// <returns></returns>
        public static int MaxAndMinSwWindow(bool bIsMax)
        {
            int nShowCmd = SW_SHOWMINIMIZED;
            if (bIsMax) nShowCmd = SW_SHOWMAXIMIZED;

            SldWorks swApp = GetSWAppObject();
            if (swApp != null)
            {
                Frame pFrame = (Frame)swApp.Frame();
                if (pFrame != null)
                {
                    ShowWindow(new IntPtr(pFrame.GetHWndx64()), nShowCmd);
                }
            }

            return 0;
        }

        /// <summary>
        /// ShowAndHiddenSwWindow: show and hide the sw window
        /// </summary>
        /// <param name="bShow">show or hide</param>
        /// <returns></returns>
        public static int ShowAndHiddenSwWindow(bool bShow)
        {
            int nShowCmd = SW_HIDE;
            if (bShow) nShowCmd = SW_SHOW;

            // for some times user manually hidden the sw window, thus
            // in c# we use m_swApp cannot get the hidden sw application at all.
            // so we need get sw from the process.
            SldWorks swApp = GetSldWorks();
            if (swApp != null)
            {
                Frame pFrame = (Frame)swApp.Frame();
                if (pFrame != null)
                {
                    ShowWindow(new IntPtr(pFrame.GetHWndx64()), nShowCmd);
                }
            }

            return 0;
        }

        /// <summary>
        /// MainWindowHandle is zero when the process has no main window, which makes the result
        /// false.
        /// </summary>
        public static bool IsWindowVisible(Process proc)
        {
            return IsWindowVisible(proc.MainWindowHandle);
        }

        /// <summary>
        /// Posts WM_COMMAND with command id 32830 to the frame and returns at once without waiting
        /// for handling. The result is whether the post was queued; it is true when there is no
        /// application or frame.
        /// </summary>
        public static bool PostMsgToEditFeature()
        {
            bool bRet = true;
            SldWorks swApp = GetSldWorks();
            if (swApp != null)
            {
                Frame pFrame = (Frame)swApp.Frame();
                if (pFrame != null)
                {
                    bRet = PostMessage(new IntPtr(pFrame.GetHWndx64()), WM_COMMAND, 32830, 0);
                }
            }

            return bRet;
        }

        /// <summary>
        /// EnableAndUnableSwWindow: enable or unable the sw window
        /// </summary>
        /// <param name="bEnable">enable or unable</param>
        /// <returns></returns>
        public static int EnableAndUnableSwWindow(bool bEnable)
        {
            SldWorks swApp = GetSWAppObject();
            if (swApp != null)
            {
                Frame pFrame = (Frame)swApp.Frame();
                if (pFrame != null)
                {
                    EnableWindow(new IntPtr(pFrame.GetHWndx64()), bEnable);
                }
            }

            return 0;
        }

        /// <summary>
        /// set the owner window to solidworks
        /// </summary>
        /// <param name="win"></param>
        /// <returns></returns>
        public static int SetWindowOwnerToSW(System.Windows.Window win)
        {
            Process[] theProcess = Process.GetProcessesByName("sldworks");
            if (theProcess.Length > 1 || theProcess.Length == 0)// if more than one sw package instanced, then return false means not instance the sldworks
                return -1;

            IntPtr hWnd = theProcess[0].MainWindowHandle;

            WindowInteropHelper wndHelper = new WindowInteropHelper(win);
            wndHelper.Owner = hWnd;

            return 0;
        }

        /// <summary>
        /// Sends WM_SETREDRAW to the active view: 0 stops repainting and 1 resumes, so calls should
        /// come in pairs. GetSldWorks' result is dereferenced directly, so a running session is
        /// required.
        /// </summary>
        public static void SetWindowRedraw(int bRedraw)
        {
            ModelDoc2 pModelDoc = ((ISldWorks)SWApiUtility.GetSldWorks()).IActiveDoc2;
            if (pModelDoc != null)
            {
                SendMessage(pModelDoc.IActiveView.GetViewHWndx64(), WM_SETREDRAW, bRedraw, 0);
            }
        }

        /// <summary>
        /// is electrcom's pmmanager is pinned
        /// </summary>
        /// <returns></returns>
        public static bool IsPropertyManagerPagePinned()
        {
            bool bIsPinned = false;

            SldWorks swApp = GetSWAppObject();
            if (swApp != null)
            {
                ModelDoc2 pModelDoc2 = (ModelDoc2)swApp.IActiveDoc2;
                if (pModelDoc2 != null)
                {
                    ModelDocExtension dc = pModelDoc2.Extension;
                    if (dc != null)
                    {
                        if (!dc.GetActivePropertyManagerPage().Equals(""))
                        {
                            bIsPinned = true;
                        }
                    }
                }
            }

            return bIsPinned;
        }

        /// <summary>
        /// GetSWBuildNumbers
        /// </summary>
        /// <param name="strRevisionNumber"></param>Revision Number
        /// <param name="strBuildNumber"></param>Build Number
        /// <param name="pSld"></param>SldWorks object
        /// <returns></returns>
        public static int GetSWBuildNumbers(out string strRevisionNumber, out string strBuildNumber, SldWorks pSld)
        {
            strRevisionNumber = "";
            strBuildNumber = "";
            if (pSld != null)
            {
                pSld.GetBuildNumbers(out strRevisionNumber, out strBuildNumber);
            }

            return 0;
        }

        /// <summary>
        /// Get File Major version
        /// </summary>
        /// <param name="strAppPath">file path</param>
        /// <returns></returns>
        public static int GetAppFileMajorPart(string strAppPath)
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(strAppPath);

            return fvi.FileMajorPart;
        }

        /// <summary>
        /// IsSame3DPoint
        /// </summary>
        /// <param name="arrPoint1"></param>Point 1
        /// <param name="arrPoint2"></param>Point 2
        /// <param name="dTolerance"></param>Difference tolerance
        /// <returns></returns>
        public static bool IsSame3DPoint(double[] arrPoint1, double[] arrPoint2, double dTolerance)
        {
            if ((System.Math.Abs(arrPoint1[0] - arrPoint2[0]) <= dTolerance) &&
                (System.Math.Abs(arrPoint1[1] - arrPoint2[1]) <= dTolerance) &&
                (System.Math.Abs(arrPoint1[2] - arrPoint2[2]) <= dTolerance))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// IsSameValue
        /// </summary>
        /// <param name="d1"></param>Value 1
        /// <param name="d2"></param>Value 2
        /// <param name="dTolerance"></param> Difference tolerance
        /// <returns></returns>
        public static bool IsSameValue(double d1, double d2, double dTolerance)
        {
            if (System.Math.Abs(d1 - d2) <= dTolerance)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// IsLargerThan
        /// </summary>
        /// <param name="d1"></param>Value 1
        /// <param name="d2"></param>Value 2
        /// <returns></returns>
        public static bool IsLargerThan(double d1, double d2)
        {
            return d1 > d2;
        }

        /// <summary>
        /// Checks sketches only for components of type "Pipe"; other types return true. Lines
        /// (including cross-hatch), splines, ellipses, parabolas or polylines mean an invalid
        /// entity. The pipe sketch and filter sketch, matched by resource name, then get arc
        /// checks. Any other name is an invalid sketch type. A null sketch gives false with
        /// e_NoError.
        /// </summary>
        public static bool IsSWSketchValid(ComponentWizard cmpWizard, ISketch swSketch, string strSketchName, out e_InvalidSketchErrorType errorType, out string strErrorMsg)
        {
            bool bRet = true;
            errorType = e_InvalidSketchErrorType.e_NoError;
            strErrorMsg = "";

            if (!cmpWizard.ComponentType.Equals("Pipe")) // Only pipe sketch check.
            {
                return bRet;
            }

            if (swSketch != null)
            {
                // Step 01: check whether there exist invalid entity.
                // Step 1.01: Does sketch contain any line? swCrossHatchFilter_e.swCrossHatchInclude - for all the lines in sketch
                if (swSketch.GetLineCount2(System.Convert.ToInt16(swCrossHatchFilter_e.swCrossHatchInclude)) > 0)
                {
                    bRet = false;
                    errorType = e_InvalidSketchErrorType.e_InvalidEntity;
                    strErrorMsg = RTCSResource.LoadResource("RTCW_Geometry_ValidSketch");
                    return bRet;
                }

                // Step 1.02: Does sketch contain any spline?
                int splinenum = 0;
                if (swSketch.GetSplineCount(ref splinenum) > 0)
                {
                    bRet = false;
                    errorType = e_InvalidSketchErrorType.e_InvalidEntity;
                    strErrorMsg = RTCSResource.LoadResource("RTCW_Geometry_ValidSketch");
                    return bRet;
                }

                // Step 1.03: Does sketch contain any 2D or 3D ellipse?
                if (swSketch.GetEllipseCount() > 0)
                {
                    bRet = false;
                    errorType = e_InvalidSketchErrorType.e_InvalidEntity;
                    strErrorMsg = RTCSResource.LoadResource("RTCW_Geometry_ValidSketch");
                    return bRet;
                }

                // Step 1.04: Does sketch contain any 2D or 3D parabola?
                if (swSketch.GetParabolaCount() > 0)
                {
                    bRet = false;
                    errorType = e_InvalidSketchErrorType.e_InvalidEntity;
                    strErrorMsg = RTCSResource.LoadResource("RTCW_Geometry_ValidSketch");
                    return bRet;
                }

                // Step 1.05: Does sketch contain any 2D or 3D polyline?
                if (swSketch.GetPolyLineCount(ref splinenum) > 0)
                {
                    bRet = false;
                    errorType = e_InvalidSketchErrorType.e_InvalidEntity;
                    strErrorMsg = RTCSResource.LoadResource("RTCW_Geometry_ValidSketch");
                    return bRet;
                }

                // Step 1.06: validate all the arcs's whether concentric or not while the arc count is more than 2.
                int nArcCount = swSketch.GetArcCount();
                // The sketch name is compared with the localized resource name, so the match
                // follows the current resource language.
                if (strSketchName == RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch"))
                {
                    // More than two arcs sets the error but does not return; the two-arc block
                    // below is skipped and the result stays false.
                    if (nArcCount > 2)
                    {
                        bRet = false;
                        errorType = e_InvalidSketchErrorType.e_InvalidMoreCircle;
                        strErrorMsg = RTCSResource.LoadResource("RTCW_InValidPipeSketch_MoreCircle");
                    }

                    if (nArcCount == 2)
                    {
                        // GetArcs2 returns 16 doubles per arc. Here 6–8 are read as the start
                        // point, 9–11 as the end point and 12–14 as the centre. For the second arc
                        // (i = 1), those are 22–24, 25–27 and 28–30.
                        double[] dAdditonInfoArr = new double[16 * nArcCount];
                        object objsArcs = swSketch.GetArcs2();
                        if (objsArcs != null)
                        {
                            dAdditonInfoArr = objsArcs as double[];
                            double[] c1 = new double[2 * 3];
                            double[] c2 = new double[2 * 3];
                            for (int i = 0; i < nArcCount; i++)
                            {
                                // Step 1.05.01: validate all the arcs circles' radius. make sure the arc be full circle.
                                double[] crtPoint = new double[3] { dAdditonInfoArr[16 * i + 6], dAdditonInfoArr[16 * i + 7], dAdditonInfoArr[16 * i + 8] };
                                double[] centerPoint = new double[3] { dAdditonInfoArr[16 * i + 9], dAdditonInfoArr[16 * i + 10], dAdditonInfoArr[16 * i + 11] };
                                // A full circle starts and ends at the same point, within 1e-6 per
                                // axis; an open arc ends the check with an arc error.
                                if (!IsSame3DPoint(crtPoint, centerPoint, 0.000001))
                                {
                                    bRet = false;
                                    errorType = e_InvalidSketchErrorType.e_InvalidEntity;
                                    strErrorMsg = RTCSResource.LoadResource("RTCW_InValidSketch_ArcError");
                                    return bRet;
                                }
                                c1[3 * i] = dAdditonInfoArr[16 * i + 6];
                                c1[3 * i + 1] = dAdditonInfoArr[16 * i + 7];
                                c1[3 * i + 2] = dAdditonInfoArr[16 * i + 8];
                                c2[3 * i] = dAdditonInfoArr[16 * i + 12];
                                c2[3 * i + 1] = dAdditonInfoArr[16 * i + 13];
                                c2[3 * i + 2] = dAdditonInfoArr[16 * i + 14];
                            }
                            double[] arc1Center = new double[3] { c2[0], c2[1], c2[2] };
                            double[] arc2Center = new double[3] { c2[3], c2[4], c2[5]};

                            // Both circle centres must agree within 1e-6 per axis; otherwise the
                            // sketch is reported as not concentric.
                            if (!IsSame3DPoint(arc1Center, arc2Center, 0.000001))
                            {
                                bRet = false;
                                errorType = e_InvalidSketchErrorType.e_InvalidCircleConcentric;
                                strErrorMsg = RTCSResource.LoadResource("RTCW_InValidPipeSketch_ConcentricError");
                            }
                            else
                            {
                                Feature pFeat = (Feature)swSketch;
                                if (pFeat != null)
                                {
                                    double dInnerDia = -1;
                                    double dOuterDia = -1;
                                    object objDim = pFeat.Parameter(RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter"));
                                    if (objDim != null)
                                    {
                                        Dimension dInnerDiameter = (Dimension)objDim;
                                        if (dInnerDiameter != null)
                                        {
                                            dInnerDia = dInnerDiameter.Value;
                                        }
                                    }
                                    objDim = pFeat.Parameter(RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter"));
                                    if (objDim != null)
                                    {
                                        Dimension dOuterDiameter = (Dimension)objDim;
                                        if (dOuterDiameter != null)
                                        {
                                            dOuterDia = dOuterDiameter.Value;
                                        }
                                    }

                                    // Dimensions are found by their resource names, and a missing
                                    // one stays -1 and skips this test. The outer diameter must be
                                    // strictly larger: inner 0.010 and outer 0.012 pass, equal
                                    // values fail.
                                    if ((dInnerDia != -1) && (dOuterDia != -1) && !IsLargerThan(dOuterDia, dInnerDia))
                                    {
                                        bRet = false;
                                        errorType = e_InvalidSketchErrorType.e_InvalidCircleDiameter;
                                        strErrorMsg = RTCSResource.LoadResource("RTCW_InValidSketch_DiameterError");
                                    }
                                }
                            }
                        }
                    }
                }
                else if (strSketchName == RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch"))
                {
                    // A filter sketch may hold at most one circle. With more, the error is set,
                    // but the arc loop below still runs and can replace the error type with
                    // e_InvalidEntity.
                    if (nArcCount > 1)
                    {
                        bRet = false;
                        errorType = e_InvalidSketchErrorType.e_InvalidMoreCircle;
                        strErrorMsg = RTCSResource.LoadResource("RTCW_InValidFilterSketch_MoreCircle");
                    }

                    if (nArcCount > 0)
                    {
                        double[] dAdditonInfoArr = new double[16 * nArcCount];
                        object objsArcs = swSketch.GetArcs2();
                        if (objsArcs != null)
                        {
                            dAdditonInfoArr = objsArcs as double[];

                            double[] crtPoint = new double[3];
                            double[] centerPoint = new double[3];
                            for (int i = 0; i < nArcCount; i++)
                            {
                                // Step 1.05.01: validate all the arcs circles' radius. make sure the arc be full circle.
                                crtPoint = new double[3] { dAdditonInfoArr[16 * i + 6], dAdditonInfoArr[16 * i + 7], dAdditonInfoArr[16 * i + 8] };
                                centerPoint = new double[3] { dAdditonInfoArr[16 * i + 9], dAdditonInfoArr[16 * i + 10], dAdditonInfoArr[16 * i + 11] };
                                if (!IsSame3DPoint(crtPoint, centerPoint, 0.000001))
                                {
                                    bRet = false;
                                    errorType = e_InvalidSketchErrorType.e_InvalidEntity;
                                    strErrorMsg = RTCSResource.LoadResource("RTCW_InValidSketch_ArcError");
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other sketch name in a pipe component is rejected as the wrong sketch
                    // type, with no message text.
                    bRet = false;
                    errorType = e_InvalidSketchErrorType.e_InvalidSketchType;
                }
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }
        #endregion
        #endregion

        #region Base Tools
        #region Unit Convert
        /// <summary>
        /// Null returns null and blank returns the trimmed empty string. Non-database input is
        /// parsed with en-US and AllowDecimalPoint only, so a sign, spaces or thousands separators
        /// fail and give 0. The value goes through meters to the target and is formatted with five
        /// decimals in the current culture. For example, "1" inch to millimetres gives "25.40000".
        /// </summary>
        public static string ConvertTo(string strSrcValue, e_UnitType eSrcType, e_UnitType eDesType, bool isValueFromDb = false)
        {
            if (strSrcValue == null || strSrcValue.Trim().Equals(""))
            {
                return strSrcValue == null ? null : strSrcValue.Trim();
            }

            double dRet = 0;
            try
            {
                if (isValueFromDb)
                {
                    dRet = System.Convert.ToDouble(strSrcValue);
                }
                else
                {
                    var ok = double.TryParse(strSrcValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out dRet);
                    if (!ok)
                    {
                        dRet = 0;
                    }
                }
            }
            catch
            {
                // Reached only when the database branch's current-culture conversion throws. The
                // text is converted to the current language's decimal form and parsed again, with
                // an empty result treated as 0.
                FileApiUtility.convertDecimalValueToCurrentLanguageDecimalValue(strSrcValue, out strSrcValue);
                strSrcValue = strSrcValue.Trim();

                if (strSrcValue == "")
                {
                    strSrcValue = "0";
                }

                dRet = System.Convert.ToDouble(strSrcValue);
            }

            double dTemp = ConvertToMeter(dRet, eSrcType);

            switch (eDesType)
            {
                case e_UnitType.e_Centimeter:
                    dTemp = dTemp * 100.0;
                    break;
                case e_UnitType.e_Inch:
                    dTemp = dTemp / 0.0254;
                    break;
                case e_UnitType.e_Millimeter:
                    dTemp = dTemp * 1000;
                    break;
                case e_UnitType.e_Meter:
                    // Meters need no scaling, so the meter value is formatted at once; an unlisted
                    // target also falls through to meters.
                    return dTemp.ToString("f5");
                default:
                    break;
            }

            return dTemp.ToString("f5");
        }

        /// <summary>
        /// Numeric version of the conversion above without formatting. An unlisted target unit
        /// returns the value in meters; for example, 2 cm to inch gives 0.02 / 0.0254 ≈ 0.7874.
        /// </summary>
        public static double ConvertTo(double dSrcValue, e_UnitType eSrcType, e_UnitType eDesType)
        {
            double dTemp = ConvertToMeter(dSrcValue, eSrcType);

            switch (eDesType)
            {
                case e_UnitType.e_Centimeter:
                    dTemp = dTemp * 100.0;
                    break;
                case e_UnitType.e_Inch:
                    dTemp = dTemp / 0.0254;
                    break;
                case e_UnitType.e_Millimeter:
                    dTemp = dTemp * 1000;
                    break;
                default:
                    break;
            }

            return dTemp;
        }

        /// <summary>
        /// Scales centimetres, inches and millimetres to meters. Meters and any other unit are
        /// returned unchanged; for example, 250 mm gives 0.25.
        /// </summary>
        public static double ConvertToMeter(double dSrcValue, e_UnitType eSrcType)
        {
            double dTemp = dSrcValue;

            switch (eSrcType)
            {
                case e_UnitType.e_Centimeter:
                    dTemp = dSrcValue * 0.01;
                    break;
                case e_UnitType.e_Inch:
                    dTemp = dSrcValue * 0.0254;
                    break;
                case e_UnitType.e_Millimeter:
                    dTemp = dSrcValue * 0.001;
                    break;
                default:
                    break;
            }

            return dTemp;
        }

        /// <summary>
        /// Volume conversion by cubing each length factor; for example, 1 cubic inch gives 0.0254³
        /// = 1.6387064e-5 cubic meters. Other units are unchanged.
        /// </summary>
        public static double ConvertToCubicMeter(double dSrcValue, e_UnitType eSrcType)
        {
            double dTemp = dSrcValue;

            switch (eSrcType)
            {
                case e_UnitType.e_Centimeter:
                    dTemp = dSrcValue * 0.01 * 0.01 * 0.01;
                    break;
                case e_UnitType.e_Inch:
                    dTemp = dSrcValue * 0.0254 * 0.0254 * 0.0254;
                    break;
                case e_UnitType.e_Millimeter:
                    dTemp = dSrcValue * 0.001 * 0.001 * 0.001;
                    break;
                default:
                    break;
            }

            return dTemp;
        }

        /// <summary>
        /// Mass to grams: mg × 0.001, kg × 1000, lb × 453.592; for example, 2 lb gives 907.184 g.
        /// Grams and unlisted units are unchanged.
        /// </summary>
        public static double ConvertToGram(double dSrcValue, e_UnitTypeMass eSrcType)
        {
            double dTemp = dSrcValue;

            switch (eSrcType)
            {
                case e_UnitTypeMass.e_Miligram:
                    dTemp = dSrcValue * 0.001;
                    break;
                case e_UnitTypeMass.e_Kilogram:
                    dTemp = dSrcValue * 1000;
                    break;
                case e_UnitTypeMass.e_Pounds:
                    dTemp = dSrcValue * 453.592;
                    break;
                default:
                    break;
            }


            return dTemp;
        }

        public static double ConvertToDouble(string strValue, bool isValueFromDb = false)
        {
            double dRet = 0;
            if (isValueFromDb)
            {
                dRet = System.Convert.ToDouble(strValue);
            }
            else
            {
                var ok = double.TryParse(strValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out dRet);
                if (!ok)
                {
                    dRet = 0;
                }
            }
            
            return dRet;
        }
        #endregion

        #region DataBase
        /// <summary>
        /// CheckDataBaseFile
        /// </summary>
        /// <returns></returns>
        public static int CheckDataBaseFile()
        {
            AdminToolUtility.CheckComponentTypeTableExist();

            return 0;
        }
        #endregion

        #region SolidWorks Component apis
        /// <summary>
        /// SetRouteComponentTypeSetThrRLM
        /// </summary>
        /// <param name="bThrRLM"></param>default true
        /// <param name="pModelDoc"></param>Model Doc
        /// <returns></returns>
        public static int SetRouteComponentTypeSetThrRLM(bool bThrRLM, ModelDoc2 pModelDoc)
        {
            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(pModelDoc);

            if (pRoutingCompManager != null)
            {
                pRoutingCompManager.SetRouteComponentTypeSetThrRLM(bThrRLM);
            }

            return 0;
        }

        /// <summary>
        /// GetComponentType
        /// </summary>
        /// <returns></returns>
        public static int GetComponentType()
        {
            int nRet = -1;

            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
            if (pRoutingCompManager != null)
            {
                nRet = pRoutingCompManager.GetComponentType();
            }

            return nRet;
        }

        /// <summary>
        /// GetComponentSubType
        /// </summary>
        /// <returns></returns>
        public static int GetComponentSubType()
        {
            int nRet = -1;

            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
            if (pRoutingCompManager != null)
            {
                nRet = pRoutingCompManager.GetRouteComponentSubType();
            }

            return nRet;
        }

        /// <summary>
        /// SetComponentType
        /// </summary>
        /// <param name="nCompType"></param>
        /// <returns></returns>
        public static int SetComponentType(int nCompType)
        {
            if (nCompType > 0)
            {
                RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
                if (pRoutingCompManager != null)
                {
                    pRoutingCompManager.SetComponentType(nCompType);
                }
            }

            return 0;
        }

        /// <summary>
        /// SetComponentSubType
        /// </summary>
        /// <param name="nCompSubType"></param>
        /// <returns></returns>
        public static int SetComponentSubType(int nCompSubType)
        {
            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
            if (pRoutingCompManager != null && nCompSubType > 0)
            {
                pRoutingCompManager.SetRouteComponentSubType(nCompSubType);
            }

            return 0;
        }
        /// <summary>
        /// GetRouteType
        /// </summary>
        /// <returns></returns>
        public static int GetRouteType()
        {
            int nRet = -1;

            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
            if (pRoutingCompManager != null)
            {
                nRet = pRoutingCompManager.GetComponentRouteTypeFromCustomProperty();
            }

            return nRet;
        }

        /// <summary>
        /// SetRouteType
        /// </summary>
        /// <param name="nRouteType"></param>
        /// <returns></returns>
        public static int SetRouteType(int nRouteType)
        {
            if (nRouteType != -1)
            {
                RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
                if (pRoutingCompManager != null)
                {
                    pRoutingCompManager.SetComponentRouteTypeToCustomProperty(nRouteType);
                }
            }

            return 0;
        }

        /// <summary>
        /// GetRouteTypeStringNameFromXml
        /// </summary>
        /// <param name="iRouteType"></param>
        /// <returns></returns>
        public static string GetRouteTypeStringNameFromXml(int iRouteType)
        {
            string strName = null;

            string strXmlPath = ComponentWizardProxy.GetWizardXmlRouteTypesPath();
            foreach (XmlNode curNode in ComponentWizardProxy.GetComponentWizardXmlDoc().SelectNodes(strXmlPath))
            {
                if (curNode.Attributes.GetNamedItem("value").Value.Equals(iRouteType.ToString()))
                {
                    strName = curNode.Attributes.GetNamedItem("Name").Value;
                    break;
                }
            }

            return strName;
        }

        /// <summary>
        /// GetRouteTypeEnumValueFromXml
        /// </summary>
        /// <param name="strRouteType"></param>
        /// <returns></returns>
        public static int GetRouteTypeEnumValueFromXml(string strRouteType)
        {
            int iRes = -1;
            string strXmlPath = ComponentWizardProxy.GetWizardXmlRoutePath(strRouteType);
            XmlNode pNode = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(strXmlPath);
            if (pNode != null)
            {
                string strUserDefinedRouteTypes = pNode.Attributes.GetNamedItem("value").Value;
                try
                {
                    iRes = System.Convert.ToInt32(strUserDefinedRouteTypes);
                }
                catch { }
            }

            return iRes;
        }

        /// <summary>
        /// GetStringTypeAndSubTypeFitDesp
        /// </summary>
        /// <param name="iCompType"></param>
        /// <param name="iCompSubType"></param>
        /// <param name="strCompFitDesp"></param>
        /// <param name="strCompSubFitDescp"></param>
        /// <returns></returns>
        public static int GetStringTypeAndSubTypeFitDesp(int iCompType, int iCompSubType, out string strCompFitDesp, out string strCompSubFitDescp)
        {
            AdminToolUtility.GetStringCompTypeAndSubTypeFitDesp(iCompType, iCompSubType, out strCompFitDesp, out  strCompSubFitDescp);

            if (strCompFitDesp.Equals(""))
            {
                strCompFitDesp = null;
            }

            if (strCompSubFitDescp.Equals(""))
            {
                strCompSubFitDescp = null;
            }

            return 0;
        }

        /// <summary>
        /// GetEnumTypeAndSubTypeFromFitDesp
        /// </summary>
        /// <param name="strTypeFitDesp"></param>
        /// <param name="strSubTypeFitDesp"></param>
        /// <param name="iType"></param>
        /// <param name="iSubType"></param>
        /// <returns></returns>
        public static int GetEnumTypeAndSubTypeFromFitDesp(string strTypeFitDesp, string strSubTypeFitDesp, out int iType, out int iSubType)
        {
            AdminToolUtility.GetEnumTypeAndSubTypeFromFitDesp(strTypeFitDesp, strSubTypeFitDesp, out iType, out iSubType);

            return 0;
        }

        /// <summary>
        /// GetComponentTypeDataTable
        /// </summary>
        /// <returns></returns>
        public static DataTable GetComponentTypeDataTable()
        {
            return AdminToolUtility.GetComponentTypeDataTable();
        }

        /// <summary>
        /// GetComponentSubTypeDataTable
        /// </summary>
        /// <returns></returns>
        public static DataTable GetComponentSubTypeDataTable()
        {
            return AdminToolUtility.GetComponentSubTypeDataTable();
        }

        /// <summary>
        /// GetUserAddedCompSubType
        /// </summary>
        /// <returns></returns>
        public static DataTable GetUserAddedCompSubType()
        {
            return AdminToolUtility.GetUserAddedCompSubType();
        }
        /// <summary>
        /// GetUserDefinedRouteTypeName
        /// </summary>
        /// <returns></returns>
        public static string GetUserDefinedRouteTypeName()
        {
            string userDefinedRouteTypeName = string.Empty;
            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
            if (pRoutingCompManager != null)
            {
                userDefinedRouteTypeName = pRoutingCompManager.GetComponentUserDefinedRouteTypeName();
            }

            return userDefinedRouteTypeName;
        }

        /// <summary>
        /// SetUserDefinedRouteTypeName
        /// </summary>
        /// <param name="userDefinedRouteTypeName"></param>
        /// <returns></returns>
        public static int SetUserDefinedRouteTypeName(string userDefinedRouteTypeName)
        {
            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
            if (pRoutingCompManager != null)
            {
                pRoutingCompManager.SetComponentUserDefinedRouteTypeName(userDefinedRouteTypeName);
            }

            return 0;
        }

        /// <summary>
        /// GetCrossSectionType
        /// </summary>
        /// <returns></returns>
        public static string GetCrossSectionType()
        {
            string retValue = "Rectangular";
            long iRtngCompCSType = 1000;

            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
            if (pRoutingCompManager != null)
            {
                iRtngCompCSType = pRoutingCompManager.GetComponentCrossSectionType();
                if (1000 == iRtngCompCSType)
                {
                    retValue = "Rectangular";
                }
                else if (1010 == iRtngCompCSType)
                {
                    retValue = "Circular";
                }
            }

            return retValue;
        }

        /// <summary>
        /// SetCrossSectionType
        /// </summary>
        /// <param name="crossSectionType"></param>
        /// <returns></returns>
        public static int SetCrossSectionType(string crossSectionType)
        {
            int iRtngCompCSType = 1000;
            RoutingComponentManager pRoutingCompManager = GetRoutingCompManager(null);
            if (pRoutingCompManager != null)
            {
                if (string.Compare(crossSectionType, "Rectangular", true) == 0)
                {
                    iRtngCompCSType = 1000;
                }
                else if (string.Compare(crossSectionType, "Circular", true) == 0)
                {
                    iRtngCompCSType = 1010;
                }
                pRoutingCompManager.SetComponentCrossSectionType(iRtngCompCSType);
            }

            return 0;
        }
        /// <summary>
        /// lauch sw help file
        /// </summary>
        /// <returns></returns>
        public static bool LaunchSldHelpFile()
        {
            return RunSWCommand((int)swCommands_e.swCommands_Help);
        }
        #endregion

        #region RTCW UI Process
        /// <summary>
        /// Get the string to show without "&"
        /// </summary>
        /// <param name="contentName"></param>
        /// <returns></returns>
        public static string GetDispContent(string contentName)
        {
            int pos = -1;
            pos = contentName.IndexOf("&");
            if (pos != -1)
            {
                contentName = contentName.Remove(pos, 1);
            }

            return contentName;
        }

        /// <summary>
        /// Get the string to show with "_" where "&" exist
        /// </summary>
        /// <param name="strResource"></param>
        /// <returns></returns>
        public static System.Windows.Controls.TextBlock GetTextBlockString(string strResource, bool bUnderLine)
        {
            System.Windows.Controls.TextBlock strContentText = new System.Windows.Controls.TextBlock();
            string strContentRes = RTCSResource.LoadResource(strResource);
            int pos = -1;

            if (bUnderLine)
            {
                pos = strContentRes.IndexOf("&");
                if (0 == pos) //The "&" is inset before the first character
                {
                    string ul = strContentRes.Substring(pos + 1, 1);
                    strContentText.Inlines.Add(new System.Windows.Documents.Underline(new System.Windows.Documents.Run(ul)));
                    strContentText.Inlines.Add(strContentRes.Substring(pos + 2));
                }
                else if (pos > 0) //The "&" is inset between characters
                {
                    strContentText.Inlines.Add(strContentRes.Substring(0, pos));
                    string ul = strContentRes.Substring(pos + 1, 1);
                    strContentText.Inlines.Add(new System.Windows.Documents.Underline(new System.Windows.Documents.Run(ul)));
                    strContentText.Inlines.Add(strContentRes.Substring(pos + 2));
                }
                else if (pos < 0) //Then "&" doesn't exist
                {
                    strContentText.Inlines.Add(strContentRes);
                }
            }
            else
            {
                pos = strContentRes.IndexOf("&");
                if (pos != -1)
                {
                    strContentRes = strContentRes.Remove(pos, 1);
                }
                strContentText.Inlines.Add(strContentRes);
            }

            return strContentText;
        }
        #endregion

        #region license
        /// <summary>
        /// Entitlement ids passed to SWLicensing.Query: this one by IsRoutingOn, the next by
        /// IsSWElectricalsOn.
        /// </summary>
        private const int RoutingLicenseEntitlement = 11;
        private const int ElectricalLicenseEntitlement = 64;
        /// <summary>
        /// Session-state value from Get3DExperienceState that IsSWConnectedInOfflineMode treats as
        /// offline.
        /// </summary>
        private const int SessionStatusOfflineMode = 2;

        /// <summary>
        /// The first answer is cached for the life of the process, so later license changes are not
        /// seen. Filling the cache also makes GetSWApplicationType return its cached type from then
        /// on.
        /// </summary>
        public static bool IsRoutingOn()
        {
            if (iRoutingLicensed == -1)
            {
                iRoutingLicensed = 0;
                if (HasLicense(RoutingLicenseEntitlement))
                {
                    iRoutingLicensed = 1;
                }
            }

            return (iRoutingLicensed == 1);
        }

        /// <summary>
        /// True for UES and Connected application types. With checkOnline, a session in offline
        /// state turns the result false.
        /// </summary>
        public static bool IsSWConnectedOrUES(bool checkOnline=false)
        {
            bool isUesOrConnected = false;

            // method1: check the application type.
            swApplicationType_e swAppType = GetSWApplicationType();
            if (swAppType == swApplicationType_e.swApplicationUES)
            {
                isUesOrConnected = true;
            }
            else if (swAppType == swApplicationType_e.swApplicationConnected)
            {
                isUesOrConnected = true;
            }

            if (isUesOrConnected && checkOnline)
            {
                if (IsSWConnectedInOfflineMode()) //the sw is in offline mode
                    isUesOrConnected = false;
            }

            return isUesOrConnected;
        }

        /// <summary>
        /// Despite the variable name, the result means offline: true only when the session state
        /// equals SessionStatusOfflineMode. Exceptions and a missing application give false.
        /// </summary>
        public static bool IsSWConnectedInOfflineMode()
        {
            bool isConnected = false;
            try
            {
                SldWorks pSld = GetSldWorks();
                if (pSld != null)
                {
                    if (pSld.Get3DExperienceState() == SessionStatusOfflineMode) // connected offline mode
                    {
                        isConnected = true;
                    }
                }
            }
            catch (System.Exception) { }

            return isConnected;
        }

        /// <summary>
        /// Same one-time caching as IsRoutingOn, using the electrical entitlement id and
        /// iElectricalLicensed.
        /// </summary>
        public static bool IsSWElectricalsOn()
        {
            if (iElectricalLicensed == -1)
            {
                iElectricalLicensed = 0;
                if (HasLicense(ElectricalLicenseEntitlement))
                {
                    iElectricalLicensed = 1;
                }
            }

            return (iElectricalLicensed == 1);
        }

        /// <summary>
        /// True when GetAddInObject returns an object for the electrical add-in's class id; no
        /// application or an exception gives false.
        /// </summary>
        public static bool HasElectricalLicense()
        {
            bool bRet = false;

            try
            {
                SldWorks pSld = GetSWAppObject();
                if (pSld != null)
                {
                    string strAddinObjectId = GetElectricalAddinClassId();
                    object addinInterface = pSld.GetAddInObject(strAddinObjectId);
                    if (addinInterface != null)
                    {
                        bRet = true;
                    }
                }
            }
            catch (System.Exception) { }

            return bRet;
        }

        /// <summary>
        /// Returns the fixed ProgID string that HasElectricalAddinLoaded-style lookups pass to
        /// GetAddInObject.
        /// </summary>
        public static string GetElectricalAddinClassId()
        {
            string strAddinObjectId = "EwSwCabinetLayoutAddin.SwInterface.2026";

            return strAddinObjectId;
        }

        /// <summary>
        /// Creates the license manager lazily from the application base directory. GetDirectoryName
        /// on a base path ending in a separator returns that folder itself, e.g. "app\bin\" gives
        /// "app\bin". A failed Initialize resets the manager so a later call retries. Exceptions
        /// give false.
        /// </summary>
        public static bool HasLicense(int nId)
        {
            bool bRet = false;

            try
            {
                if (iLicenseManager == null)
                {
                    iLicenseManager = new SWLicensing.SWLicensing(System.IO.Path.GetDirectoryName(System.AppDomain.CurrentDomain.BaseDirectory));
                    int i1 = 0;
                    if (!iLicenseManager.Initialize(1, ref i1))
                    {
                        iLicenseManager = null;
                    }
                }
                if (iLicenseManager != null)
                {
                    int i2 = 0;
                    bRet = iLicenseManager.Query(nId, ref i2);
                }
            }
            catch (System.Exception) { }

            return bRet;
        }

        /// <summary>
        /// Shares the lazily created license manager with HasLicense; whichever runs first creates
        /// it. The result is the manager's Is3DX answer, false on failure.
        /// </summary>
        public static bool Has3DXLicense()
        {
            bool bRet = false;

            try
            {
                if (iLicenseManager == null)
                {
                    iLicenseManager = new SWLicensing.SWLicensing(System.IO.Path.GetDirectoryName(System.AppDomain.CurrentDomain.BaseDirectory));
                    int i1 = 0;
                    if (!iLicenseManager.Initialize(1, ref i1))
                    {
                        iLicenseManager = null;
                    }
                }
                if (iLicenseManager != null)
                {
                    bRet = iLicenseManager.Is3DX();
                }
            }
            catch (System.Exception) { }

            return bRet;
        }
#endregion

        #region sw progress bar
        /// <summary>
        /// Starts the application's progress bar with a range of 0 to 100 and an empty title, and
        /// keeps it in pSWprogressBar. Nothing starts without an application.
        /// </summary>
        public static void StartProgressBar(string Title)
        {
            if (GetSWAppObject() != null)
            {
                GetSWAppObject().GetUserProgressBar( out pSWprogressBar);

                Title = string.Empty;

                pSWprogressBar.Start(0, 100, Title);
            }
        }

        /// <summary>
        /// Does nothing until a bar has been started; the value is a position in the 0–100 range.
        /// </summary>
        public static void UpdateProgressBar(int percentage)
        {
            if (pSWprogressBar != null)
            {
                pSWprogressBar.UpdateProgress(percentage);
            }
        }

        /// <summary>
        /// Ends the bar but leaves the field set, so later Update or End calls still go to the
        /// ended bar.
        /// </summary>
        public static void EndProgressBar()
        {
            if (pSWprogressBar != null)
            {
                pSWprogressBar.End();
            }
        }

        /// <summary>
        /// Progress bar shared by the three methods above; it is set only by StartProgressBar.
        /// </summary>
        static UserProgressBar pSWprogressBar = null;
        #endregion

        #region Components patch and upload to plm

       /// <summary>
       /// Reads the running command's state. If a property manager page is visible, an information
       /// box is shown and true is returned. Any exception, such as having no application, gives
       /// false.
       /// </summary>
       public static bool IsAnotherCommandsPMActive()
        {
            int commandId = -1;
            string state = string.Empty;
            bool isPmpVisible = false;

            try
            {
                SldWorks swApp = GetSldWorks();
                swApp.GetRunningCommandInfo(out commandId, out state, out isPmpVisible);

                if (isPmpVisible)
                {
                    var strMsg = RTCSResource.RTCW_Another_Command_Running_Msg;
                    var title = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    System.Windows.MessageBox.Show(strMsg, title, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch{}

            return isPmpVisible;
        }

       /// <summary>
       /// Loads the library XML with external resolution disabled and clears read-only so it can be
       /// saved. The first component whose SWDocName matches fileName (case-insensitive) gets its
       /// SWDocID set or added, and the file is saved. Returns true whenever the file exists, even
       /// if no component matched; then nothing is saved.
       /// </summary>
       public static bool AddPLMIDToComponentLibrary(string componentXML, string fileName, string plmID)
        {
            if (!File.Exists(componentXML))
            {
                return false;
            }

            XmlDocument xmlLibDoc = new XmlDocument();
            xmlLibDoc.XmlResolver = null;
            if (File.Exists(componentXML))
            {
                File.SetAttributes(componentXML, FileAttributes.Normal);
                xmlLibDoc.Load(componentXML);
            }

            XmlNodeList componentNodes = xmlLibDoc.GetElementsByTagName("component");
            for (int i = 0; i < componentNodes.Count; ++i)
            {
                XmlNode componentNode = componentNodes[i];
                XmlNodeList childNodes = componentNode.ChildNodes;
                bool isFound = false;
                for (int j = 0; j < childNodes.Count; j++)
                {
                    XmlNode childNode = childNodes[j];
                    if (string.Compare(childNode.Name, "SWDocName", true) == 0)
                    {
                        // Only the first SWDocName child of a component is compared; a mismatch
                        // moves on to the next component.
                        if (string.Compare(childNode.Attributes[0].Value, fileName, true) != 0)
                        {
                            break;
                        }
                        isFound = true;
                        break;
                    }
                }
                if (isFound)
                {
                    bool isPLMIDFound = false;
                    for (int j = 0; j < childNodes.Count; j++)
                    {
                        XmlNode childNode = childNodes[j];
                        if (string.Compare(childNode.Name, "SWDocID", true) == 0)
                        {
                            isPLMIDFound = true;
                            // An existing SWDocID has its first attribute overwritten, whatever
                            // that attribute is named.
                            childNode.Attributes[0].Value = plmID;
                            break;
                        }
                    }

                    if (!isPLMIDFound)
                    {
                        // add the plm id into libary.
                        string strSWDocNamespace = componentNode.NamespaceURI;
                        // A new SWDocID uses the component's namespace so it belongs with its
                        // siblings, and carries the id in a "value" attribute.
                        XmlElement plmIdElement = xmlLibDoc.CreateElement("SWDocID", strSWDocNamespace);
                        plmIdElement.SetAttribute("value", plmID);
                        componentNode.AppendChild(plmIdElement);
                    }

                    // save the changes to file
                    xmlLibDoc.Save(componentXML);
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the file list into an object array and issues the patch-upload library command.
        /// Returns 1 when the command was issued, whatever it did, and -1 with no application or on
        /// an exception. The list is passed by ref but not changed.
        /// </summary>
        public static int SaveUpdatedLibFilesToPlatform(ref List<string> dbFiles)
        {
            int nRes = -1;
            try
            {
                Object[] arrArgList = new object[dbFiles.Count];
                for (int i = 0; i < dbFiles.Count; ++i)
                {
                    arrArgList[i] = dbFiles[i];
                }

                if (m_swApp == null)
                {
                    if (GetSWAppObject() != null)
                    {
                        GetSWAppObject().Command((int)EFileModel.SldPatchUploadComponentLibrary, arrArgList);
                        nRes = 1;
                    }
                }
                else
                {
                    m_swApp.Command((int)EFileModel.SldPatchUploadComponentLibrary, arrArgList); // No-UI command to validate the plmid and upload the files into 3dx
                    nRes = 1;
                }
            }
            catch { }
            return nRes;
        }
        #endregion
        #endregion
    }
}

/*
 * Hooks seven application events of the CAD host to handlers of this partial class, and
 * DetachSwEvents unhooks the same seven. AttachSwEvents must run first, because detaching uses the
 * application object it stored. Both methods return false if any step throws, and any handlers
 * already hooked or not yet removed stay in place.
 */
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;

namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// The application events of the CAD host, hooked to this class's handlers.
    /// </summary>
    public partial class SldWorksEventHandling
    {
        /// <summary>
        /// Kept so that DetachSwEvents removes the handlers from the same application object.
        /// </summary>
        private SldWorks m_SwEventPtr;

        public bool AttachSwEvents()
        {
            try
            {
                m_SwEventPtr = SWApiUtility.GetSWAppObject();
                m_SwEventPtr.ActiveDocChangeNotify += new DSldWorksEvents_ActiveDocChangeNotifyEventHandler(OnDocChange);
                m_SwEventPtr.DocumentLoadNotify2 += new DSldWorksEvents_DocumentLoadNotify2EventHandler(OnDocLoad);
                m_SwEventPtr.FileNewNotify2 += new DSldWorksEvents_FileNewNotify2EventHandler(OnFileNew);
                m_SwEventPtr.ActiveModelDocChangeNotify += new DSldWorksEvents_ActiveModelDocChangeNotifyEventHandler(OnModelChange);
                m_SwEventPtr.FileOpenPostNotify += new DSldWorksEvents_FileOpenPostNotifyEventHandler(FileOpenPostNotify);
                m_SwEventPtr.CommandCloseNotify += new DSldWorksEvents_CommandCloseNotifyEventHandler(CommandCloseNotify);
                m_SwEventPtr.DestroyNotify += new DSldWorksEvents_DestroyNotifyEventHandler(DestroyNotify);
                return true;
            }
            catch
            {
                // A failure part way leaves the earlier handlers attached.
                return false;
            }
        }

        public bool DetachSwEvents()
        {
            try
            {
                // A new delegate for the same handler and target equals the one added, so -=
                // removes it; if Attach never ran, the field is null and the catch returns false.
                m_SwEventPtr.ActiveDocChangeNotify -= new DSldWorksEvents_ActiveDocChangeNotifyEventHandler(OnDocChange);
                m_SwEventPtr.DocumentLoadNotify2 -= new DSldWorksEvents_DocumentLoadNotify2EventHandler(OnDocLoad);
                m_SwEventPtr.FileNewNotify2 -= new DSldWorksEvents_FileNewNotify2EventHandler(OnFileNew);
                m_SwEventPtr.ActiveModelDocChangeNotify -= new DSldWorksEvents_ActiveModelDocChangeNotifyEventHandler(OnModelChange);
                m_SwEventPtr.FileOpenPostNotify -= new DSldWorksEvents_FileOpenPostNotifyEventHandler(FileOpenPostNotify);
                m_SwEventPtr.CommandCloseNotify -= new DSldWorksEvents_CommandCloseNotifyEventHandler(CommandCloseNotify);
                m_SwEventPtr.DestroyNotify -= new DSldWorksEvents_DestroyNotifyEventHandler(DestroyNotify);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

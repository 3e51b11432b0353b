/*
 * Connects the component wizard to the SolidWorks application and keeps a handler on every open
 * part and assembly. ConnectToSW attaches application events and then scans all open documents,
 * storing a DocumentEventHandler per part or assembly in openDocs, keyed by the document object.
 * Later file-open and new-file notifications rescan. When documents close or the active document
 * changes, flags are set so that ShowActiveDocChangeMsg resets the wizard once.
 * CreateSldEventHandleInstance hands out one shared instance.
 */
using System;
using System.Collections.Generic;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard
{
    public partial class SldWorksEventHandling
    {
        /// <summary>
        /// Refreshed from the routing add-in check on each command-close notification.
        /// </summary>
        public static bool isRtAddinLoaded = true;

        /// <summary>
        /// Maps each tracked ModelDoc2 to its DocumentEventHandler; the document handlers remove
        /// their own entries when detaching.
        /// </summary>
        private System.Collections.Hashtable openDocs;

        private StepsModel.ComponentWizardStepModel m_compWizardStepModel;

        private bool m_bIsSldWorksConnect;
        /// <summary>
        /// Set on a document change, or when the last tracked document closes, provided a wizard
        /// model exists; cleared by ShowActiveDocChangeMsg.
        /// </summary>
        private bool m_bNeedShowDocChangeMsg;
        /// <summary>
        /// Nothing in this class resets it to false; it gates the reset so nothing happens before
        /// any document has been open.
        /// </summary>
        private bool m_bHasOpenDocFirstTime;


        private static SldWorksEventHandling s_SldEventHandle = null;

        public SldWorksEventHandling()
        {
            this.openDocs = new System.Collections.Hashtable();
        }

        #region 属性
        #region RO
        public System.Collections.Hashtable OpenDocs
        {
            get { return openDocs; }
        }

        #endregion

        #region RW
        public StepsModel.ComponentWizardStepModel compWizardStepModel
        {
            get { return m_compWizardStepModel; }
            set { m_compWizardStepModel = value; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Create the instance 
        /// </summary>
        public static SldWorksEventHandling CreateSldEventHandleInstance()
        {
            // Creates the instance on the first call and returns that same instance afterwards.
            if (s_SldEventHandle == null)
            {
                s_SldEventHandle = new SldWorksEventHandling();
            }
            return s_SldEventHandle;
        }

        public int SetFirstOpenDocMark()
        {
            SolidWorks.Interop.sldworks.SldWorks swApp = SWApiUtility.GetSWAppObject();
            if (swApp == null)
            {
                return 0;
            }
            if(swApp.IActiveDoc2!=null)
            {
                m_bHasOpenDocFirstTime = true;
            }
            return 0;
        }

        public bool ConnectToSW()
        {
            // Calls after a successful connect do nothing and return true.
            if (!m_bIsSldWorksConnect)
            {
                if (SWApiUtility.GetSWAppObject() == null)
                {
                    return false;
                }
                AttachEventHandlers();
                m_bIsSldWorksConnect = true;
            }
            return true;
        }

        public bool DisConnectToSW()
        {
            if (m_bIsSldWorksConnect)
            {
                // If SolidWorks is no longer valid, returns false and keeps the connected flag set
                // without detaching anything.
                if (!SWApiUtility.IsSldWorksValid())
                    return false;
                DetachEventHandlers();
                m_bIsSldWorksConnect = false;
                SWApiUtility.ReleaseSldWorks();
            }
            return true;
        }


        public int ShowActiveDocChangeMsg()
        {
            // Both flags must be set. The need flag is cleared before the reset, so one document
            // change produces at most one reset; the wizard returns to its first page only when
            // ResetWizardFromActiveDocChanged returns 0.
            if (m_bNeedShowDocChangeMsg&&m_bHasOpenDocFirstTime)
            {
                m_bNeedShowDocChangeMsg = false;
                if (m_compWizardStepModel != null && m_compWizardStepModel.ResetWizardFromActiveDocChanged() == 0)
                {
                    m_compWizardStepModel.ShowFirstPage();
                    m_compWizardStepModel.AdjustPageFromDocChange();
                }               
            }
            return 0;
        }

        /// <summary>
        /// Attach the event handlers
        /// </summary>
        public bool AttachEventHandlers()
        {
            AttachSwEvents();
            AttachEventsToAllDocuments();

            return true;
        }

        public void AttachEventsToAllDocuments()
        {
            // Walks the document chain with GetFirstDocument and GetNext, skipping documents
            // already tracked, so rescanning adds only new ones. Requires the application object
            // to be available.
            SolidWorks.Interop.sldworks.ModelDoc2 modDoc = (SolidWorks.Interop.sldworks.ModelDoc2)SWApiUtility.GetSWAppObject().GetFirstDocument();
            while (modDoc != null)
            {
                if (!openDocs.Contains(modDoc))
                {
                    AttachModelDocEventHandler(modDoc);
                }
                modDoc = (SolidWorks.Interop.sldworks.ModelDoc2)modDoc.GetNext();
            }
        }

        public bool AttachModelDocEventHandler(SolidWorks.Interop.sldworks.ModelDoc2 modDoc)
        {
            if (modDoc is null) return false;
            // Registering any document while another is already tracked counts as a document
            // having been open.
            if (!m_bHasOpenDocFirstTime && openDocs.Count != 0)
            {
                m_bHasOpenDocFirstTime = true;
            }
            DocumentEventHandler eventHandle = null;
            if (!openDocs.Contains(modDoc))
            {
                switch (modDoc.GetType())
                {
                    case ((int)SolidWorks.Interop.swconst.swDocumentTypes_e.swDocPART):
                        eventHandle = new PartEventHandler(modDoc, this);
                        break;
                    case ((int)SolidWorks.Interop.swconst.swDocumentTypes_e.swDocASSEMBLY):
                        eventHandle = new AssemblyEventHandler(modDoc, this);
                        break;
                    default:
                        // Drawings and any other types get no handler and are not added to
                        // openDocs.
                        return false; //不开始监测Draw文件
                }
                eventHandle.AttachEventHandlers();
                openDocs.Add(modDoc, eventHandle);
            }
            return true;
        }

        public bool DetachModelEventHandler(SolidWorks.Interop.sldworks.ModelDoc2 modDoc)
        {
            DocumentEventHandler docHandler = (DocumentEventHandler)openDocs[modDoc];
            openDocs.Remove(modDoc);
            modDoc = null;
            m_bHasOpenDocFirstTime = true;//因为在模型存储isogen的时候会关闭窗口
            // When the last document goes, the attribute table is marked uninitialised so it is
            // rebuilt for the next model.
            if (this.OpenDocs.Count == 0)
            {
                if (m_compWizardStepModel != null)
                {
                    m_bNeedShowDocChangeMsg = true;
                }
                ComponentAttributesTable.GetComponentAttributeTable().IsInit = false;
            }
            return true;
        }

        public bool DetachEventHandlers()
        {
            DetachSwEvents();
            // Keys are copied first because each handler's DetachEventHandlers removes its own
            // entry from openDocs, and changing a Hashtable while enumerating it throws
            // InvalidOperationException.
            object[] docs = new object[openDocs.Count];
            openDocs.Keys.CopyTo(docs, 0);
            foreach (SolidWorks.Interop.sldworks.ModelDoc2 modDoc in docs)
            {
                DocumentEventHandler docHandler = (DocumentEventHandler) openDocs[modDoc];
                docHandler.DetachEventHandlers();
            }
            return true;
        }


        public int CommandCloseNotify(int Command, int reason)
        {
            isRtAddinLoaded = SWApiUtility.IsRoutingAddinLoaded_New();
            if (m_compWizardStepModel != null && m_compWizardStepModel.CurrentPage != null)
            {
                m_compWizardStepModel.CurrentPage.CommandCloseNotify(Command, reason);
            }
            return 0;
        }

        public int DestroyNotify()
        {
            // Disconnects first, then returns the wizard to its first page.
            DisConnectToSW();
            if (m_compWizardStepModel != null)
            {
                m_compWizardStepModel.ShowFirstPage();
            }
            return 0;
        }

        public int OnDocChange()
        {
            // Marks the attribute table uninitialised so it is rebuilt for the newly active
            // document.
            ComponentAttributesTable.GetComponentAttributeTable().IsInit = false;
            if (m_compWizardStepModel != null)
            {
                m_bNeedShowDocChangeMsg = true;
            }
            return 0;
        }

        public int OnDocLoad(string docTitle, string docPath)
        {
            return 0;
        }


        private int FileOpenPostNotify(string FileName)
        {
            // Rescans all documents so a newly opened file gets its handler.
            AttachEventsToAllDocuments();
            return 0;

        }

        public int OnFileNew(object newDoc, int docType, string templateName)
        {
            AttachEventsToAllDocuments();
            return 0;
        }

        public int OnModelChange()
        {
            return 0;
        }

    }
}

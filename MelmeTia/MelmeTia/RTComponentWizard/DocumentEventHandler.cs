/*
 * Routes SolidWorks part and assembly document events to whichever page the component wizard is
 * showing. SldWorksEventHandling creates one handler per open part or assembly, choosing
 * PartEventHandler or AssemblyEventHandler by document type, and calls AttachEventHandlers. Each
 * handler keeps the document and the owning SldWorksEventHandling, forwards most events to
 * compWizardStepModel.CurrentPage on that owner, and returns 0 from every callback. When the
 * document is destroyed, the handler unsubscribes itself and removes its document from the owner's
 * open-document table, so attach and detach happen in pairs per document.
 */
namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// Base class whose attach and detach do nothing and report success; the two subclasses replace
    /// both to wire the document's own event interface.
    /// </summary>
    public class DocumentEventHandler
    {
        /// <summary>
        /// The document whose events are handled; it is also the key under which the owner stores
        /// this handler.
        /// </summary>
        protected SolidWorks.Interop.sldworks.ModelDoc2 m_ModelDoc2;
        /// <summary>
        /// Owner that holds the wizard model events are forwarded to and the table of tracked
        /// documents.
        /// </summary>
        protected SldWorksEventHandling m_sldEvent;

        public DocumentEventHandler(
            SolidWorks.Interop.sldworks.ModelDoc2 modDoc,
            SldWorksEventHandling sldevent)
        {
            m_ModelDoc2 = modDoc;
            m_sldEvent = sldevent;
        }

        public virtual bool AttachEventHandlers()
        {
            return true;
        }

        public virtual bool DetachEventHandlers()
        {
            return true;
        }
    }


    public class PartEventHandler : DocumentEventHandler
    {
        /// <summary>
        /// Typed view of the same document, needed because the part events are declared on PartDoc
        /// rather than on ModelDoc2.
        /// </summary>
        SolidWorks.Interop.sldworks.PartDoc m_pDoc;
        public PartEventHandler(SolidWorks.Interop.sldworks.ModelDoc2 modDoc, SldWorksEventHandling addin)
            : base(modDoc, addin)
        {
            // The cast throws InvalidCastException if the document is not a part; the owner
            // constructs this class only for part documents.
            m_pDoc = (SolidWorks.Interop.sldworks.PartDoc)m_ModelDoc2;
        }

        public override bool AttachEventHandlers()
        {
            // Nine events are subscribed here, and each one has a matching removal in
            // DetachEventHandlers so no callback keeps firing after detach.
            m_pDoc.AddItemNotify += new SolidWorks.Interop.sldworks.DPartDocEvents_AddItemNotifyEventHandler(OnAddItemNotifyEventHandler);
            m_pDoc.DeleteItemNotify += new SolidWorks.Interop.sldworks.DPartDocEvents_DeleteItemNotifyEventHandler(OnDeleteItemNotify);
            m_pDoc.RenameItemNotify += new SolidWorks.Interop.sldworks.DPartDocEvents_RenameItemNotifyEventHandler(OnRenameItemNotify);
            m_pDoc.FeatureManagerTreeRebuildNotify += new SolidWorks.Interop.sldworks.DPartDocEvents_FeatureManagerTreeRebuildNotifyEventHandler(FeatureManagerTreeRebuildNotify);
            m_pDoc.DestroyNotify += new SolidWorks.Interop.sldworks.DPartDocEvents_DestroyNotifyEventHandler(OnDestroy);
            m_pDoc.NewSelectionNotify += new SolidWorks.Interop.sldworks.DPartDocEvents_NewSelectionNotifyEventHandler(OnNewSelection);
            m_pDoc.CloseDesignTableNotify += new SolidWorks.Interop.sldworks.DPartDocEvents_CloseDesignTableNotifyEventHandler(OnCloseDesignTableNotify);
            m_pDoc.UndoPostNotify += new SolidWorks.Interop.sldworks.DPartDocEvents_UndoPostNotifyEventHandler(OnUndoPostNotify);
            m_pDoc.RedoPostNotify += new SolidWorks.Interop.sldworks.DPartDocEvents_RedoPostNotifyEventHandler(OnRedoPostNotify);
            return true;
        }

        public override bool DetachEventHandlers()
        {
            // A new delegate over the same method and instance compares equal to the one added, so
            // -= removes the original subscription.
            m_pDoc.AddItemNotify -= new SolidWorks.Interop.sldworks.DPartDocEvents_AddItemNotifyEventHandler(OnAddItemNotifyEventHandler);
            m_pDoc.DeleteItemNotify -= new SolidWorks.Interop.sldworks.DPartDocEvents_DeleteItemNotifyEventHandler(OnDeleteItemNotify);
            m_pDoc.RenameItemNotify -= new SolidWorks.Interop.sldworks.DPartDocEvents_RenameItemNotifyEventHandler(OnRenameItemNotify);
            m_pDoc.FeatureManagerTreeRebuildNotify -= new SolidWorks.Interop.sldworks.DPartDocEvents_FeatureManagerTreeRebuildNotifyEventHandler(FeatureManagerTreeRebuildNotify);
            m_pDoc.DestroyNotify -= new SolidWorks.Interop.sldworks.DPartDocEvents_DestroyNotifyEventHandler(OnDestroy);
            m_pDoc.NewSelectionNotify -= new SolidWorks.Interop.sldworks.DPartDocEvents_NewSelectionNotifyEventHandler(OnNewSelection);
            m_pDoc.CloseDesignTableNotify -= new SolidWorks.Interop.sldworks.DPartDocEvents_CloseDesignTableNotifyEventHandler(OnCloseDesignTableNotify);
            m_pDoc.UndoPostNotify -= new SolidWorks.Interop.sldworks.DPartDocEvents_UndoPostNotifyEventHandler(OnUndoPostNotify);
            m_pDoc.RedoPostNotify -= new SolidWorks.Interop.sldworks.DPartDocEvents_RedoPostNotifyEventHandler(OnRedoPostNotify);
            // Runs after the events are unhooked and drops this document from the owner's table.
            // When it was the last tracked document, the owner flags a document-change message (if
            // a wizard model exists) and marks the attribute table uninitialised.
            m_sldEvent.DetachModelEventHandler(m_ModelDoc2);
            return true;
        }

        /// <summary>
        /// Receives the entity type code and item name from SolidWorks and forwards both unchanged;
        /// 0 is the value handed back to SolidWorks for every event in this class.
        /// </summary>
        public int OnAddItemNotifyEventHandler(int EntityType, string itemName)
        {
            if (m_sldEvent.compWizardStepModel != null
              && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.AddItemNotify(EntityType, itemName);
            }
            return 0;
        }

        /// <summary>
        /// Forwards the deletion with the same two arguments; nothing happens when the wizard has
        /// no model or no page.
        /// </summary>
        public int OnDeleteItemNotify(int EntityType, string itemName)
        {
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.DeleteItemNotify(EntityType, itemName);
            }
            return 0;
        }

        /// <summary>
        /// Passes the entity type and both the old and new names through in that order.
        /// </summary>
        public int OnRenameItemNotify(int EntityType, string oldName, string NewName)
        {
            if (m_sldEvent.compWizardStepModel != null
                 && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.RenameItemNotify(EntityType, oldName, NewName);
            }
            return 0;
        }


        /// <summary>
        /// Carries no arguments; the page is only told that the feature tree was rebuilt.
        /// </summary>
        public int FeatureManagerTreeRebuildNotify()
        {
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.FeatureManagerTreeRebuildNotify();
            }
            return 0;
        }

        #region  Click Cancel and Close
        /// <summary>
        /// Destruction is the only event here that triggers self-detach, which unhooks all nine
        /// events and removes the document from the owner.
        /// </summary>
        public int OnDestroy()
        {
            DetachEventHandlers();
            return 0;
        }
        #endregion

        #region 不做
        /// <summary>
        /// Subscribed so that selections have a handler, but the event is only acknowledged with 0.
        /// </summary>
        public int OnNewSelection()
        {
            return 0;
        }
        #endregion

        #region table 改变事件
        /// <summary>
        /// The design table is passed to the page exactly as received, typed only as object.
        /// </summary>
        public int OnCloseDesignTableNotify(object designTable)
        {
            // Dropped when there is no wizard model or no current page.
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.CloseDesignTableNotify(designTable);
            }
            return 0;
        }
        #endregion

        #region  Undo 和 Redo
        public int OnUndoPostNotify()
        {
            // Same as above: dropped when compWizardStepModel or CurrentPage is not set.
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.UndoPostNotify();
            }
            return 0;
        }

        /// <summary>
        /// Redo is forwarded the same way as undo, with no arguments.
        /// </summary>
        public int OnRedoPostNotify()
        {
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.RedoPostNotify();
            }
            return 0;
        }
        #endregion

    }

    /// <summary>
    /// Assembly counterpart of PartEventHandler with the same forwarding rules; only the event
    /// interface and delegate types differ.
    /// </summary>
    public class AssemblyEventHandler : DocumentEventHandler
    {
        SolidWorks.Interop.sldworks.AssemblyDoc m_pDoc;
        public AssemblyEventHandler(SolidWorks.Interop.sldworks.ModelDoc2 modDoc, SldWorksEventHandling addin)
            : base(modDoc, addin)
        {
            // The cast throws InvalidCastException for non-assembly documents; the owner creates
            // this class only for assemblies.
            m_pDoc = (SolidWorks.Interop.sldworks.AssemblyDoc)m_ModelDoc2;
        }

        /// <summary>
        /// Subscribes the same nine events as the part handler, using the assembly delegate types.
        /// </summary>
        public override bool AttachEventHandlers()
        {
            m_pDoc.AddItemNotify += new SolidWorks.Interop.sldworks.DAssemblyDocEvents_AddItemNotifyEventHandler(OnAddItemNotifyEventHandler);
            m_pDoc.DeleteItemNotify += new SolidWorks.Interop.sldworks.DAssemblyDocEvents_DeleteItemNotifyEventHandler(OnDeleteItemNotify);
            m_pDoc.RenameItemNotify += new SolidWorks.Interop.sldworks.DAssemblyDocEvents_RenameItemNotifyEventHandler(OnRenameItemNotify);
            m_pDoc.FeatureManagerTreeRebuildNotify += new SolidWorks.Interop.sldworks.DAssemblyDocEvents_FeatureManagerTreeRebuildNotifyEventHandler(FeatureManagerTreeRebuildNotify);
            m_pDoc.DestroyNotify += new SolidWorks.Interop.sldworks.DAssemblyDocEvents_DestroyNotifyEventHandler(OnDestroy);
            m_pDoc.NewSelectionNotify += new SolidWorks.Interop.sldworks.DAssemblyDocEvents_NewSelectionNotifyEventHandler(OnNewSelection);
            m_pDoc.CloseDesignTableNotify += new SolidWorks.Interop.sldworks.DAssemblyDocEvents_CloseDesignTableNotifyEventHandler(OnCloseDesignTableNotify);
            m_pDoc.UndoPostNotify += new SolidWorks.Interop.sldworks.DAssemblyDocEvents_UndoPostNotifyEventHandler(OnUndoPostNotify);
            m_pDoc.RedoPostNotify += new SolidWorks.Interop.sldworks.DAssemblyDocEvents_RedoPostNotifyEventHandler(OnRedoPostNotify);
            return true;
        }

        /// <summary>
        /// Mirrors AttachEventHandlers one for one, then drops the document from the owner's table.
        /// </summary>
        public override bool DetachEventHandlers()
        {
            m_pDoc.AddItemNotify -= new SolidWorks.Interop.sldworks.DAssemblyDocEvents_AddItemNotifyEventHandler(OnAddItemNotifyEventHandler);
            m_pDoc.DeleteItemNotify -= new SolidWorks.Interop.sldworks.DAssemblyDocEvents_DeleteItemNotifyEventHandler(OnDeleteItemNotify);
            m_pDoc.RenameItemNotify -= new SolidWorks.Interop.sldworks.DAssemblyDocEvents_RenameItemNotifyEventHandler(OnRenameItemNotify);
            m_pDoc.FeatureManagerTreeRebuildNotify -= new SolidWorks.Interop.sldworks.DAssemblyDocEvents_FeatureManagerTreeRebuildNotifyEventHandler(FeatureManagerTreeRebuildNotify);
            m_pDoc.DestroyNotify -= new SolidWorks.Interop.sldworks.DAssemblyDocEvents_DestroyNotifyEventHandler(OnDestroy);
            m_pDoc.NewSelectionNotify -= new SolidWorks.Interop.sldworks.DAssemblyDocEvents_NewSelectionNotifyEventHandler(OnNewSelection);
            m_pDoc.CloseDesignTableNotify -= new SolidWorks.Interop.sldworks.DAssemblyDocEvents_CloseDesignTableNotifyEventHandler(OnCloseDesignTableNotify);
            m_pDoc.UndoPostNotify -= new SolidWorks.Interop.sldworks.DAssemblyDocEvents_UndoPostNotifyEventHandler(OnUndoPostNotify);
            m_pDoc.RedoPostNotify -= new SolidWorks.Interop.sldworks.DAssemblyDocEvents_RedoPostNotifyEventHandler(OnRedoPostNotify);
            m_sldEvent.DetachModelEventHandler(m_ModelDoc2);
            return true;
        }

        public int OnAddItemNotifyEventHandler(int EntityType, string itemName)
        {
            if (m_sldEvent.compWizardStepModel != null
                 && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.AddItemNotify(EntityType, itemName);
            }
            return 0;
        }

        /// <summary>
        /// The guard here covers only the single following statement, since no braces are used.
        /// </summary>
        public int OnDeleteItemNotify(int EntityType, string itemName)
        {
            if (m_sldEvent.compWizardStepModel != null
                 && m_sldEvent.compWizardStepModel.CurrentPage != null)
                m_sldEvent.compWizardStepModel.CurrentPage.DeleteItemNotify(EntityType, itemName);

            return 0;
        }

        /// <summary>
        /// As with delete, the unbraced guard applies only to the forwarding call; old and new
        /// names pass through in order.
        /// </summary>
        public int OnRenameItemNotify(int EntityType, string oldName, string NewName)
        {
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
                m_sldEvent.compWizardStepModel.CurrentPage.RenameItemNotify(EntityType, oldName, NewName);
            return 0;
        }

        public int FeatureManagerTreeRebuildNotify()
        {
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.FeatureManagerTreeRebuildNotify();
            }
            return 0;
        }

        #region  Click Cancel and Close
        /// <summary>
        /// As for parts, destruction unhooks every event and deregisters the document from the
        /// owner.
        /// </summary>
        public int OnDestroy()
        {
            DetachEventHandlers();
            return 0;
        }
        #endregion

        #region 不做
        public int OnNewSelection()
        {
            return 0;
        }
        #endregion

        #region table 改变事件
        public int OnCloseDesignTableNotify(object designTable)
        {
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.CloseDesignTableNotify(designTable);
            }
            return 0;
        }
        #endregion

        #region  Undo 和 Redo
        public int OnUndoPostNotify()
        {
            // Dropped when compWizardStepModel or CurrentPage is not set.
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.UndoPostNotify();
            }
            return 0;

        }

        /// <summary>
        /// Forwards redo with no arguments when both the wizard model and its current page exist.
        /// </summary>
        public int OnRedoPostNotify()
        {
            if (m_sldEvent.compWizardStepModel != null
                && m_sldEvent.compWizardStepModel.CurrentPage != null)
            {
                m_sldEvent.compWizardStepModel.CurrentPage.RedoPostNotify();
            }
            return 0;

        }
        #endregion

    }
}

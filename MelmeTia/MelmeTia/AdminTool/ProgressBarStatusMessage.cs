/*
 * Two property bags carry data for a progress-bar driven job. RunWorkerCommand describes the work
 * to run: command, library path, existing component list and original table.
 * ProgressBarStatusMessage reports back: status, two flags, message, model path, removed and
 * unimported lists, and a table. Setters store the given reference as is, so a list or table
 * changed by one side after assignment is seen by the other.
 */
using System.Collections.Generic;
namespace MelmeTia.AdminTool
{
    public class ProgressBarStatusMessage
    {
        private EnumUtility.e_ProgressBarStatus m_status;
        /// <summary>
        /// Both flags start false after the empty constructor, so a report asks for nothing extra
        /// unless a sender sets them.
        /// </summary>
        private bool m_bNeedAutoStartImportDialog;
        private bool m_bNeedUpdatePropertyDataGrid;
        private string m_Messsage;
        private string m_ModelPathName;
        /// <summary>
        /// The lists and the table start null; readers should check before iterating.
        /// </summary>
        private List<string> m_arrRemovedComp;
        private List<string> m_arrUnImportModel;
        private System.Data.DataTable m_cmdDataTable;

        public ProgressBarStatusMessage()
        {
        }

        public System.Data.DataTable CmdDataTable
        {
            get { return m_cmdDataTable; }
            set { m_cmdDataTable = value; }
        }
        public EnumUtility.e_ProgressBarStatus status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public bool bNeedAutoStartImportDialog
        {
            get { return m_bNeedAutoStartImportDialog; }
            set { m_bNeedAutoStartImportDialog = value; }
        }

        public bool bNeedUpdatePropertyDataGrid
        {
            get { return m_bNeedUpdatePropertyDataGrid; }
            set { m_bNeedUpdatePropertyDataGrid = value; }
        }

        public string Message
        {
            get { return m_Messsage; }
            set { m_Messsage = value; }
        }
        public string ModelPathName
        {
            get { return m_ModelPathName; }
            set { m_ModelPathName = value; }
        }
        public List<string> arrRemovedComp
        {
            get { return m_arrRemovedComp; }
            set { m_arrRemovedComp = value; }
        }
        public List<string> arrUnImportModel
        {
            get { return m_arrUnImportModel; }
            set { m_arrUnImportModel = value; }
        }
    }
    public class RunWorkerCommand
    {
        private EnumUtility.e_ProgressBarCommand m_eCmd;
        private string m_strRoutingLibraryPath;
        private List<string> m_arrExistTypeComponent;
        /// <summary>
        /// Null until set; held by reference, not copied.
        /// </summary>
        private System.Data.DataTable m_dtOriginalTable;
        public EnumUtility.e_ProgressBarCommand RunCmd
        {
            get { return m_eCmd; }
            set { m_eCmd = value; }
        }
        public string RoutingLibraryPath
        {
            get { return m_strRoutingLibraryPath; }
            set { m_strRoutingLibraryPath = value; }
        }
        public List<string> arrExistTypeComponent
        {
            get { return m_arrExistTypeComponent; }
            set { m_arrExistTypeComponent = value; }
        }

        public System.Data.DataTable dtOriginalTable
        {
            get { return m_dtOriginalTable; }
            set { m_dtOriginalTable = value; }
        }
    }
}

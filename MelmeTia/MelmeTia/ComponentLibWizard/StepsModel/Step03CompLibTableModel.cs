/*
 * Model behind the table page. It reads and writes the shared CompFilePath and, when the wizard
 * moves on from this last page, decides through SaveToFile whether the wizard may go back to the
 * first page. The table view must be attached through Step03CompLibControl; without it SaveToFile
 * returns 0 and the wizard stays on this page.
 */
using MelmeTia.ComponentLibWizard.Steps;
using MelmeTia.Utility;
using MelmeTia.Resources;
using System.Windows;

namespace MelmeTia.ComponentLibWizard.StepsModel
{
    public class Step03CompLibTableModel : CompWizardModelBasePage
    {
        #region data
        Step03CompLibTable m_step03CompLibControl = null;

        #endregion

        public Step03CompLibTableModel(CompWizardData wizarddata) 
            : base(wizarddata)
        {

        }

        #region public method
        public Step03CompLibTable Step03CompLibControl
        {
            get
            {
                return m_step03CompLibControl;
            }
            set
            {
                m_step03CompLibControl = value;
            }
        }
        #endregion

        #region overide abstract function
        public override string DisplayName
        {
            get
            {
                return RTCSResource.LoadResource("CLBW_MENU_Library");
            }
        }

        public string FilePath
        {
            get
            {
                return wizardData.CompFilePath;
            }
            set {  wizardData.CompFilePath = value; }
        }
        public override bool IsCanMoveToNext()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Returns 1, letting the wizard restart, in three cases: the table is unchanged, the user
        /// discards the changes with No, or the user chooses Yes and AskToOverwriteTableData
        /// succeeds. Cancel, a refused overwrite or a missing view return 0.
        /// </summary>
        public override int SaveToFile()
        {
            if (this.m_step03CompLibControl != null)
            {
                if (this.m_step03CompLibControl.IsTableDataModified())
                {
                    string strMsg = RTCSResource.LoadResource("CWLW_Table_Data_Modified");
                    string strHeader = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    // Yes means save, No means continue without saving, and Cancel means stay on
                    // the page.
                    MessageBoxResult askRet = MessageBox.Show(strMsg, strHeader, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (askRet == MessageBoxResult.Yes)
                    {
                        // save data
                        if (this.m_step03CompLibControl.AskToOverwriteTableData())
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else if (askRet == MessageBoxResult.No)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 0;
            }
        }
    }
}

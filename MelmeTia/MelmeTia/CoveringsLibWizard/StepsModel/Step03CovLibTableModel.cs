/*
 * View model for the library table step of the coverings wizard. It exposes flags and the covering
 * file path kept on the wizard data, together with the same table list and selection as the
 * settings step. SaveToFile asks the user about unsaved edits in the attached Step03CovLibTable
 * control and maps the answer to 1 or 0.
 */
using MelmeTia.CoveringsLibWizard.Steps;
using MelmeTia.Utility;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace MelmeTia.CoveringsLibWizard.StepsModel
{
    /// <summary>
    /// The step can always be left, and nothing is prepared before it is shown.
    /// </summary>
    internal class Step03CovLibTableModel : CoveringWizardModelBasePage
    {

        /*属性*/
        private ReadOnlyCollection<string> m_TableList;

        /*控件*/
        private Step03CovLibTable m_step03CovLibControl;

        /// <summary>
        /// Subscribes to its own PropertyChanged so the table list is refreshed when this page is
        /// current.
        /// </summary>
        public Step03CovLibTableModel(CoveringsWizardData wizarddata) : base(wizarddata)
        {
            this.PropertyChanged += OnCurrentPagePropertyChanged;
        }

        public Step03CovLibTable Step03CovLibControl
        {
            get
            {
                return m_step03CovLibControl;
            }
            set
            {
                m_step03CovLibControl = value;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Resources.RTCSResource.LoadResource("CWLC_MENU_Library");
            }
        }

        public bool ShowDataIsChecked
        {
            get
            {
                return wizardData.ShowDataIsChecked;
            }
            set
            {
                wizardData.ShowDataIsChecked = value;
            }
        }

        public bool CableViewVisible
        {
            get
            {
                return wizardData.CableViewVisible;
            }
            set
            {
                wizardData.CableViewVisible = value;
            }
        }

        public ReadOnlyCollection<string> TableList
        {
            get
            {
                return m_TableList;
            }
            set
            {
                m_TableList = value;
            }
        }

        public string SelTableTxt
        {
            get
            {
                return CoveringsWizardData.SelTableTxt;
            }
            set
            {
                CoveringsWizardData.SelTableTxt = value;
            }
        }

        /// <summary>
        /// Always maps to CoveringFilePath, whichever table is selected; the settings step instead
        /// switches to the electrical path for the electrical table.
        /// </summary>
        public string FilePath
        {
            get
            {
                return wizardData.CoveringFilePath;
            }
            set
            {
                wizardData.CoveringFilePath = value;
            }
        }

        public override bool IsCanMoveToNext()
        {
            return true;
        }

        public override int OnBeforeShow()
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 when no control is attached. With no modified data it returns 1. After the
        /// prompt, Yes gives 1 only when AskToOverwriteTableData returns true, No gives 1, and
        /// Cancel or closing the box gives 0.
        /// </summary>
        public override int SaveToFile()
        {
            if (m_step03CovLibControl != null)
            {
                if(m_step03CovLibControl.IsTableDataModified())
                {
                    MessageBoxResult dlgRes = MessageBox.Show(Resources.RTCSResource.LoadResource("CWLW_Table_Data_Modified"), Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (dlgRes == MessageBoxResult.Yes)
                    {
                        if( m_step03CovLibControl.AskToOverwriteTableData() == true)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else if(dlgRes == MessageBoxResult.No)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                 return 1;
                
            }
            return 0;
        }

        /// <summary>
        /// Builds the same table list as the settings step and defaults a null selection to its
        /// first entry.
        /// </summary>
        private void OnCurrentPagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (IsCurrentPage)
            {
                List<string> tableList = new List<string>();
                if (SWApiUtility.IsRoutingOn())
                {
                    tableList.Add(Resources.RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"));
                    tableList.Add(Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"));
                }
                else if (SWApiUtility.IsSWElectricalsOn()) 
                {
                    tableList.Add(Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"));
                }

                m_TableList = new ReadOnlyCollection<string>(tableList);
                if (CoveringsWizardData.SelTableTxt == null)
                {
                    if (m_TableList.Count > 0)
                    {
                        CoveringsWizardData.SelTableTxt = m_TableList[0];
                    }
                }
            }
        }
    }
}

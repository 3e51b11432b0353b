/*
 * Wizard page model for the step that shows the loaded library tables. It passes display flags,
 * the selected table text and the file path through to the shared wizard data. While this page is
 * current, each property change rebuilds the list of three table names and picks the cable library
 * when no table is selected. SaveToFile uses Step03Control to ask what to do with edited table
 * data.
 */
using MelmeTia;
using MelmeTia.CableWireLibWizard.Steps;
using MelmeTia.LibManagerUtilityPage;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MelmeTia.Resources;

namespace MelmeTia.CableWireLibWizard.StepsModel
{    
    internal class Step03CableLibTableModel : CableWizardModelBasePage
    {
        public Step03CableLibTableModel(CableWizardData wizarddata)
            : base(wizarddata)
        {
            PropertyChanged += new PropertyChangedEventHandler(OnCurrentPagePropertyChanged);
        }
        public override String DisplayName
        {
            get
            {
                return (RTCSResource.LoadResource("CWLW_MENU_Library"));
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
        public String SelTableTxt
        {
            get
            {
                return wizardData.SelTableTxt;
            }
            set
            {
                wizardData.SelTableTxt = value;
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
        /// <summary>
        /// Stays null until a property change arrives while this page is current.
        /// </summary>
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
        public String FilePath
        {
            get
            {
                return wizardData.CableWireFilePath;
            }
            set
            {
                wizardData.CableWireFilePath = value;
            }

        }        

        /// <summary>
        /// SelTableTxt gets the default only when it is null, so a table the user chose earlier is
        /// kept when the list is rebuilt.
        /// </summary>
        private void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(IsCurrentPage)
            {
                List<string> arrTableName = new List<string>();
                arrTableName.Add(RTCSResource.LoadResource("CWLW_Page3_CableLib"));
                arrTableName.Add(RTCSResource.LoadResource("CWLW_Page3_WireLib"));
                arrTableName.Add(RTCSResource.LoadResource("CWLW_Page3_RibbonCableLib"));
                m_TableList = new ReadOnlyCollection<string>(arrTableName);
               
                if(wizardData.SelTableTxt == null)
                {
                    wizardData.SelTableTxt = RTCSResource.LoadResource("CWLW_Page3_CableLib");
                }
            }
        }        
        /// <summary>
        /// Moving on is not blocked on this page; edited data is handled in SaveToFile.
        /// </summary>
        public override bool IsCanMoveToNext()
        {            
            return true;
        }



        /// <summary>
        /// Returns 1 when the tables are unchanged, when the user answers No, or when
        /// AskToOverwriteTableData returns true. It returns 0 on Cancel, which a closed YesNoCancel
        /// box also gives, when the overwrite is declined, and while Step03Control is null.
        /// </summary>
        public override int SaveToFile()
        {
            if( Step03Control != null)
            {
                if (Step03Control.IsTableDataModified() == true)
                {
                    MessageBoxResult result = MessageBox.Show(RTCSResource.LoadResource("CWLW_Table_Data_Modified"),
                        RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                        MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        if(Step03Control.AskToOverwriteTableData() == true)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else if (result == MessageBoxResult.No)
                    {
                        return 1;
                    }
                    else //MessageBoxResult.Cancel
                    {
                        return 0;
                    }
                }
                else
                {
                    return 1;
                }
            }

            return 0;
        }
        private ReadOnlyCollection<string> m_TableList;

        /// <summary>
        /// SaveToFile reads the view through this property and returns 0 while it is not set.
        /// </summary>
        public Step03CableLibTable Step03Control
        {
            get
            {
                return m_step03control;
            }
            set
            {
                m_step03control = value;
            }
        }
        private Step03CableLibTable m_step03control = null;
    }
}

/*
 * View model for the step that shows the loaded library tables. Whenever the step is current and
 * any of its properties changes, it rebuilds the list of library names from resources. If nothing
 * is chosen yet, it selects the reducer library. The chosen name and the file path are kept in the
 * shared WizardData.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection.Emit;
using System.Windows;
using MelmeTia.PipingLibWizard.Steps;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.swconst;

namespace MelmeTia.PipingLibWizard.StepsModel {
    public class PipingLibTableStepModel : PipingLibStepModelBase
    {
        private ReadOnlyCollection<string> m_TableList;
        public PipingLibTableStepModel(PipingLibWizardData wizarddata) : base(wizarddata) {
            this.PropertyChanged += OnCurrentPagePropertyChanged;
        }
        
        public override string DisplayName {
            get { return RTCSResource.LoadResource("CWLW_MENU_Library"); }
        }
        public ReadOnlyCollection<string> TableList {
            get { return m_TableList; }
            set { m_TableList = value; }
        }
        public string SelTableTxt {
            get { return WizardData.SelTableTxt; }
            set { WizardData.SelTableTxt = value; }
        }
        public string FilePath {
            get { return WizardData.PipingLibFilePath; }
            set { WizardData.PipingLibFilePath = value; }
        }
        public override bool IsCanMoveToNext() {
            return true;
        }

        /// <summary>
        /// 显示库表数据
        /// </summary>
        /// <returns></returns>
        public int ShowDataGridTableData() {
            // Only change notices are raised here; no table data is read or copied, so bound grids
            // fetch it themselves.
            OnPropertyChanged("compTable");
            OnPropertyChanged("configTable");
            OnPropertyChanged("cpointTable");
            return 0;
        }

        private void OnCurrentPagePropertyChanged( object sender, PropertyChangedEventArgs e ) {
            // This runs for any property notice, including the three raised by
            // ShowDataGridTableData, so the list is rebuilt each time while the step is current.
            // TableList raises no notice of its own.
            if (IsCurrentPage) {
                List<string> libraryList = new List<string>();
                libraryList.Add(RTCSResource.LoadResource("PPLW_Page3_ReducerLib"));
                libraryList.Add(RTCSResource.LoadResource("PPLW_Page3_PipeLib"));
                m_TableList = new ReadOnlyCollection<string>(libraryList);
                // The null check keeps a choice already made when the user returns to this step.
                if (WizardData.SelTableTxt == null) {
                    WizardData.SelTableTxt = RTCSResource.LoadResource("PPLW_Page3_ReducerLib");
                }
            }
        }
    }
}

/*
 * View model for the welcome step, which offers three run modes as option buttons. Each time the
 * step is current and a property notice arrives, the option list is rebuilt from resources. Each
 * option gets a mode number from 0 to 2 and a change handler, and the option matching
 * WizardData.selectType is marked selected. Picking a different option stores its number in
 * WizardData.selectType for later steps.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using MelmeTia.Resources;
using MelmeTia.Utility;

namespace MelmeTia.PipingLibWizard.StepsModel {
    public class PipingLibWelcomeStepModel : PipingLibStepModelBase
    {
        /// <summary>
        /// The collection is replaced, not updated, on each rebuild, and no change notice is raised
        /// for selectType.
        /// </summary>
        private ReadOnlyCollection<OptionModel<string>> m_selectType;
        public PipingLibWelcomeStepModel(PipingLibWizardData wizarddata) : base(wizarddata) {
            this.PropertyChanged += new PropertyChangedEventHandler(OnCurrentPagePropertyChanged);
        }
        
        public override string DisplayName {
            get { return RTCSResource.LoadResource("CMM_MENU_WELCOME"); }
        }
        
        public ReadOnlyCollection<OptionModel<string>> selectType {
            get { return m_selectType; }
        }
        
        public override bool IsCanMoveToNext() {
            return true;
        }

        /// <summary>
        /// 生成选择按钮组选项
        /// </summary>
        private void GenerateSelectTypes() {
            List<OptionModel<string>> runOptions = new List<OptionModel<string>>();
            int iItemIndex = 0;
            string strOptionValue = RTCSResource.LoadResource("CMM_WELCOME_CREATE");
            // The second argument is the mode number as text, and iItemIndex gives the option's
            // position, counting 0, 1, 2.
            OptionModel<string> optionModel = new OptionModel<string>(strOptionValue, 0.ToString(), iItemIndex++);
            optionModel.PropertyChanged += OnOptionPropertyChanged;
            runOptions.Add(optionModel);

            strOptionValue = RTCSResource.LoadResource("CMM_WELCOME_IMPORT");
            optionModel = new OptionModel<string>(strOptionValue, 1.ToString(), iItemIndex++);
            optionModel.PropertyChanged += OnOptionPropertyChanged;
            runOptions.Add(optionModel);

            strOptionValue = RTCSResource.LoadResource("CMM_WELCOME_OPEN");
            optionModel = new OptionModel<string>(strOptionValue, 2.ToString(), iItemIndex++);
            optionModel.PropertyChanged += OnOptionPropertyChanged;
            runOptions.Add(optionModel);
            
            // A selectType outside 0 to 2 shows the first option as selected; the switch itself
            // does not change selectType.
            switch (WizardData.selectType) {
                case 0:
                    // If setting IsSelected raises the option's PropertyChanged, then in cases 0
                    // to 2 the handler finds selectType already equal and does nothing. In the
                    // default case it would set selectType to 0 and clear the path and tables.
                    runOptions[0].IsSelected = true;
                    break;
                case 1:
                    runOptions[1].IsSelected = true;
                    break;
                case 2:
                    runOptions[2].IsSelected = true;
                    break;
                default:
                    runOptions[0].IsSelected = true;
                    break; 
            }
            m_selectType = new ReadOnlyCollection<OptionModel<string>>(runOptions);
        }

        /// <summary>
        /// 选项更改，数据发生修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOptionPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Changing the mode clears the file path and the loaded tables, so data loaded under one
            // mode is never carried into another.
            OptionModel<string> optionModel = sender as OptionModel<string>;
            // The handler is called for any property of any option, including deselection. It acts
            // only when an option is now selected and its parsed number differs from selectType,
            // so reselecting the current mode keeps the loaded data.
            if (optionModel.IsSelected && WizardData.selectType != System.Convert.ToInt32(optionModel.GetValue().ToString())) {
                WizardData.selectType = System.Convert.ToInt32(optionModel.GetValue().ToString());
                //切换操作方式，重置设置中的库文件路径，和内存中库表数据
                WizardData.PipingLibFilePath = "";
                PipingLibWizardData.ClearLibTablesData();
            }
        }

        private void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Any property notice while the step is current regenerates the options, so they
            // always reflect the latest selectType.
            if (IsCurrentPage) {
                GenerateSelectTypes();
            }
        }
    }
}

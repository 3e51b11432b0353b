/*
 * Welcome step that offers three mutually exclusive choices (create, import and open) and writes
 * the chosen code into the shared wizard data's selectType. The step model reads that value to
 * decide how many pages each move skips and which pages the menu may reach. The option list is
 * rebuilt each time this page becomes current, with the option matching selectType preselected.
 * Changing the choice empties the file path and clears the library tables.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Controls;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Win32;
using MelmeTia.Resources;
using MelmeTia.Utility;


namespace MelmeTia.CableWireLibWizard.StepsModel
{
    /// <summary>
    /// cableWire向导的时候的第一步
    /// </summary>
    public class Step01CableLibWelcomeModel : CableWizardModelBasePage
    {
        #region 构造函数

        public Step01CableLibWelcomeModel(CableWizardData wizarddata) : base(wizarddata)
        {
            // The page listens to its own PropertyChanged, so the base IsCurrentPage notification
            // triggers a rebuild of the options.
            this.PropertyChanged += new PropertyChangedEventHandler(this.OnCurrentPagePropertyChanged);
        }
        #endregion
        #region 属性声明
        private ReadOnlyCollection<OptionModel<string>> m_selectType = null;
        public ReadOnlyCollection<OptionModel<string>> selectType { get { return m_selectType; } }

        /// <summary>
        /// Receives a copy of the view's text blocks from the step model's
        /// SetTextBoxListToFirstPage.
        /// </summary>
        public List<TextBlock> m_listBlock = null;
        #endregion

        #region 绑定属性
        public override string DisplayName
        {
            get { return RTCSResource.LoadResource("CMM_MENU_WELCOME"); }
        }
        public override bool IsCanMoveToNext()
        {
            return true;
        }
        #endregion

        #region private function
        /// <summary>
        /// The option values "0", "1" and "2" are the selectType codes that OnOptionPropertyChanged
        /// parses back. Option ids count up from 0 in the same order.
        /// </summary>
        void GenerateSelectTypes()
        {
            var options = new List<OptionModel<string>>();
            var optionID = 0;

            #region create
            OptionModel<string> option1 = new OptionModel<string>(RTCSResource.LoadResource("CMM_WELCOME_CREATE"), "0", optionID++);
            option1.PropertyChanged += new PropertyChangedEventHandler(OnOptionPropertyChanged);
            options.Add(option1);
            #endregion

            #region connect
            OptionModel<string> option2 = new OptionModel<string>(RTCSResource.LoadResource("CMM_WELCOME_IMPORT"), "1", optionID++);
            option2.PropertyChanged += new PropertyChangedEventHandler(OnOptionPropertyChanged);
            options.Add(option2);
            #endregion

            #region open
            OptionModel<string> option3 = new OptionModel<string>(RTCSResource.LoadResource("CMM_WELCOME_OPEN"), "2", optionID++);
            option3.PropertyChanged += new PropertyChangedEventHandler(OnOptionPropertyChanged);
            options.Add(option3);
            #endregion

            // A selectType of 0, or any value other than 1 or 2, preselects create.
            switch (this.wizardData.selectType)
            {
                case 0://create
                    options[0].IsSelected = true;
                    break;
                case 1://connect
                    options[1].IsSelected = true;
                    break;
                case 2://open
                    options[2].IsSelected = true;
                    break;
                default:
                    options[0].IsSelected = true;
                    break;
            }

            // A new collection replaces the previous one each time the page is shown.
            this.m_selectType = new ReadOnlyCollection<OptionModel<string>>(options);
        }
        /// <summary>
        /// This handler fires for any property change on an option. Only a selected option whose
        /// parsed value differs from selectType changes state. For example, picking import while
        /// selectType is 0 sets it to 1 and resets the path and tables, while reselecting the
        /// current type keeps them.
        /// </summary>
        void OnOptionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var option = sender as OptionModel<string>;
            if (option.IsSelected)
            {
                int tmp = Convert.ToInt32(option.GetValue().ToString());
                if (this.wizardData.selectType != tmp)
                {
                    this.wizardData.selectType = tmp;
                    this.wizardData.CableWireFilePath = "";
                    CableWizardData.ClearLibTables();
                }
            }
        }

        /// <summary>
        /// 该页成为当前页时重新生成选项
        /// </summary>
        void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This runs for every PropertyChanged of this page, but it rebuilds only while the
            // page is current, so the list reflects selectType each time the page is shown.
            if (this.IsCurrentPage == true)
            {
                GenerateSelectTypes();
            }
        }
        #endregion
    }
}

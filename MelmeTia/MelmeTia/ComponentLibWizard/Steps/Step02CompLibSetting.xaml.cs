using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MelmeTia.ComponentLibWizard.StepsModel;

namespace MelmeTia.ComponentLibWizard.Steps
{
    /// <summary>
    /// Interaction logic for Step02CompLibSetting.xaml
    /// </summary>
    public partial class Step02CompLibSetting : UserControl
    {
        public Step02CompLibSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The spreadsheet columns a connector workbook must have: those of the connector table.
        /// </summary>
        public List<string> GetCompExcelRequiredColumn()
        {
            List<string> arrExcelColumnName;
            new CompLibTable().GetAllExcelColumnNames(out arrExcelColumnName);
            return arrExcelColumnName;
        }

        /// <summary>
        /// The grid names in the order of GetCompExcelRequiredColumn (the table's names after its ID).
        /// </summary>
        public List<string> GetCompDataGridColumnNames()
        {
            List<string> arrColumnName = new CompLibTable().GetAllColumnName();
            return arrColumnName.GetRange(1, arrColumnName.Count - 1);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Step02CompLibSettingModel stepSettingModel = this.DataContext as Step02CompLibSettingModel;
            if (stepSettingModel != null)
            {
                stepSettingModel.stepSettingUI = this;
            }
        }
    }
}

/*
 * Page listing missing items: on load it lays out the model's tables into GridTable, registers
 * itself with the model and resets the cursor.
 */
using MelmeTia.RTComponentWizard.StepsModel;
using System.Windows;
using System.Windows.Controls;

namespace MelmeTia.RTComponentWizard.Steps
{
    /// <summary>
    /// Interaction logic for Step06ValidCheck.xaml: the tables of missing items.
    /// </summary>
    public partial class Step06ValidCheck : UserControl
    {
        public Step06ValidCheck()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Step06ValidCheckModel tmpViewModel = this.DataContext as Step06ValidCheckModel;
            if (tmpViewModel != null)
            {
                LayOutGridTable(tmpViewModel);
                tmpViewModel.OwnUserControl = this;
            }
            // Runs even when the DataContext is not a Step06ValidCheckModel.
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
        }

        public int LayOutGridTable(Step06ValidCheckModel validCheckModel)
        {
            // Cleared first, so laying out again replaces the grids instead of adding to them.
            GridTable.Children.Clear();
            c_WizardLayOutGrid lc_WizardLayOutGrid = new c_WizardLayOutGrid();
            lc_WizardLayOutGrid.LayOutGridTables(validCheckModel.ComponentWizard.GetAllGridDataTable(), GridTable);
            return 0;
        }
    }
}

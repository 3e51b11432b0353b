/*
 * Page that checks the design table's required columns: on load it registers itself with its
 * DesignTableCheckModel and lays out the model's grid tables into GridTable, and the create button
 * passes the work to the model.
 */
using MelmeTia.RTComponentWizard.StepsModel;
using System.Windows;
using System.Windows.Controls;

namespace MelmeTia.RTComponentWizard.Steps
{
    /// <summary>
    /// Interaction logic for DesignTableCheck.xaml: the design table's required columns.
    /// </summary>
    public partial class DesignTableCheck : UserControl
    {
        public DesignTableCheck()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            DesignTableCheckModel model = this.DataContext as DesignTableCheckModel;
            if (model != null)
            {
                // The model keeps this page in two properties.
                model.DesignTableCheckPage = this;
                model.OwnUserControl = this;
                LayOutGridTable();
            }
        }

        /// <summary>
        /// Creates the design table.
        /// </summary>
        public void CreateTable_Click(object sender, RoutedEventArgs e)
        {
            DesignTableCheckModel model = (DesignTableCheckModel)this.DataContext;
            model.CreateDesignTable();
        }

        public int LayOutGridTable()
        {
            // Cleared first, so laying out again replaces the grids instead of adding to them.
            GridTable.Children.Clear();
            DesignTableCheckModel model = (DesignTableCheckModel)this.DataContext;
            c_WizardLayOutGrid lc_WizardLayOutGrid = new c_WizardLayOutGrid();
            lc_WizardLayOutGrid.LayOutGridTables(model.ComponentWizard.GetAllGridDataTable(), GridTable);
            // Always returns 0.
            return 0;
        }
    }
}

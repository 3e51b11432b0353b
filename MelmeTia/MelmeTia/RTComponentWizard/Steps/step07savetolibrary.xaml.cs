/*
 * Adjusts the save-to-library step when it loads: for an electrical route whose component type is
 * the assembly fitting, textBox3 shows the assembly connector text instead.
 */
using MelmeTia.ExceptionHandle;
using MelmeTia.Resources;
using MelmeTia.RTComponentWizard.StepsModel;
using System.Windows;
using System.Windows.Controls;

namespace MelmeTia.RTComponentWizard.Steps
{
    /// <summary>
    /// Step07SaveToLibrary.xaml 的交互逻辑
    /// </summary>
    public partial class Step07SaveToLibrary : UserControl
    {
        public Step07SaveToLibrary()
        {
            InitializeComponent();
        }
        #region Step07Functions     

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // There is no null check here, so this handler needs DataContext set to a
            // Step07SaveToLibraryModel before the control loads.
            Step07SaveToLibraryModel tmpViewModel = (Step07SaveToLibraryModel)this.DataContext;

            // Step304: Add the assembly connection type
            string assemblyFitting = RTCSResource.CMM_String_AssemblyFitting;
            // Both comparisons are case-sensitive and culture-aware; any other route or component
            // type leaves textBox3 as it was.
            if (string.Compare(tmpViewModel.ComponentWizard.RouteType, "ElectricalRouting") == 0 &&
                string.Compare(tmpViewModel.ComponentWizard.ComponentType, assemblyFitting) == 0)
            {
                this.textBox3.Text = RTCSResource.LoadResource("CMM_String_AssemblyConnector");
            }
        }
        #endregion
    }
}

/*
 * Code-behind for the components step view: the constructor loads the XAML-defined layout, and the
 * browse button's click handler opens a Windows Forms folder browser as a modal dialog.
 */
using System.Windows;
using System.Windows.Controls;
using MelmeTia.Resources;

namespace RoutingSpecWizard.Steps
{
    /// <summary>
    /// Interaction logic for SpecWizardComponentsStep.xaml
    /// </summary>
    public partial class SpecWizardComponentsStep : UserControl
    {
        public SpecWizardComponentsStep()
        {
            InitializeComponent();
        }

        private void m_buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog  folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            folderDlg.ShowDialog();
        }
    }
}

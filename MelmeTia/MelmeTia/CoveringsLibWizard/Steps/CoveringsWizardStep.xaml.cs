/*
 * Code-behind for the wizard's step list. It labels the Cancel and Help buttons from localized
 * resources and forwards page changes to the CoveringWizardStepModel used as DataContext. Clicking
 * a step's text shows the page of that name, and loading the control shows the first page. Both
 * handlers cast DataContext to that model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelmeTia.Utility;
using MelmeTia.CoveringsLibWizard.StepsModel;

namespace MelmeTia.CoveringsLibWizard.Steps
{
    /// <summary>
    /// Interaction logic for CoveringsWizardStep.xaml
    /// </summary>
    public partial class CoveringsWizardStep : UserControl
    {
        public CoveringsWizardStep()
        {
            InitializeComponent();
            btnCancel.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Cancel"));
            btnHelp.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Help"));
        }

        private void txtStep_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The clicked TextBlock's own text serves as the page name passed to
            // ShowPageByPageName.
            TextBlock txtStep = (TextBlock)sender;
            if (txtStep != null)
            {
                string strPageName = txtStep.Text;
                ((CoveringWizardStepModel)this.DataContext).ShowPageByPageName(strPageName);
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The labels are set again on load, before the first page is shown.
            btnCancel.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Cancel"));
            btnHelp.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Help"));
            ((CoveringWizardStepModel)this.DataContext).ShowFirstPage();
        }


    }
}

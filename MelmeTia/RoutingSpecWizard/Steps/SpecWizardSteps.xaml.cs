/*
 * Code-behind for the wizard's step list and buttons: it labels two buttons from resource strings,
 * and clicking a step's text asks the bound steps model to switch to the page whose display name
 * equals that text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelmeTia.Resources;

using MelmeTia.Utility;
using System.Data.SQLite;


namespace RoutingSpecWizard.Steps
{
    /// <summary>
    /// Interaction logic for SpecWizardSteps.xaml
    /// </summary>
    public partial class SpecWizardSteps : UserControl
    {
        public SpecWizardSteps()
        {
            InitializeComponent();

            this.button3.Content = 
                SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            this.button4.Content = 
                SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));

        }

        private void textStep_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock txtStep = (TextBlock)sender;
            if (null != txtStep)
            {
                // The text must equal a page DisplayName exactly, and DataContext must be a
                // SpecWizardStepsModel or the cast throws.
                string step = txtStep.Text;
                ((StepsModel.SpecWizardStepsModel)DataContext).ShowPageByPageName(step);
            }
        }


        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
        }

     
    }
}

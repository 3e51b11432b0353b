/*
 * Frame of the component library wizard: it sets the localized Cancel and Help captions, and a
 * click on a step's text moves the ComponentWizardModel in the DataContext to the page of that
 * name.
 */
using System.Windows.Controls;
using System.Windows.Input;
using MelmeTia.Utility;
using MelmeTia.ComponentLibWizard.StepsModel;

namespace MelmeTia.ComponentLibWizard.Steps
{
    /// <summary>
    /// Interaction logic for CompLibWizardStep.xaml
    /// </summary>
    public partial class CompLibWizardStep : UserControl
    {
        public CompLibWizardStep()
        {
            InitializeComponent();
            btnCancel.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Cancel"));
            btnHelp.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Help"));
        }

        private void txtStep_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock txtStep = (TextBlock)sender;
            // The page is found by the step's shown text, so that text must equal a page name the
            // model knows, and the DataContext must be a ComponentWizardModel or the cast throws.
            if (txtStep != null)
            {
                ((ComponentWizardModel)this.DataContext).ShowPageByPageName(txtStep.Text);
            }
        }
    }
}

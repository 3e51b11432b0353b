/*
 * Code-behind for the wizard's step navigation bar. The constructor sets the Cancel and Help
 * button captions from localized resources. Clicking a step title asks the step-list model held in
 * DataContext to show the page of that name.
 */
using MelmeTia.PipingLibWizard.StepsModel;
using System.Windows.Controls;
using MelmeTia.PipingLibWizard;
using MelmeTia.Utility;
using System.Xml.Serialization;
using System.Windows.Markup;
using System.Windows.Input;
using MelmeTia.Resources;

namespace MelmeTia.PipingLibWizard.Steps {
    /// <summary>
    /// PipingLibWizardStep.xaml 的交互逻辑
    /// </summary>
    public partial class PipingLibWizardStep : System.Windows.Controls.UserControl
    {
        public PipingLibWizardStep()
        {
            InitializeComponent();
            btnCancel.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            btnHelp.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));
        }
        private void txtStep_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            TextBlock blockText = (TextBlock)sender;
            if (blockText != null) {
                // The title text on screen is the key passed to ShowPageByPageName, so navigation
                // depends on the exact text each step displays.
                string strTitle = blockText.Text;
                ((PipingLibWizardStepModel)DataContext).ShowPageByPageName(strTitle);
            }
        }
    }
}

/*
 * Code-behind for the wizard's welcome page; it only builds the controls declared in its XAML.
 */
namespace MelmeTia.PipingLibWizard.Steps {
    /// <summary>
    /// PipingLibWelcomeStep.xaml 的交互逻辑
    /// </summary>
    public partial class PipingLibWelcomeStep : System.Windows.Controls.UserControl
    {
        public PipingLibWelcomeStep()
        {
            InitializeComponent();
        }
    }
}

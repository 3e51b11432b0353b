/*
 * Welcome page of the component library wizard; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace MelmeTia.ComponentLibWizard.Steps
{
    /// <summary>
    /// Interaction logic for Step01CompLibWelcome.xaml
    /// </summary>
    public partial class Step01CompLibWelcome : UserControl
    {
        public Step01CompLibWelcome()
        {
            InitializeComponent();
        }
    }
}

/*
 * Builds this wizard step's XAML-defined view through InitializeComponent and adds no behaviour of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;
using MelmeTia.CableWireLibWizard.StepsModel;
using MelmeTia.Utility;
namespace MelmeTia.CableWireLibWizard.Steps
{
    /// <summary>
    /// Interaction logic for Step01CableLibWelcome.xaml
    /// </summary>
    public partial class Step01CableLibWelcome : UserControl
    {
        public Step01CableLibWelcome()
        {            
            InitializeComponent();
        }
    }
}

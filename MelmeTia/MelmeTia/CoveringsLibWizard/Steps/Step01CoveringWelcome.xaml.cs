/*
 * Code-behind for a wizard page that only loads its XAML-defined layout and adds no behavior of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;
using MelmeTia.Utility;

namespace MelmeTia.CoveringsLibWizard.Steps
{
    /// <summary>
    /// Interaction logic for Step01CoveringWelcome.xaml
    /// </summary>
    public partial class Step01CoveringWelcome : UserControl
    {
        public Step01CoveringWelcome()
        {
            InitializeComponent();
        }
    
    }
}

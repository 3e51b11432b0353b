using System.Windows;

namespace MelmeTia
{
    /// <summary>
    /// The start: opens MainWindow (StartupUri) inside the running dispatcher.
    /// </summary>
    public partial class App : Application
    {
    }
}

using System.Windows;

namespace MelmeTia
{
    /// <summary>
    /// Lets the pages minimize and restore the main window, as MainWindow does for its own pages
    /// (StepsModelRequestSmallMainWnd / OnStepsModelRequestShowMainWnd).
    /// </summary>
    public static class RLMMainWindowMinMax
    {
        public static void MinimizeRLMWindow()
        {
            Window mainWin = MainWindow.GetRLMMainWindow();
            if (mainWin != null)
            {
                mainWin.WindowState = WindowState.Minimized;
            }
        }

        public static void RestoreRLMWindow()
        {
            Window mainWin = MainWindow.GetRLMMainWindow();
            if (mainWin != null)
            {
                mainWin.WindowState = WindowState.Normal;
                mainWin.Activate();
            }
        }
    }
}

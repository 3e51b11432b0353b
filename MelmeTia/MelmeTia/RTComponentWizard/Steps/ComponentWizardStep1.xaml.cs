/*
 * Code-behind for the first page of the component wizard. It labels the navigation buttons from
 * localized resources. Clicking a step caption asks the data context to show the page with that
 * caption. When the page loads, it checks the routing library folder: if the folder is missing, it
 * shows a message and asks the step model to switch to the file location tab; otherwise it checks
 * the database file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelmeTia.Resources;
using MelmeTia.Utility;
using MelmeTia.RTComponentWizard.StepsModel;
using System.IO;

namespace MelmeTia.RTComponentWizard.Steps
{
    /// <summary>
    /// Interaction logic for ComponentWizardStep1.xaml
    /// </summary>
    public partial class ComponentWizardStep1 : UserControl
    {
        public ComponentWizardStep1()
        {
            InitializeComponent();
            ///
            /// load std resource
            /// 
            btnHelp.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));
            // The save button shows two localized words joined by " & ", as in "Save & Finish".
            btnSave.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Save")) + " & "
                + SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Finish"));
            btnClose.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Close"));
            btnPrevious.Content = SWApiUtility.GetDispContent(RTCSResource.CMM_String_MovePrevious);
            btnNext.Content = SWApiUtility.GetDispContent(RTCSResource.CMM_String_MoveNext);

        }

        private void txtStep_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The step caption's own text is used as the page name, so captions have to match the
            // names ShowPageByPageName accepts.
            TextBlock currentTextBlock = (TextBlock)sender;
            if (currentTextBlock != null)
            {
                string strPageName = currentTextBlock.Text;
                // The DataContext is expected to be a ComponentWizardStepModel; any other type
                // makes the cast throw.
                ComponentWizardStepModel currentDataModel = (ComponentWizardStepModel)this.DataContext;
                currentDataModel.ShowPageByPageName(strPageName);
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //
            // Check the routing library directory first
            //
            if (!Directory.Exists(FileApiUtility.GetRoutingLibraryPath()))
            {
                // The message and caption come from resources, so the same dialog is shown in the
                // user's language.
                string strMessage = RTCSResource.LoadResource("CMM_RoutingLibPath_Invalid");
                string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMessage, strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                // The model is optional here: with no DataContext the message is still shown, but
                // no tab switch is requested.
                ComponentWizardStepModel stepModel = (ComponentWizardStepModel)this.DataContext;
                if (stepModel != null)
                {
                    stepModel.OnRequestShowFileLocationTab();
                }
            }
            else
            {
                // The database file is checked only when the library folder exists.
                SWApiUtility.CheckDataBaseFile();
            }
        }
    }
}

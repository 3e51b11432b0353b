using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.ConstantClasses;
using MelmeTia.Resources;
using MelmeTia.Constants;
using MelmeTia.Utility;
using MelmeTia.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Controls;

namespace MelmeTia.RTComponentWizard.Steps
{
    /// <summary>
    /// This class defines the general information of component wiz tab
    /// </summary>
    public partial class ComponentWizardStep : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentWizardStep"/> class.
        /// </summary>
        public ComponentWizardStep()
        {
            this.InitializeComponent();

            // Captions are read from resources once, at construction.
            this.btnCancel.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            this.btnHelp.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));
            this.btnFinish.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Finish"));
        }
        #region / / / Member Event Handler

        /// <summary>
        /// Texts the block_ mouse left button down.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void txtStep_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock curtxtblock = (TextBlock)sender;
            if (curtxtblock != null)
            {
                // The visible step text doubles as the page name passed to ShowPageByPageName.
                string txtname = curtxtblock.Text;

                ComponentWizardStepModel model = (ComponentWizardStepModel)this.DataContext;
                model.ShowPageByPageName(txtname);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Handles the Loaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // If the library folder is missing, the user is warned and sent to the file location
            // tab, and the database check is skipped.
            if (!System.IO.Directory.Exists(FileApiUtility.GetRoutingLibraryPath()))
            {
                string strmsg = RTCSResource.LoadResource("CMM_RoutingLibPath_Invalid");

                string strcaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                MessageBox.Show(strmsg, strcaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                ComponentWizardStepModel step1model = (ComponentWizardStepModel)this.DataContext;

                // A null DataContext shows the message but skips the redirect.
                if (step1model != null)
                {
                    step1model.OnRequestShowFileLocationTab();
                }
            }
            else
            {
                // The database check runs only after the library folder is confirmed to exist.
                SWApiUtility.CheckDataBaseFile();
            }
        }
        #endregion
    }
}

/*
 * Lets the user choose where a wizard-built component is saved: a folder beside the open model,
 * the routing library folder for the route type, or a folder picked in a browse dialog. When the
 * control loads, it takes its Step07SaveToLibraryModel from DataContext and sets the first radio,
 * text box and button states from IsLibraryPart and from whether the route is electrical. Each
 * radio click and each browse updates textBox2, then re-runs the same rule for enabling the
 * database checkbox. currentPartLocation is shared by the handlers as the cached save folder, and
 * the database choice is stored in ComponentWizard.IsSaveToDataBaseChecked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MelmeTia.Resources;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard.Steps
{
    public partial class Step07SaveToLibrary1 : UserControl
    {
        /// <summary>
        /// Set only in UserControl_Loaded, so every handler below assumes Loaded has already run.
        /// </summary>
        private Step07SaveToLibraryModel step07SaveToLibraryModel = null;
        /// <summary>
        /// Tracks the add-to-library checkbox in this class; the Checked handler flips it on each
        /// call instead of reading IsChecked.
        /// </summary>
        private bool m_bIsAddCompToLibFileChkBox = false;
        /// <summary>
        /// Folder of the open model (its full path with the last backslash segment cut off) or the
        /// last browsed folder; null until Loaded or a save-location click fills it.
        /// </summary>
        private string currentPartLocation = null;

        public Step07SaveToLibrary1()
        {
            this.InitializeComponent();
        }

        #region - Event Handler -
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast throws InvalidCastException if DataContext is any other type, and yields
            // null if DataContext is null.
            step07SaveToLibraryModel = (Step07SaveToLibraryModel)this.DataContext;

            string compType = RTCSResource.CMM_String_AssemblyFitting;
            /*Checking the component for assembley connector.*/
            if (string.Compare(step07SaveToLibraryModel.ComponentWizard.RouteType, "ElectricalRouting") == 0 &&
                string.Compare(step07SaveToLibraryModel.ComponentWizard.ComponentType, compType) == 0)
            {
                // Only an electrical route whose component type equals the assembly-fitting
                // resource string relabels textBox3 as an assembly connector.
                textBox3.Text = RTCSResource.LoadResource("CMM_String_AssemblyConnector");
            }

            if (step07SaveToLibraryModel.ComponentWizard.RouteType == "ElectricalRouting")
            {
                AddCompToLibFileChkBox.Visibility = Visibility.Visible;
            }
            else
            {
                AddCompToLibFileChkBox.Visibility = Visibility.Hidden;
            }

            // A library part starts in library mode, with textBox2 and browse button2 disabled and
            // textBox5 and button1 enabled; otherwise the control starts in save-location mode
            // with the reverse states.
            if (step07SaveToLibraryModel.IsLibraryPart == true)
            {
                if (step07SaveToLibraryModel.ComponentWizard.RouteType == "ElectricalRouting")
                {
                    m_bIsAddCompToLibFileChkBox = true;
                    AddCompToLibFileChkBox.IsChecked = true;
                }
                this.SaveLibrarayRadiobutton.IsChecked = true;
                this.textBox2.IsEnabled = false;
                this.textBox5.IsEnabled = true;
                this.button1.IsEnabled = true;
                this.button2.IsEnabled = false;
            }
            else
            {
                if (step07SaveToLibraryModel.ComponentWizard.RouteType == "ElectricalRouting")
                {
                    m_bIsAddCompToLibFileChkBox = false;
                    AddCompToLibFileChkBox.IsChecked = false;
                }
                this.SaveLocationRadioButton.IsChecked = true;
                SWApiUtility.GetModelFullPathName(out currentPartLocation);
                // Example: "C:\Parts\valve.prt" has its last backslash at index 8, so the folder
                // becomes "C:\Parts"; an empty path leaves textBox2 empty, and a path with no
                // backslash is kept whole.
                if (currentPartLocation.Length > 0)
                {
                    int index = currentPartLocation.LastIndexOf("\\");
                    if (-1 != index)
                    {
                        currentPartLocation = currentPartLocation.Substring(0, index);
                    }
                }
                this.textBox2.Text = currentPartLocation;
                this.textBox2.IsEnabled = true;
                this.textBox5.IsEnabled = false;
                this.button1.IsEnabled = false;
                this.button2.IsEnabled = true;
            }

            //set by default save to data
            step07SaveToLibraryModel.ComponentWizard.IsSaveToDataBaseChecked = false;
        }

        private void AddCompToLibFileChkBox_Checked(object sender, RoutedEventArgs e)
        {
            // Each call toggles the flag and the enabled state of textBox5 and button1 together.
            if (m_bIsAddCompToLibFileChkBox == false)
            {  
                m_bIsAddCompToLibFileChkBox = true;
                this.textBox5.IsEnabled = true;
                this.button1.IsEnabled = true;
            }
            else
            {
                m_bIsAddCompToLibFileChkBox = false;
                this.textBox5.IsEnabled = false;
                this.button1.IsEnabled = false;
            }
        }

        private void SaveLocationRadioButton_Click(object sender, RoutedEventArgs e)
        {
            // Asks for the model path only when nothing is cached. Unlike Loaded, there is no
            // length check, so an empty path goes straight to LastIndexOf.
            if (currentPartLocation == null || currentPartLocation == "")
            {
                SWApiUtility.GetModelFullPathName(out currentPartLocation);
                int index = currentPartLocation.LastIndexOf("\\");
                if (index != -1)
                {
                    currentPartLocation = currentPartLocation.Substring(0, index);
                }
                this.textBox2.Text = currentPartLocation;
            }
            else
            {
                this.textBox2.Text = currentPartLocation;
            }

            string routeType = step07SaveToLibraryModel.ComponentWizard.RouteType;
            // The database checkbox and its label are enabled only when the model accepts the
            // folder as a library location and the route is Tubing or Piping, so electrical routes
            // never enable it.
            if (step07SaveToLibraryModel.CheckLibraryFolderLocation(this.textBox2.Text) == true &&
               (routeType == "Tubing" || routeType == "Piping"))
            {
                this.SaveToDataBaseChkBox.IsEnabled = true;
                this.SaveToDataBaseLbl.IsEnabled = true;
            }
            else
            {
                this.SaveToDataBaseChkBox.IsEnabled = false;
                this.SaveToDataBaseLbl.IsEnabled = false;
            }

            // Save-location mode leaves the path editable and browsable.
            this.textBox2.IsEnabled = true;
            this.button2.IsEnabled = true;
        }

        private void SaveLibrarayRadiobutton_Click(object sender, RoutedEventArgs e)
        {
            string routeType = step07SaveToLibraryModel.ComponentWizard.RouteType;
            // Library mode shows the route type's library folder and locks the path and the browse
            // button.
            this.textBox2.Text = FileApiUtility.GetRoutingLibraryPathForRouteType(routeType);

            if (step07SaveToLibraryModel.CheckLibraryFolderLocation(this.textBox2.Text) == true &&
               (routeType == "Tubing" || routeType == "Piping"))
            {
                this.SaveToDataBaseChkBox.IsEnabled = true;
                this.SaveToDataBaseLbl.IsEnabled = true;
            }
            else
            {
                this.SaveToDataBaseChkBox.IsEnabled = false;
                this.SaveToDataBaseLbl.IsEnabled = false;
            }

            this.textBox2.IsEnabled = false;
            this.button2.IsEnabled = false;
        }

        private void Button2_Click(object sender, RoutedEventArgs e)
        {
            string currentPartName = null;
            SWApiUtility.GetModelFullPathName(out currentPartName);
            int index = currentPartName.LastIndexOf("\\");
            currentPartName = currentPartName.Substring(index + 1);

            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = false;
            // The dialog does not allow creating folders. On OK, the model gets the new folder and
            // it becomes the cached location; on cancel, textBox2 keeps its old text.
            System.Windows.Forms.DialogResult dialogResult = folderBrowserDialog.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                step07SaveToLibraryModel.SetNewPartFolderLocation(folderBrowserDialog.SelectedPath);
                currentPartLocation = folderBrowserDialog.SelectedPath;
                this.textBox2.Text = currentPartLocation;
            }

            string routeType = step07SaveToLibraryModel.ComponentWizard.RouteType;
            // This runs even when the dialog was cancelled, so the checkbox state is recomputed
            // from whatever textBox2 holds.
            if (step07SaveToLibraryModel.CheckLibraryFolderLocation(this.textBox2.Text) == true &&
               (routeType == "Tubing" || routeType == "Piping"))
            {
                this.SaveToDataBaseChkBox.IsEnabled = true;
                this.SaveToDataBaseLbl.IsEnabled = true;
            }
            else
            {
                this.SaveToDataBaseChkBox.IsEnabled = false;
                this.SaveToDataBaseLbl.IsEnabled = false;
            }
        }

        private void SaveToDataBaseChkBox_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so only true sets the flag; false and null both clear
            // it.
            if (this.SaveToDataBaseChkBox.IsChecked == true)
            {
                step07SaveToLibraryModel.ComponentWizard.IsSaveToDataBaseChecked = true;
            }
            else
            {
                step07SaveToLibraryModel.ComponentWizard.IsSaveToDataBaseChecked = false;
            }
        }
        #endregion
    }
}

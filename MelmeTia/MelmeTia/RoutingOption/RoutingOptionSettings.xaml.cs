using System;
using System.Windows;
using System.Windows.Controls;

using MelmeTia.Resources;

namespace MelmeTia.RoutingOption
{
	/// <summary>
	/// Interaction logic for RoutingOptionSettings.xaml
	/// </summary>
	public partial class RoutingOptionSettings : UserControl
	{
        // Variables
        private RoutingOptionData m_RoutingOPData = null;

        #region Construct

        /// <summary>
        /// The constructor
        /// </summary>
		public RoutingOptionSettings()
		{
			// InitializeComponent wires the handlers, but the markup sets no IsChecked and the
			// combo boxes have no items yet, so no handler runs before SetRoutingOPData.
			this.InitializeComponent();
        }

        /// <summary>
        /// After all the controls are loaded
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Set the routing option data to be the reference of m_RoutingOPData
        /// </summary>
        public void SetRoutingOPData(RoutingOptionData rtopData)
        {
            // Only the reference is kept. Every handler writes straight into this shared object,
            // with no separate apply step. It must be set before InitData, since the handlers use
            // it without a null check.
            m_RoutingOPData = rtopData;
        }

        /// <summary>
        /// Initialize all the data base on the settings
        /// </summary>
        public void InitData()
        {
            // Init all the control strings
            this.InitAllControlStrings();

            // First get the data from settings
            RoutingOptionUtility.GetRoutingSettingData(m_RoutingOPData);
            // Second init the combo box items
            this.InitComboBoxData();
        // Third init the value and UI base on the settings              
            this.InitControlsData();
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Init the combo box data
        /// </summary>
        private void InitComboBoxData()
        {
            // Initialize the combo box of degree increment
            this.combo_DegreeIncrement.Items.Add(1);
            // Items are boxed ints, so Contains and SelectedItem match only an int. A stored
            // increment is kept only if it is one of these six values.
            this.combo_DegreeIncrement.Items.Add(5);
            this.combo_DegreeIncrement.Items.Add(15);
            this.combo_DegreeIncrement.Items.Add(30);
            this.combo_DegreeIncrement.Items.Add(45);
            this.combo_DegreeIncrement.Items.Add(90);
            // Select the item of combo box
            if (this.combo_DegreeIncrement.Items.Contains(m_RoutingOPData.iDegreeIncrement))
            {
                // Setting the selection raises SelectionChanged, whose handler writes the same
                // value back into the data.
                this.combo_DegreeIncrement.SelectedItem = m_RoutingOPData.iDegreeIncrement;
            }
            // If the degree is wrong, then select the first one 
            else
            {
                // This also raises SelectionChanged, so an unlisted stored increment is
                // overwritten in the data with 1. For example, a stored 10 becomes 1.
                this.combo_DegreeIncrement.SelectedIndex = 0;
            }

            // Initialize the combo box of text size
            this.combo_TextSize.Items.Add(1);
            this.combo_TextSize.Items.Add(2);
            this.combo_TextSize.Items.Add(3);
            this.combo_TextSize.Items.Add(4);
            this.combo_TextSize.Items.Add(5);
            this.combo_TextSize.Items.Add(6);
            this.combo_TextSize.Items.Add(7);
            this.combo_TextSize.Items.Add(8);
            this.combo_TextSize.Items.Add(9);
            this.combo_TextSize.Items.Add(10);

            // Select the item of combo box
            int textSize = (int)m_RoutingOPData.dTextSize;
            // The cast is needed because the items are boxed ints, and a boxed double never equals
            // them. The equality check rejects fractions: 2.5 truncates to 2, fails 2 == 2.5 and
            // falls to the first item.
            if (textSize == m_RoutingOPData.dTextSize && this.combo_TextSize.Items.Contains(textSize))
            {
                this.combo_TextSize.SelectedItem = textSize;
            }
            else
            {
                // Through SelectionChanged this writes 1.0 into dTextSize, so a size like 2.5 or
                // 12 is replaced in the data.
                this.combo_TextSize.SelectedIndex = 0;
            }          
        }

        /// <summary>
        /// Init the controls data 
        /// </summary>
        private void InitControlsData()
        {
            // Initiate all the data base on the setting and show it
            if (m_RoutingOPData.bDropFlange)
            {
                // Setting IsChecked to true raises Checked, whose handler writes the same flag
                // back. Setting false on a checkbox that is still unchecked raises nothing.
                this.chb_DropFlange.IsChecked = true;
            }
            else
            {
                this.chb_DropFlange.IsChecked = false;
            }

            if (m_RoutingOPData.bDropClip)
            {
                this.chb_DropClip.IsChecked = true;
            }
            else
            {
                this.chb_DropClip.IsChecked = false;
            }

            if (m_RoutingOPData.bDefaultDocForRoute)
            {
                this.chb_DefaultDocForRoute.IsChecked = true;
            }
            else
            {
                this.chb_DefaultDocForRoute.IsChecked = false;
            }

            if (m_RoutingOPData.bAutoCreateFillet)
            {
                this.chb_AutoCreateFillet.IsChecked = true;
            }
            else
            {
                this.chb_AutoCreateFillet.IsChecked = false;
            }

            if (m_RoutingOPData.bAutoAddDimForStub)
            {
                this.chb_AutoAddDimForStub.IsChecked = true;
            }
            else
            {
                this.chb_AutoAddDimForStub.IsChecked = false;
            }

            // Each child option is set before its parent. The parent's else branch then unchecks
            // the child, which raises the child's Unchecked handler and clears its flag in the
            // data. In the reverse order a child could end up checked under a disabled parent.
            if (m_RoutingOPData.bDisplayErrBalloon)
            {
                this.chb_DisplayErrBalloon.IsChecked = true;
            }
            else
            {
                this.chb_DisplayErrBalloon.IsChecked = false;
            }

            if (m_RoutingOPData.bEnableErrCheck)
            {
                this.chb_EnableErrCheck.IsChecked = true;
            }
            else
            {
                this.chb_EnableErrCheck.IsChecked = false;
                this.chb_DisplayErrBalloon.IsEnabled = false;
                // If the balloon was just checked, this raises its Unchecked handler. After
                // loading, bDisplayErrBalloon is therefore false whenever bEnableErrCheck is
                // false.
                this.chb_DisplayErrBalloon.IsChecked = false;
            }

            if (m_RoutingOPData.bCoveringInBOM)
            {
                this.chb_CoveringInBOM.IsChecked = true;
            }
            else
            {
                this.chb_CoveringInBOM.IsChecked = false;
            }

            // Auto-naming is set before part saving, and part saving before assembly saving, so
            // each parent's else branch has the final say.
            if (m_RoutingOPData.bAutoNameForPart)
            {
                this.chb_AutoNameForPart.IsChecked = true;
            }
            else
            {
                this.chb_AutoNameForPart.IsChecked = false;
            }

            if (m_RoutingOPData.bSavePartExt)
            {
                this.chb_SavePartExt.IsChecked = true;
            }
            else
            {
                this.chb_SavePartExt.IsChecked = false;
                this.chb_AutoNameForPart.IsEnabled = false;
                this.chb_AutoNameForPart.IsChecked = false;
            }

            if (m_RoutingOPData.bSaveAssExt)
            {
                this.chb_SaveAssExt.IsChecked = true;
            }
            else
            {
                this.chb_SaveAssExt.IsChecked = false;
                this.chb_SavePartExt.IsEnabled = false;
                // Example: bSaveAssExt false with bSavePartExt true. The earlier branch checked
                // part saving, so this raises chb_SavePartExt_Unchecked. That clears bSavePartExt,
                // unchecks auto-naming and so clears bAutoNameForPart too.
                this.chb_SavePartExt.IsChecked = false;
                this.chb_AutoNameForPart.IsEnabled = false;
                this.chb_AutoNameForPart.IsChecked = false;
            }

            if (m_RoutingOPData.bUseTriad)
            {
                this.chb_UseTriad.IsChecked = true;
            }
            else
            {
                this.chb_UseTriad.IsChecked = false;
            }

            if (m_RoutingOPData.bCreateCustomFitting)
            {
                this.chb_CreateCustomFitting.IsChecked = true;
            }
            else
            {
                this.chb_CreateCustomFitting.IsChecked = false;
            }

            if (m_RoutingOPData.bCreatePipe)
            {
                this.chb_CreatePipe.IsChecked = true;
            }
            else
            {
                this.chb_CreatePipe.IsChecked = false;
            }

            // Init the slack percentage
            this.InitSlackPercentage();
        }

        /// <summary>
        /// Init the slack percentage
        /// </summary>
        private void InitSlackPercentage()
        {
            try
            {
                double per = Convert.ToDouble(m_RoutingOPData.strSlackPer);
                if (per < 0)
                {
                    // Only the displayed text is clamped; strSlackPer keeps its stored value until
                    // the box loses focus. A stored "150" shows as "100" but stays "150" in the
                    // data.
                    this.txt_SlackPer.Text = "0";
                }
                else if (per > 100)
                {
                    this.txt_SlackPer.Text = "100";
                }
                else
                {
                    // This reformats the parsed number, so "050" shows as "50".
                    this.txt_SlackPer.Text = per.ToString();
                }
            }
            catch
            {
                this.txt_SlackPer.Text = "0";
            }
        }

        /// <summary>
        /// Initiate all the control strings
        /// </summary>
        private void InitAllControlStrings()
        {
            // This runs first in InitData, so the labels are in place before the checkboxes and
            // lists are filled.
            this.chb_DropFlange.Content = RTCSResource.LoadResource("RTOP_RTSETTING_DropFlange");
            this.chb_DropClip.Content = RTCSResource.LoadResource("RTOP_RTSETTING_DropClip");
            this.chb_DefaultDocForRoute.Content = RTCSResource.LoadResource("RTOP_RTSETTING_DefaultDocForRoute");
            this.chb_AutoCreateFillet.Content = RTCSResource.LoadResource("RTOP_RTSETTING_AutoCreateFillet");
            this.chb_AutoAddDimForStub.Content = RTCSResource.LoadResource("RTOP_RTSETTING_AutoAddDimForStub");
            this.chb_EnableErrCheck.Content = RTCSResource.LoadResource("RTOP_RTSETTING_EnableErrCheck");
            this.chb_DisplayErrBalloon.Content = RTCSResource.LoadResource("RTOP_RTSETTING_ErrBalloon");
            this.chb_CoveringInBOM.Content = RTCSResource.LoadResource("RTOP_RTSETTING_CovInBOM");
            this.chb_SaveAssExt.Content = RTCSResource.LoadResource("RTOP_RTSETTING_SaveAssExt");
            this.chb_SavePartExt.Content = RTCSResource.LoadResource("RTOP_RTSETTING_SavePartExt");
            this.chb_AutoNameForPart.Content = RTCSResource.LoadResource("RTOP_RTSETTING_AutoNameForPart");
            this.chb_UseTriad.Content = RTCSResource.LoadResource("RTOP_RTSETTING_UseTriad");
            this.lb_DegreeIncrement.Content = RTCSResource.LoadResource("RTOP_RTSETTING_DegreeIncrement");
            this.lb_TextSize.Content = RTCSResource.LoadResource("RTOP_RTSETTING_TextSize");
            this.chb_CreateCustomFitting.Content = RTCSResource.LoadResource("RTOP_RTSETTING_CustomFitting");
            this.chb_CreatePipe.Content = RTCSResource.LoadResource("RTOP_RTSETTING_CreatePipe");
            this.chb_EnableMBRCable.Content = RTCSResource.LoadResource("RTOP_RTSETTING_EnableMBRCable");
            this.chb_EnableMBRWire.Content = RTCSResource.LoadResource("RTOP_RTSETTING_EnableMBRWire");
            this.lb_SlackPer.Content = RTCSResource.LoadResource("RTOP_RTSETTING_SlackPer");
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Defines whether to drop flanges.
        /// </summary>
        private void chb_DropFlange_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bDropFlange = true;
        }

        /// <summary>
        /// Defines whether to drop flanges.
        /// </summary>
        private void chb_DropFlange_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bDropFlange = false;
        }

        /// <summary>
        /// Defines whether to drop clips.
        /// </summary>
        private void chb_DropClip_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bDropClip = true;
        }

        /// <summary>
        /// Defines whether to drop clips.
        /// </summary>
        private void chb_DropClip_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bDropClip = false;
        }

        /// <summary>
        /// Defines whether to use the default doc for routes.
        /// </summary>
        private void chb_DefaultDocForRoute_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bDefaultDocForRoute = true;
        }

        /// <summary>
        /// Defines whether to use the default doc for routes.
        /// </summary>
        private void chb_DefaultDocForRoute_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bDefaultDocForRoute = false;
        }

        /// <summary>
        /// Defines whether to automatically create fillets.
        /// </summary>
        private void chb_AutoCreateFillet_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bAutoCreateFillet = true;
        }

        /// <summary>
        /// Defines whether to automatically create fillets.
        /// </summary>
        private void chb_AutoCreateFillet_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bAutoCreateFillet = false;
        }

        /// <summary>
        /// Defines whether to automatically add dimensions to stubs.
        /// </summary>
        private void chb_AutoAddDimForStub_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bAutoAddDimForStub = true;
        }

        /// <summary>
        /// Defines whether to automatically add dimensions to stubs.
        /// </summary>
        private void chb_AutoAddDimForStub_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bAutoAddDimForStub = false;
        }

        /// <summary>
        /// Defines whether to enable the error check.
        /// </summary>
        private void chb_EnableErrCheck_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bEnableErrCheck = true;

            this.chb_DisplayErrBalloon.IsEnabled = true;
        }

        /// <summary>
        /// Defines whether to enable the error check.
        /// </summary>
        private void chb_EnableErrCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bEnableErrCheck = false;

            // Only IsEnabled changes here. The balloon's checked state and bDisplayErrBalloon are
            // left as they are.
            this.chb_DisplayErrBalloon.IsEnabled = false;
        }

        /// <summary>
        /// Defines whether to display errors as balloons.
        /// </summary>
        private void chb_DisplayErrBalloon_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bDisplayErrBalloon = true;
        }

        /// <summary>
        /// Defines whether to display errors as balloons.
        /// </summary>
        private void chb_DisplayErrBalloon_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bDisplayErrBalloon = false;
        }

        /// <summary>
        /// Defines whether to include coverings in the BOM.
        /// </summary>
        private void chb_CoveringInBOM_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bCoveringInBOM = true;
        }

        /// <summary>
        /// Defines whether to include coverings in the BOM.
        /// </summary>
        private void chb_CoveringInBOM_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bCoveringInBOM = false;
        }

        /// <summary>
        /// Defines whether to save assemblies externally.
        /// </summary>
        private void chb_SaveAssExt_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bSaveAssExt = true;

            // Only part saving is re-enabled. Auto-naming stays disabled until part saving is
            // checked.
            this.chb_SavePartExt.IsEnabled = true;
        }

        /// <summary>
        /// Defines whether to save assemblies externally.
        /// </summary>
        private void chb_SaveAssExt_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bSaveAssExt = false;

            // This raises chb_SavePartExt_Unchecked, which already clears bSavePartExt and
            // auto-naming. The next lines still cover the case where part saving was already
            // unchecked, so no event fires.
            this.chb_SavePartExt.IsChecked = false;
            this.chb_SavePartExt.IsEnabled = false;
            this.chb_AutoNameForPart.IsChecked = false;
            this.chb_AutoNameForPart.IsEnabled = false;
        }

        /// <summary>
        /// Defines whether to save parts externally.
        /// </summary>
        private void chb_SavePartExt_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bSavePartExt = true;

            this.chb_AutoNameForPart.IsEnabled = true;
        }

        /// <summary>
        /// Defines whether to save parts externally.
        /// </summary>
        private void chb_SavePartExt_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bSavePartExt = false;

            this.chb_AutoNameForPart.IsChecked = false;
            this.chb_AutoNameForPart.IsEnabled = false;
        }

        /// <summary>
        /// Defines whether to auto name parts.
        /// </summary>
        private void chb_AutoNameForPart_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bAutoNameForPart = true;
        }

        /// <summary>
        /// Defines whether to auto name parts.
        /// </summary>
        private void chb_AutoNameForPart_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bAutoNameForPart = false;
        }

        /// <summary>
        /// Defines whether to use a triad.
        /// </summary>
        private void chb_UseTriad_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bUseTriad = true;
        }

        /// <summary>
        /// Defines whether to use a triad.
        /// </summary>
        private void chb_UseTriad_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bUseTriad = false;
        }

        /// <summary>
        /// Called when selected combo box is changed.
        /// </summary>
        private void combo_DegreeIncrement_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // With no SelectedValuePath, SelectedValue is the int item itself. This also runs
                // during InitComboBoxData when the selection is first set. On failure the empty
                // catch leaves the stored value unchanged.
                m_RoutingOPData.iDegreeIncrement = Convert.ToInt32(this.combo_DegreeIncrement.SelectedValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called when selected combo box is changed.
        /// </summary>
        private void combo_TextSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Items are ints but the option is a double, so the size is widened here.
                m_RoutingOPData.dTextSize = Convert.ToDouble(this.combo_TextSize.SelectedValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Defines whether to create custom fittings.
        /// </summary>
        private void chb_CreateCustomFitting_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bCreateCustomFitting = true;
        }

        /// <summary>
        /// Defines whether to create custom fittings.
        /// </summary>
        private void chb_CreateCustomFitting_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bCreateCustomFitting = false;
        }

        /// <summary>
        /// Defines whether to create pipes.
        /// </summary>
        private void chb_CreatePipe_Checked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bCreatePipe = true;
        }

        /// <summary>
        /// Defines whether to create pipes.
        /// </summary>
        private void chb_CreatePipe_Unchecked(object sender, RoutedEventArgs e)
        {
            m_RoutingOPData.bCreatePipe = false;
        }

        /// <summary>
        /// Enables the wire option when the cable option is checked.
        /// </summary>
        private void chb_EnableMBRCable_Checked(object sender, RoutedEventArgs e)
        {
            // The cable and wire options are never read from or written to the options object.
            // Only the wire checkbox's enabled state follows the cable checkbox.
            this.chb_EnableMBRWire.IsEnabled = true;
        }

        /// <summary>
        /// Disables and unchecks the wire option when the cable option is unchecked.
        /// </summary>
        private void chb_EnableMBRCable_Unchecked(object sender, RoutedEventArgs e)
        {
            this.chb_EnableMBRWire.IsEnabled = false;
            // This raises the wire's Unchecked handler, which is empty, so nothing changes in the
            // data.
            this.chb_EnableMBRWire.IsChecked = false;
        }

        /// <summary>
        /// Called when the wire option is checked.
        /// </summary>
        private void chb_EnableMBRWire_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Called when the wire option is unchecked.
        /// </summary>
        private void chb_EnableMBRWire_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Called when the text box loses focus
        /// </summary>
        private void txt_SlackPer_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // The slack percentage
                double per = Convert.ToDouble(this.txt_SlackPer.Text);

                // Percentage is out of range
                if (per < 0)
                {
                    string msg = RTCSResource.LoadResource("RTOP_RTSETTING_PercentageRange");
                    string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                    // The message box is modal, so the text is corrected only after the user
                    // closes it.
                    MessageBox.Show(msg,
                                    caption,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Warning);

                    // Update the percentage
                    this.txt_SlackPer.Text = "0";

                    // Writing back the corrected text keeps the data equal to what the box shows.
                    this.m_RoutingOPData.strSlackPer = this.txt_SlackPer.Text;
                }
                else if (per > 100)
                {
                    string msg = RTCSResource.LoadResource("RTOP_RTSETTING_PercentageRange");
                    string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                    MessageBox.Show(msg,
                                    caption,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Warning);

                    // Update the percentage
                    this.txt_SlackPer.Text = "100";

                    this.m_RoutingOPData.strSlackPer = this.txt_SlackPer.Text;
                }
                else
                {
                    // Update to the routing option data
                    this.m_RoutingOPData.strSlackPer = this.txt_SlackPer.Text;
                }

            }
            catch
            {
                string msg = RTCSResource.LoadResource("RTOP_RTSETTING_WrongPercentage");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                MessageBox.Show(msg,
                                caption,
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);

                // Re-new the percentage
                this.txt_SlackPer.Text = this.m_RoutingOPData.strSlackPer;
            }
        }

        #endregion
    }
}

/*
 * Dialog that lists geometry names in a combo box and, on OK, stores the chosen name as the
 * feature to edit on the parent step's component wizard. InitComboBoxList must run before the user
 * can press OK, since OK reads the parent set there.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;

namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// MessageWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MessageWindow : Window
    {
        #region Members
        /// <summary>
        /// Step model set by InitComboBoxList; OK writes the selection into its ComponentWizard.
        /// </summary>
        private MelmeTia.RTComponentWizard.StepsModel.WizardPageStepModelBase m_ParentControl;
        #endregion

        /// <summary>
        /// The constructor
        /// </summary>
        public MessageWindow()
        {
            InitializeComponent();

            CancelBtn.Content = MelmeTia.Utility.SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Cancel"));
            OKBtn.Content = MelmeTia.Utility.SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_OK"));
        }

        /// <summary>
        /// The function to intialize the combox list.
        /// </summary>
        public void InitComboBoxList(List<string> arrGeometry, MelmeTia.RTComponentWizard.StepsModel.WizardPageStepModelBase ParentControl, string strLableInfor)
        {
            this.txtGeometryInfor.Text = strLableInfor;
            // Items are appended to whatever the list already holds, in the order given.
            for (int i = 0; i < arrGeometry.Count; i++)
            {
                this.GeometryList.Items.Add(arrGeometry[i]);
            }
            // Preselects the first entry so OK has a name to store even if the user picks nothing.
            GeometryList.SelectedIndex = 0;
            m_ParentControl = ParentControl;
        }

        #region 成员事件
        /// <summary>
        /// Handles the "OK" button's "Click" event.
        /// </summary>
        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            // The combo box text is taken as the chosen feature name.
            m_ParentControl.ComponentWizard.ToBeEditFeatureName = this.GeometryList.Text;
            // Setting DialogResult makes ShowDialog return true; Cancel makes it return false.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Handles the "Cancel" button's "Click" event. 
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion

    }
}

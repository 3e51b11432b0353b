/*
 * Shows a modal message box like RTMessageBox, with an optional fourth option and a "do not show
 * again" checkbox. RTShowMessageBox1.Show builds the window and a ResultObject1, runs
 * InitMessageBoxUI, blocks in ShowDialog and returns whatever a click handler or Window_Closing
 * wrote into the holder. The length of arrBtnContent selects the layout. Exactly four labels show
 * btn_Down and the second checkbox in three 60-unit rows; any other count collapses the third row
 * and shows the first checkbox. Checkbox states live in static fields, so callers read them
 * through the static getters after Show returns, and the states carry over to later boxes.
 */
using System.Windows;
using System.Windows.Controls;
using MelmeTia.Utility;
using MelmeTia.Resources;
using SolidWorks.Interop.sldworks;

namespace MelmeTia.LibManagerUtilityPage
{
    public partial class RTMessageBox1 : Window
    {
        /// <summary>
        /// Plays the same role as in RTMessageBox: the click and close handlers map a slot to a
        /// result through this value.
        /// </summary>
        private MessageBoxButton m_Button;
        private ResultObject1 m_Result;
        /// <summary>
        /// Number of labels passed to the array overload. A value of 4 selects the four-option
        /// layout and makes btn_SecondOption_Click answer OK instead of No. It stays 0 when the
        /// resource-label overload is used.
        /// </summary>
        private int m_ArrBtnCount; // message box with 4 buttons
        /// <summary>
        /// Static, so the value belongs to the class, not to one window. It survives the dialog
        /// closing and is shared by every RTMessageBox1, and a new box shown without a click keeps
        /// the previous value.
        /// </summary>
        private static bool m_bIsCheckBox1Checked = false;
        private static bool m_bIsCheckBox2Checked = false;

        public RTMessageBox1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Labels the buttons with resource strings in the same slots as the array overload's
        /// three-button path. It leaves rows, checkboxes and btn_Down as the XAML defines them and
        /// does not resize the window. The middle and left slots are set through Text, the right
        /// slot through Content.
        /// </summary>
        public void InitMessageBoxUI(ref ResultObject1 Result, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            m_Result = Result;

            Title = caption;
            txtMsg.Text = messageBoxText;
            m_Button = button;

            switch (button)
            {
                case MessageBoxButton.OK:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Visibility = Visibility.Hidden;
                    btn_Right.Content = RTCSResource.LoadResource("CMM_RTMessageBox_OK");
                    break;

                case MessageBoxButton.OKCancel:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Text = RTCSResource.LoadResource("CMM_RTMessageBox_OK");
                    btn_Right.Content = RTCSResource.LoadResource("CMM_RTMessageBox_Cancel");
                    break;

                case MessageBoxButton.YesNo:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Text = RTCSResource.LoadResource("CMM_RTMessageBox_Yes");
                    btn_Right.Content = RTCSResource.LoadResource("CMM_RTMessageBox_No");
                    break;

                case MessageBoxButton.YesNoCancel:
                    btn_left.Text = RTCSResource.LoadResource("CMM_RTMessageBox_Yes");
                    btn_Middle.Text = RTCSResource.LoadResource("CMM_RTMessageBox_No");
                    btn_Right.Content = RTCSResource.LoadResource("CMM_RTMessageBox_Cancel");
                    break;
            }

            Image img = null;

            switch (icon)
            {
                case MessageBoxImage.Error:
                    img = this.FindResource("errorImage") as Image;
                    break;
                case MessageBoxImage.Information:
                    img = this.FindResource("inforImage") as Image;
                    break;
                case MessageBoxImage.Question:
                    img = this.FindResource("quesImage") as Image;
                    break;
                case MessageBoxImage.Warning:
                    img = this.FindResource("warningImage") as Image;
                    break;
            }

            if (img != null)
            {
                msgImage.Source = img.Source;
            }
        }

        /// <summary>
        /// Sizes the window by the active SolidWorks document type: 450x300 for an assembly,
        /// 450x280 otherwise. Unlike the RTMessageBox version, it leaves the text area at its XAML
        /// size.
        /// </summary>
        public void ResizeMessageBox()
        {
            e_CurrentDocumentType eCurrentDoc = SWApiUtility.GetCurrentDocumentType();
            if (eCurrentDoc == e_CurrentDocumentType.e_swAssembly)
            {
                this.Height = 300;
                this.Width = 450;
            }
            else
            {
                this.Height = 280;
                this.Width = 450;
            }
        }

        /// <summary>
        /// Sets up the layout before the text and buttons: first the rows and checkboxes from the
        /// label count, then the window size, then the labels and icon. A null arrBtnContent throws
        /// at the Length read, before anything is shown.
        /// </summary>
        public void InitMessageBoxUI(ref ResultObject1 Result, string messageBoxText, string caption, MessageBoxButton button, string[] arrBtnContent, MessageBoxImage icon, bool showSaveBtnMsg)
        {
            m_Result = Result;
            m_ArrBtnCount = arrBtnContent.Length; // message box with 4 buttons
            if (m_ArrBtnCount == 4) // message box with 4 buttons
            {
                // Four-option layout: three rows of 60 with 440-wide buttons stack the left,
                // middle and down options. The first checkbox is hidden, so only
                // Chk2DoNotShowAgain can record a choice.
                System.Windows.GridLength gridLength = new System.Windows.GridLength(60);
                btn_Down.Visibility = Visibility.Visible;
                Chk2DoNotShowAgain.Visibility = Visibility.Visible;
                Chk1DoNotShowAgain.Visibility = Visibility.Hidden;
                Row0.Height = gridLength;
                Row1.Height = gridLength;
                Row2.Height = gridLength;
                Row2.Height = gridLength;
                btn_left.Width = 440;
                btn_Middle.Width = 440;
                btn_Down.Width = 440;
            }
            else
            {
                System.Windows.GridLength gridLength = new System.Windows.GridLength(60);
                btn_Down.Visibility = Visibility.Hidden;
                Chk1DoNotShowAgain.Visibility = Visibility.Visible;
                Chk2DoNotShowAgain.Visibility = Visibility.Hidden;
                Row0.Height = gridLength;
                Row1.Height = gridLength;
                // A zero height collapses the third row that holds btn_Down, leaving two option
                // rows with 410-wide buttons.
                gridLength = new System.Windows.GridLength(0);
                Row2.Height = gridLength;
                btn_left.Width = 410;
                btn_Middle.Width = 410;
                btn_Down.Width = 410;
            }

            // Document-type sizing replaces the fixed 490x320 checkbox size; the two are never
            // both applied.
            if (showSaveBtnMsg == true)
            {
                this.ResizeMessageBox();
            }
            else
            {
                this.IncreaseMesageBoxHeight();
            }


            Title = caption;
            txtMsg.Text = messageBoxText;
            m_Button = button;

            // Labels fill the visible slots from left to right. YesNoCancel needs 3 labels, or 4
            // in the four-option layout; with four labels, [0] goes on the left, [1] in the
            // middle, [2] on the down button and [3] on the right. Too few entries throw
            // IndexOutOfRangeException.
            switch (button)
            {
                case MessageBoxButton.OK:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Visibility = Visibility.Hidden;
                    btn_Right.Content = arrBtnContent[0];
                    break;

                case MessageBoxButton.OKCancel:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Text = arrBtnContent[0];
                    btn_Right.Content = arrBtnContent[1];
                    break;

                case MessageBoxButton.YesNo:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Text = arrBtnContent[0];
                    btn_Right.Content = arrBtnContent[1];
                    break;

                case MessageBoxButton.YesNoCancel:
                    btn_left.Text = arrBtnContent[0];
                    btn_Middle.Text = arrBtnContent[1];
                    if (m_ArrBtnCount == 4) // message box with 4 buttons
                    {
                        btn_Down.Text = arrBtnContent[2];
                        btn_Right.Content = arrBtnContent[3];
                    }
                    else
                    {
                        btn_Right.Content = arrBtnContent[2];
                    }
                    break;
            }

            Image img = null;

            switch (icon)
            {
                case MessageBoxImage.Error:
                    img = this.FindResource("errorImage") as Image;
                    break;
                case MessageBoxImage.Information:
                    img = this.FindResource("inforImage") as Image;
                    break;
                case MessageBoxImage.Question:
                    img = this.FindResource("quesImage") as Image;
                    break;
                case MessageBoxImage.Warning:
                    img = this.FindResource("warningImage") as Image;
                    break;
            }

            if (img != null)
            {
                msgImage.Source = img.Source;
            }
        }

        // Return respective values based on button clicked
        private void btn_left_Click(object sender, RoutedEventArgs e)
        {
            // The left slot means Yes in every layout that shows it, so the result does not depend
            // on m_Button.
            m_Result.Result = MessageBoxResult.Yes;
            // A non-null DialogResult marks a close by button, so Window_Closing keeps the result
            // just written.
            this.DialogResult = false;
            this.Close();
        }

        private void btn_Middle_Click(object sender, RoutedEventArgs e)
        {
            switch (m_Button)
            {
                case MessageBoxButton.OKCancel:
                    m_Result.Result = MessageBoxResult.OK;
                    break;

                case MessageBoxButton.YesNo:
                    m_Result.Result = MessageBoxResult.Yes;
                    break;

                case MessageBoxButton.YesNoCancel:
                    m_Result.Result = MessageBoxResult.No;
                    break;
                default:
                    break;
            }

            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// The right slot always carries the last label, so it answers OK for a single button and
        /// Cancel or No otherwise.
        /// </summary>
        private void btn_Right_Click(object sender, RoutedEventArgs e)
        {
            switch (m_Button)
            {
                case MessageBoxButton.OK:
                    m_Result.Result = MessageBoxResult.OK;
                    break;

                case MessageBoxButton.OKCancel:
                    m_Result.Result = MessageBoxResult.Cancel;
                    break;

                case MessageBoxButton.YesNo:
                    m_Result.Result = MessageBoxResult.No;
                    break;

                case MessageBoxButton.YesNoCancel:
                    m_Result.Result = MessageBoxResult.Cancel;
                    break;
            }
            this.DialogResult = false;
            this.Close();
        }

        // Second option of the message box with 4 buttons
        public void btn_SecondOption_Click(object sender, RoutedEventArgs e)
        {
            // With four labels this option answers OK, so callers can tell it apart from Yes, No
            // and Cancel. Otherwise it answers No, the same as the middle slot in YesNoCancel.
            if (m_ArrBtnCount == 4)
            {
                m_Result.Result = MessageBoxResult.OK;
                this.DialogResult = false;
                this.Close();
            }
            else
            {
                m_Result.Result = MessageBoxResult.No;
                this.DialogResult = false;
                this.Close();
            }
        }

        /// <summary>
        /// Runs on every close, including after a button handler; DialogResult stays null only when
        /// no button was used. The m_Result check stops a window closed before InitMessageBoxUI
        /// from dereferencing null. The fallback maps such a close to Cancel, or to No for YesNo.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //To fix the issue of user x click on message box without giving confirmation,
            
            if (DialogResult == null && m_Result != null)
            {
                switch (m_Button)
                {
                    case MessageBoxButton.OK:
                        m_Result.Result = MessageBoxResult.Cancel;
                        break;

                    case MessageBoxButton.OKCancel:
                        m_Result.Result = MessageBoxResult.Cancel;
                        break;

                    case MessageBoxButton.YesNo:
                        m_Result.Result = MessageBoxResult.No;
                        break;

                    case MessageBoxButton.YesNoCancel:
                        m_Result.Result = MessageBoxResult.Cancel;
                        break;
                }
            }
        }

        public void IncreaseMesageBoxHeight() // increase message box height to accommodate checkbox "do not show this msg again"
        {
            // 490x320 leaves room for the message above the options and the checkbox row under them.
            this.Height = 320;
            this.Width = 490;
        }

        private void ChkBox1_Clicked(object sender, RoutedEventArgs e) // checkbox1 is clicked
        {
            // IsChecked is a nullable bool, and comparing it with true turns both unchecked and
            // indeterminate into false. Only a click updates the static copy.
            m_bIsCheckBox1Checked = Chk1DoNotShowAgain.IsChecked == true;
        }

        /// <summary>
        /// Returns the state left by the last click on checkbox 1 in any RTMessageBox1, so call it
        /// after Show returns.
        /// </summary>
        public static bool GetDoNotShowAgainCheckStatus1() //to find if corresponding checkbox is checked
        {
            return m_bIsCheckBox1Checked;
        }

        private void ChkBox2_Clicked(object sender, RoutedEventArgs e) // checkbox2 is clicked
        {
            m_bIsCheckBox2Checked = Chk2DoNotShowAgain.IsChecked == true;
        }

        /// <summary>
        /// Counterpart for checkbox 2, which only the four-option layout shows.
        /// </summary>
        public static bool GetDoNotShowAgainCheckStatus2() // to find if corresponding checkbox is checked
        {
            return m_bIsCheckBox2Checked;
        }
    }

    /// <summary>
    /// Result holder for RTMessageBox1, separate from ResultObject. It stays MessageBoxResult.None
    /// until a handler writes it.
    /// </summary>
    public class ResultObject1
    {
        private MessageBoxResult m_Result;

        public MessageBoxResult Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }
    }

    /// <summary>
    /// Each call creates a fresh window, so only the checkbox statics carry state from one call to
    /// the next.
    /// </summary>
    public class RTShowMessageBox1 // invoke message box with 4 buttons and "Do not show this message again" checkbox
    {
        private RTShowMessageBox1()
        {
        }
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            RTMessageBox1 msg = new RTMessageBox1();
            ResultObject1 Result = new ResultObject1();
            msg.InitMessageBoxUI(ref Result, messageBoxText, caption, button, icon);
            msg.ShowDialog();
            return Result.Result;
        }
        /// <summary>
        /// With four labels and YesNoCancel, the possible answers are Yes, No, Cancel and OK from
        /// btn_SecondOption_Click. showSaveBtnMsg chooses document-type sizing instead of the fixed
        /// 490x320.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, string[] arrBtnContent, MessageBoxImage icon, bool showSaveBtnMsg = false)
        {
            RTMessageBox1 msg = new RTMessageBox1();
            ResultObject1 Result = new ResultObject1();
            msg.InitMessageBoxUI(ref Result, messageBoxText, caption, button, arrBtnContent, icon, showSaveBtnMsg);
            msg.ShowDialog();
            return Result.Result;
        }
    }
}

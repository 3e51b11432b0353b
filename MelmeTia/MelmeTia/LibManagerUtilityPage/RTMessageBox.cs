/*
 * Shows a custom modal message box and reports the chosen button as a MessageBoxResult.
 * RTShowMessageBox.Show creates an RTMessageBox and a ResultObject and passes the holder to
 * InitMessageBoxUI, which stores it and sets the caption, text, button labels and icon. Show then
 * blocks in ShowDialog. A click handler writes the answer into the shared holder, or
 * Window_Closing does when the window is shut without a button, and Show returns that answer once
 * the dialog ends. InitMessageBoxUI must run before the window is shown, because every handler
 * writes through the stored holder.
 */
using System.Windows;
using System.Windows.Controls;
using MelmeTia.Utility;
using MelmeTia.Resources;
using SolidWorks.Interop.sldworks;

namespace MelmeTia.LibManagerUtilityPage
{
    public partial class RTMessageBox : Window
    {
        /// <summary>
        /// Button set chosen at init. The click and close handlers switch on it to turn a slot
        /// (left, middle or right) into a MessageBoxResult, so one slot can mean different answers:
        /// the middle slot is OK for OKCancel but No for YesNoCancel.
        /// </summary>
        private MessageBoxButton m_Button;
        /// <summary>
        /// Holder owned by the caller of Show. The window only writes into it, and the caller reads
        /// it after ShowDialog returns. It is null until InitMessageBoxUI runs.
        /// </summary>
        private ResultObject m_Result;

        public RTMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Labels the buttons from resource strings, filling from the right. OK uses only the right
        /// slot, the two-button sets use the middle and right slots, and YesNoCancel uses all
        /// three. A button value outside these four cases leaves the XAML defaults untouched.
        /// </summary>
        public void InitMessageBoxUI(ref ResultObject Result, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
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
                    btn_Middle.Content = RTCSResource.LoadResource("CMM_RTMessageBox_OK");
                    btn_Right.Content = RTCSResource.LoadResource("CMM_RTMessageBox_Cancel");
                    break;

                case MessageBoxButton.YesNo:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Content = RTCSResource.LoadResource("CMM_RTMessageBox_Yes");
                    btn_Right.Content = RTCSResource.LoadResource("CMM_RTMessageBox_No");
                    break;

                case MessageBoxButton.YesNoCancel:
                    btn_left.Content = RTCSResource.LoadResource("CMM_RTMessageBox_Yes");
                    btn_Middle.Content = RTCSResource.LoadResource("CMM_RTMessageBox_No");
                    btn_Right.Content = RTCSResource.LoadResource("CMM_RTMessageBox_Cancel");
                    break;
            }

            // Only Error, Information, Question and Warning pick an image. MessageBoxImage.None
            // leaves img null, so msgImage keeps the source the XAML gives it. Aliases such as
            // Stop or Exclamation share these enum values and land in the same cases.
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
        /// Sizes the window by the active SolidWorks document type. An assembly gets a 450x240
        /// window with a 370x160 text area; anything else gets 400x190 with 320x110. In both cases
        /// the text stays 80 units narrower than the window.
        /// </summary>
        public void ResizeMessageBox()
        {
            e_CurrentDocumentType eCurrentDoc = SWApiUtility.GetCurrentDocumentType();
            if (eCurrentDoc == e_CurrentDocumentType.e_swAssembly)
            {
                this.Height = 240;
                this.Width = 450;
                txtMsg.Height = 160;
                txtMsg.Width = 370;
            }
            else
            {
                this.Height = 190;
                this.Width = 400;
                txtMsg.Height = 110;
                txtMsg.Width = 320;
            }
        }

        /// <summary>
        /// Works like the resource-label overload, but the labels come from arrBtnContent in
        /// left-to-right order of the visible buttons. It needs at least 1 entry for OK, 2 for
        /// OKCancel or YesNo and 3 for YesNoCancel; fewer entries throw IndexOutOfRangeException.
        /// The window is resized only when showSaveBtnMsg is true; otherwise the XAML size stands.
        /// </summary>
        public void InitMessageBoxUI(ref ResultObject Result, string messageBoxText, string caption, MessageBoxButton button, string[] arrBtnContent, MessageBoxImage icon, bool showSaveBtnMsg)
        {
            m_Result = Result;
            if (showSaveBtnMsg == true)
            {
                ResizeMessageBox();
            }

            Title = caption;
            txtMsg.Text = messageBoxText;
            m_Button = button;

            switch (button)
            {
                case MessageBoxButton.OK:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Visibility = Visibility.Hidden;
                    btn_Right.Content = arrBtnContent[0];
                    break;

                case MessageBoxButton.OKCancel:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Content = arrBtnContent[0];
                    btn_Right.Content = arrBtnContent[1];
                    break;

                case MessageBoxButton.YesNo:
                    btn_left.Visibility = Visibility.Hidden;
                    btn_Middle.Content = arrBtnContent[0];
                    btn_Right.Content = arrBtnContent[1];
                    break;

                case MessageBoxButton.YesNoCancel:
                    btn_left.Content = arrBtnContent[0];
                    btn_Middle.Content = arrBtnContent[1];
                    btn_Right.Content = arrBtnContent[2];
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

            // Also checks img.Source, so a found resource without a source leaves the existing
            // icon in place instead of clearing it.
            if (img != null && img.Source != null)
            {
                msgImage.Source = img.Source;
            }
        }

        // Return respective values based on button clicked
        private void btn_left_Click(object sender, RoutedEventArgs e)
        {
            // The left slot is visible only for YesNoCancel, where it means Yes, so no switch on
            // m_Button is needed.
            m_Result.Result = MessageBoxResult.Yes;
            // A non-null DialogResult lets Window_Closing tell a button click from a close without
            // a button. The caller's answer comes from m_Result, not from the value ShowDialog
            // returns.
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

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // DialogResult is still null only when the window is closed without a button, for
            // example with the close box. The fallback maps that to Cancel, or to No for YesNo,
            // which has no Cancel.
            if (DialogResult == null)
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
    }

    /// <summary>
    /// Mutable holder shared between Show and the window, so the dialog can hand back a value after
    /// ShowDialog returns. Until something writes it, Result is MessageBoxResult.None.
    /// </summary>
    public class ResultObject
    {
        private MessageBoxResult m_Result;

        public MessageBoxResult Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }
    }

    /// <summary>
    /// Static entry point with the same shape as System.Windows.MessageBox.Show. The private
    /// constructor prevents instances.
    /// </summary>
    public class RTShowMessageBox
    {
        private RTShowMessageBox()
        {
        }


        /// <summary>
        /// Each call builds a fresh window and holder and initialises before showing, because the
        /// handlers write through m_Result. It then blocks in ShowDialog and reads the answer; for
        /// example, YesNo with the middle button clicked returns Yes.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            RTMessageBox msg = new RTMessageBox();

            ResultObject Result = new ResultObject();

            msg.InitMessageBoxUI(ref Result, messageBoxText, caption, button, icon);

            msg.ShowDialog();

            return Result.Result;
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, string[] arrBtnContent, MessageBoxImage icon, bool showSaveBtnMsg = false)
        {
            RTMessageBox msg = new RTMessageBox();

            ResultObject Result = new ResultObject();

            msg.InitMessageBoxUI(ref Result, messageBoxText, caption, button, arrBtnContent, icon, showSaveBtnMsg);

            msg.ShowDialog();

            return Result.Result;
        }
    }
}

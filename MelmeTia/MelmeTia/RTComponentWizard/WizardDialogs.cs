/*
 * Builds the wizard's small modal dialogs in code. Each form fills a FlowLayoutPanel from
 * WizardDialogLayout.NewPanel and then hands it to WizardDialogLayout.Finish, which adds the panel
 * and sets the caption, sizing, border and position. DoNotShowAgain returns the button chosen as a
 * string and records its check box in a static dictionary shared by all instances. NewColumnForm
 * and SelectColumnForm report their outcome through public fields that the caller reads after the
 * form closes. Captions and button texts come from RTCSResource.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MelmeTia.Resources;

namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// Message with a "do not show again" check box. The choice is kept per key for the session.
    /// </summary>
    public class DoNotShowAgain : Form
    {
        /// <summary>
        /// Static, so every DoNotShowAgain shares it and the choices last as long as the process;
        /// nothing here removes an entry.
        /// </summary>
        static Dictionary<string, bool> m_CheckStatus = new Dictionary<string, bool>();

        public static bool GetDoNotShowAgainCheckStatus(string strKey)
        {
            bool bChecked;
            // A key never shown reads as unchecked, because TryGetValue fails and the && gives
            // false.
            return m_CheckStatus.TryGetValue(strKey, out bChecked) && bChecked;
        }

        /// <summary>
        /// Shows the message with Yes/No (bYesNo) or OK and, with bShowCheckBox, the check box.
        /// Returns "Yes", "No" or "OK".
        /// </summary>
        public string Show(string strMessage, string strKey, bool bYesNo, bool bShowCheckBox)
        {
            FlowLayoutPanel panel = WizardDialogLayout.NewPanel(FlowDirection.TopDown);
            Label label = new Label();
            label.Text = strMessage;
            label.AutoSize = true;
            // Height 0 means no height limit, so the text wraps at 400 pixels and grows downward.
            label.MaximumSize = new System.Drawing.Size(400, 0);
            panel.Controls.Add(label);
            CheckBox checkBox = new CheckBox();
            checkBox.Text = RTCSResource.CheckBox_Do_Not_Show_again;
            checkBox.AutoSize = true;
            // The box is added even when hidden; it then stays unchecked, and the line after
            // ShowDialog stores false for the key, clearing an earlier "do not show" choice.
            checkBox.Visible = bShowCheckBox;
            panel.Controls.Add(checkBox);
            // A new FlowLayoutPanel flows left to right by default, so the buttons sit side by
            // side under the message.
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            if (bYesNo)
            {
                buttons.Controls.Add(NewButton(RTCSResource.LoadResource("CMM_RTMessageBox_Yes"), DialogResult.Yes));
                buttons.Controls.Add(NewButton(RTCSResource.LoadResource("CMM_RTMessageBox_No"), DialogResult.No));
            }
            else
            {
                buttons.Controls.Add(NewButton(RTCSResource.LoadResource("CMM_RTMessageBox_OK"), DialogResult.OK));
            }
            panel.Controls.Add(buttons);
            WizardDialogLayout.Finish(this, panel);
            TopMost = true;

            // Blocks until a button sets the form's DialogResult or the user closes the window,
            // which yields Cancel.
            DialogResult result = ShowDialog();
            // Recorded whatever button closed the dialog, including closing from the title bar.
            m_CheckStatus[strKey] = checkBox.Checked;
            if (result == DialogResult.Yes)
            {
                return "Yes";
            }
            // Every result other than Yes collapses to "No" in yes/no mode and to "OK" otherwise,
            // so closing the window also reads as one of these.
            return bYesNo ? "No" : "OK";
        }

        /// <summary>
        /// Giving a button a DialogResult makes a click set the form's result, which closes a modal
        /// form without a Click handler.
        /// </summary>
        static Button NewButton(string strText, DialogResult result)
        {
            Button button = new Button();
            button.Text = strText;
            button.DialogResult = result;
            return button;
        }
    }

    /// <summary>
    /// Tells that the component was saved.
    /// </summary>
    public class SaveSuccessful : Form
    {
        /// <summary>
        /// Only builds the form; the caller shows it.
        /// </summary>
        public SaveSuccessful(string strMessage, string strSubText)
        {
            FlowLayoutPanel panel = WizardDialogLayout.NewPanel(FlowDirection.TopDown);
            Label label = new Label();
            label.Text = strMessage;
            label.AutoSize = true;
            // Makes a bold copy of the label's current font for the headline.
            label.Font = new System.Drawing.Font(label.Font, System.Drawing.FontStyle.Bold);
            panel.Controls.Add(label);
            Label subLabel = new Label();
            subLabel.Text = strSubText;
            subLabel.AutoSize = true;
            subLabel.MaximumSize = new System.Drawing.Size(400, 0);
            panel.Controls.Add(subLabel);
            Button button = new Button();
            button.Text = RTCSResource.LoadResource("CMM_RTMessageBox_OK");
            button.DialogResult = DialogResult.OK;
            panel.Controls.Add(button);
            WizardDialogLayout.Finish(this, panel);
        }
    }

    /// <summary>
    /// Asks whether a missing design-table column is added as a new column or replaces an existing one.
    /// </summary>
    public class NewColumnForm : Form
    {
        /// <summary>
        /// The defaults stand for cancelled: the Cancel button and the title bar's close leave
        /// IsCancel true and both others false. The buttons close through Close, not DialogResult,
        /// so these fields are the only record of the choice.
        /// </summary>
        public bool IsCancel = true;
        public bool IsNew = false;
        public bool IsExisting = false;

        public NewColumnForm()
        {
            FlowLayoutPanel panel = WizardDialogLayout.NewPanel(FlowDirection.LeftToRight);
            Button btnNew = new Button();
            btnNew.Text = RTCSResource.LoadResource("CMM_RTMessageBox_New");
            btnNew.Click += (s, e) => { IsNew = true; IsCancel = false; Close(); };
            panel.Controls.Add(btnNew);
            Button btnExisting = new Button();
            btnExisting.Text = RTCSResource.LoadResource("CMM_RTMessageBox_Existing");
            btnExisting.Click += (s, e) => { IsExisting = true; IsCancel = false; Close(); };
            panel.Controls.Add(btnExisting);
            Button btnCancel = new Button();
            btnCancel.Text = RTCSResource.LoadResource("CMM_RTMessageBox_Cancel");
            btnCancel.Click += (s, e) => Close();
            panel.Controls.Add(btnCancel);
            WizardDialogLayout.Finish(this, panel);
        }
    }

    /// <summary>
    /// Picks one of the design table's existing columns.
    /// </summary>
    public class SelectColumnForm : Form
    {
        public bool IsCancel = true;
        public bool IsOk = false;
        public string ColumnName = "";

        /// <summary>
        /// The names are copied into the combo box once, so later changes to the list do not show.
        /// </summary>
        public SelectColumnForm(ref List<string> arrColumns)
        {
            FlowLayoutPanel panel = WizardDialogLayout.NewPanel(FlowDirection.TopDown);
            ComboBox comboColumns = new ComboBox();
            // DropDownList allows no typing, so only a listed name can be picked.
            comboColumns.DropDownStyle = ComboBoxStyle.DropDownList;
            comboColumns.Width = 300;
            comboColumns.Items.AddRange(arrColumns.ToArray());
            // With an empty list nothing is selected, and OK then stores null in ColumnName while
            // IsOk is still true.
            if (comboColumns.Items.Count > 0)
            {
                comboColumns.SelectedIndex = 0;
            }
            panel.Controls.Add(comboColumns);
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            Button btnOk = new Button();
            btnOk.Text = RTCSResource.LoadResource("CMM_RTMessageBox_OK");
            btnOk.Click += (s, e) =>
            {
                ColumnName = comboColumns.SelectedItem as string;
                IsOk = true;
                IsCancel = false;
                Close();
            };
            buttons.Controls.Add(btnOk);
            Button btnCancel = new Button();
            btnCancel.Text = RTCSResource.LoadResource("CMM_RTMessageBox_Cancel");
            btnCancel.Click += (s, e) => Close();
            buttons.Controls.Add(btnCancel);
            panel.Controls.Add(buttons);
            WizardDialogLayout.Finish(this, panel);
        }
    }

    /// <summary>
    /// The layout the wizard's dialogs share: a padded panel, sized to its content, centred, with the message caption.
    /// </summary>
    static class WizardDialogLayout
    {
        public static FlowLayoutPanel NewPanel(FlowDirection direction)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = direction;
            panel.AutoSize = true;
            panel.Padding = new Padding(10);
            return panel;
        }

        public static void Finish(Form form, Control panel)
        {
            form.Controls.Add(panel);
            form.Text = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            form.AutoSize = true;
            // GrowAndShrink fits the form to the panel in both directions and keeps the user from
            // resizing it.
            form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}

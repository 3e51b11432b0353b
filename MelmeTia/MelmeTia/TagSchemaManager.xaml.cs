/*
 * Edits tag schemas: each schema holds Equipment, Fitting and Pipe tag types, and each tag type is
 * an ordered list of fields cut from a sample tag, either at a delimiter character or after a
 * fixed number of characters. A Windows Forms TreeView hosted in WPF is the working model, with
 * four levels: schema, tag type (Tag "Type_key"), field (int Tag keyed into m_htField) and one
 * data node whose Tag is the separator that follows the field. LoadSchemaFile builds the tree and
 * the tables from the routing tag library XML. The editor controls create or update fields against
 * the sample. m_btnSave_Clicked rebuilds the whole XML from the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;

using MelmeTia.RoutingOption;
using MelmeTia.Resources;
using MelmeTia.Utility;


namespace MelmeTia
{
    public partial class CTagSchemaManager : UserControl
    {
        /// <summary>
        /// Next field key. It becomes the Tag of a level-2 field node and the key of that field's
        /// CField in m_htField, and it is incremented after each use. Because it is static, every
        /// instance shares it, so the constructor resets it to 1.
        /// </summary>
        private static int m_nKey = 1;
        /// <summary>
        /// Next tag-type key. It is appended after an underscore to a level-1 node's Tag, for
        /// example "Fitting_3", and used as that node's key in m_arrSchemaName. It is static and
        /// reset in the constructor, like m_nKey.
        /// </summary>
        private static int m_nSchemaKey = 1;
        private System.Windows.Forms.TreeView m_wfTreeView;
        /// <summary>
        /// Running ID written on each Field element during save. m_btnSave_Clicked resets it to 1
        /// before each Equipment, Fitting or Pipe element, so IDs restart at 1 for every tag type.
        /// </summary>
        private uint m_nFieldID;
        private XmlElement m_Root;
        /// <summary>
        /// Maps a field node's int Tag to its CField. Field nodes and entries are kept in step:
        /// DeleteNode and m_btnDeleteField_Clicked remove the entries with their nodes, and saving
        /// skips any node that has no entry.
        /// </summary>
        private Hashtable m_htField = new Hashtable();
        /// <summary>
        /// Holds the loaded file and is reused as the save target: saving empties its root element
        /// and refills it from the tree.
        /// </summary>
        private XmlDocument m_xmlDoc = new XmlDocument();
        /// <summary>
        /// Maps a tag-type key (the number after the underscore in a level-1 Tag) to the sample tag
        /// text typed for that tag type. Save writes this text as the tag attribute.
        /// </summary>
        private Hashtable m_arrSchemaName = new Hashtable();
        /// <summary>
        /// Alt shortcuts, tested in list order by MainWindowPreviewKeyDown. Each entry pairs a
        /// label resource with the action to run, and only the first matching entry fires.
        /// </summary>
        private List<ShortCutKeyTool> m_arrShortCutKey = new List<ShortCutKeyTool>();
        /// <summary>
        /// When true, the handlers that would recompute field data from the sample leave
        /// m_textBoxFieldData alone. This lets an existing field be displayed without being
        /// overwritten. It is set while a field is shown or created, and cleared when the user
        /// changes the delimiter or picks a field type from the open drop-down.
        /// </summary>
        public bool m_bFieldOnlyShow;
        /// <summary>
        /// Unsaved-changes flag. EnableSaveButton sets it and a successful save clears it; while it
        /// is true, m_btnCancel_Click offers to save.
        /// </summary>
        public bool m_bNeedSave;
        /// <summary>
        /// Owning window, used to switch to the routing options tab when the library folder is
        /// missing.
        /// </summary>
        MainWindow m_pMainWindow;
        /// <summary>
        /// Set once the schema file has been read, or found absent, so that later Loaded events do
        /// not add the same schemas to the tree again.
        /// </summary>
        private bool m_bInitialized;
        /// <summary>
        /// Text of the schema that is written with VisioTag="True". Renames update it, and deleting
        /// that schema clears it.
        /// </summary>
        private string m_strVisioTag;

        #region event to close each tab
        public event EventHandler RequestClose;
        private void OnRequestClose()
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a call on null.
            var handler = RequestClose;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Builds the hosted TreeView, wires every handler and puts the editor in its idle state:
        /// no field type chosen, delimiter controls disabled, and the Save and schema buttons off.
        /// </summary>
        public CTagSchemaManager(MainWindow parentWnd)
        {
            m_pMainWindow = parentWnd;
            InitializeComponent();
            InitTooltips();
            m_textBoxFieldName.Visibility = Visibility.Hidden;
            label3.Visibility = Visibility.Hidden;

            // Both key counters are static, so they are reset here; otherwise a new tab would
            // continue from the numbers left by an earlier instance.
            m_nKey = 1;
            m_nSchemaKey = 1;
            m_nFieldID = 1;
            m_btnSave.IsEnabled = false;
            this.Unloaded += new RoutedEventHandler(CTagSchemaManager_Unloaded);
            this.Loaded += new RoutedEventHandler(CTagSchemaManager_Loaded);
            m_wfTreeView = new System.Windows.Forms.TreeView();
            m_wfTreeView.ShowLines = true;
            m_windowsFormsHost1.Child = m_wfTreeView;
            m_wfTreeView.BackColor = System.Drawing.Color.WhiteSmoke;
            m_wfTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_wfTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(m_wfTreeView_BeforeLabelEdit);
            m_wfTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(m_wfTreeView_AfterSelect);
            m_wfTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(m_wfTreeView_AfterLabelEdit);
            m_wfTreeView.FullRowSelect = false;
            // Label editing is on for the whole tree, but m_wfTreeView_BeforeLabelEdit cancels it
            // on every node that is not a schema node.
            m_wfTreeView.LabelEdit = true;
            m_textboxNumber.KeyDown += new KeyEventHandler(m_textboxNumber_KeyDown);
            m_textboxNumber.TextChanged += new TextChangedEventHandler(m_textboxNumber_TextChanged);

            m_textBoxFieldName.IsEnabled = false;

            m_textBoxSpecific.AllowDrop = false;
            m_textBoxSpecific.TextAlignment = TextAlignment.Center;

            // The scroll bar works in negative values: a count of N characters is held as -N,
            // which gives counts from 1 to 256. For example, a count of 4 sets Value to -4, and
            // OnScroll turns a NewValue of -4 back into "4".
            m_scrollBar1.Maximum = -1;
            m_scrollBar1.Minimum = -256;
            m_scrollBar1.Value = -1;
            m_textboxNumber.Text = "1";
            // Drop, the context menu and, through CommandExecuted, paste are shut off, and
            // m_textboxNumber_KeyDown filters typed keys. Together these keep non-digit text out
            // of the count box.
            m_textboxNumber.AllowDrop = false;
            m_textboxNumber.ContextMenu = null;

            m_textboxNumber.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(m_textboxNumber_PreviewLostKeyboardFocus);


            // PreviewExecutedEvent is a routed command event, so the handler is attached with
            // AddHandler. It sees Paste before the text box carries it out.
            m_textboxNumber.AddHandler(CommandManager.PreviewExecutedEvent, new ExecutedRoutedEventHandler(CommandExecuted));
            m_rbNumber.Checked += new RoutedEventHandler(m_rbNumber_Checked);
            m_rbSpecific.Checked += new RoutedEventHandler(m_rbSpecific_Checked);
            // m_rbSpecific_Checked is already attached, so this line runs it and writes "-" into
            // m_textBoxSpecific. The next line clears that to empty before the TextChanged handler
            // is attached, so no field data is computed at startup.
            m_rbSpecific.IsChecked = true;
            m_textBoxSpecific.Text = "";
            m_textBoxSpecific.TextChanged += new TextChangedEventHandler(m_textBoxSpecific_TextChanged);
            m_checkBox1.Click += new RoutedEventHandler(m_checkBox1_Click);
            m_textBoxFieldData.IsEnabled = false;
            // The delimiter controls stay disabled until a field type is chosen in m_comboxField.
            EnableAttributeDelimiterItem(false);

            // The order of these three items fixes the tag-type index used throughout: 0
            // Equipment, 1 Fitting, 2 Pipe. This matches the nTagType passed to SetTagFieldInfo
            // and the "Equipment", "Fitting" and "Pipe" prefixes of tag-type node Tags.
            m_comboType.Items.Add(RTCSResource.LoadResource("CMM_String_Equipment"));
            m_comboType.Items.Add(RTCSResource.LoadResource("CMM_String_Fitting"));
            m_comboType.Items.Add(RTCSResource.LoadResource("TagScheme_Type_Pipes"));
            m_comboType.SelectionChanged += new SelectionChangedEventHandler(m_comboType_SelectionChanged);
            m_comboxField.SelectionChanged += new SelectionChangedEventHandler(m_comboxField_SelectionChanged);
            m_btnDeleteSchema.IsEnabled = false;
            m_btnCreateSchema.IsEnabled = false;


            //btn text
            m_btnSave.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Save"));
            m_btnCancel.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            m_btnHelp.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));
            m_btnCreateSchema.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("RTTP_Button_CreateSchema"));
            m_btnDeleteSchema.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("RTTP_Button_DeleteSchema"));


            //radio
            m_rbSpecific.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("RTTP_Radio_SpecificCharacter"));
            m_checkBox1.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("RTTP_CheckBox_IncludeDelimiter"));
            m_rbNumber.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("RTTP_Radio_NumberOfCharacter"));

            m_btnCreateField.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("RTTP_String_AddToTag"));
            m_btnDeleteField.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("RTTP_Button_DeleteField"));

            button4.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));

            // Each shortcut is built from the same resource string as its control's label. It runs
            // the handler that control would run, through the wrapper methods below.
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("RTTP_Button_CreateSchema"),
                                        () => btnCreateSchema_Click()));
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("RTTP_Button_DeleteSchema"),
                                        () => OnbtnClickDeleteSchema(null, null)));
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("CMM_String_Save"),
                                        () => btnSave_Click()));
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("CMM_String_Cancel"),
                                        () => this.m_btnCancel_Click(null, null)));
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("CMM_String_Help"),
                                        () => btnHelp_Click()));
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("RTTP_Radio_SpecificCharacter"),
                                        () => radionBtnSpec_Click()));
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("RTTP_CheckBox_IncludeDelimiter"),
                                        () => checkBtnDeli_Click()));
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("RTTP_Radio_NumberOfCharacter"),
                                        () => radioBtnChar_Click()));
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("RTTP_String_AddToTag"),
                                        () => btnCreateField_Click()));
            m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("RTTP_Button_DeleteField"),
                                        () => btnDeleteField_Clicked()));

            m_textBoxSchemaName.TextChanged += new TextChangedEventHandler(m_textBoxSchemaName_TextChanged);
        }

        private void m_textBoxSchemaName_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strSchemaName = m_textBoxSchemaName.Text;
            // Create Schema is enabled only while a name is typed. OnbtnClickCreateSchema still
            // rejects an empty or duplicate name on its own.
            if (strSchemaName == "" || strSchemaName == null)
            {
                m_btnCreateSchema.IsEnabled = false;
                return;
            }
            m_btnCreateSchema.IsEnabled = true;
        }

        /// <summary>
        /// Runs each time the tab is loaded. The routing library folder must exist; otherwise it
        /// warns and switches the main window to the routing options tab. The schema file is read
        /// only on the first pass that gets this far, and a missing file just marks the page
        /// initialized with an empty tree. If XmlDocument.Load throws, m_bInitialized stays false,
        /// so a later Loaded event reads the file again.
        /// </summary>
        void CTagSchemaManager_Loaded(object sender, RoutedEventArgs e)
        {
            InitControlName(false);

            string strPath = "";
            RoutingOptionUtility.GetRoutingLibraryPath(out strPath);
            if (!Directory.Exists(strPath))
            {
                string strMsg = RTCSResource.LoadResource("CMM_RoutingLibPath_Invalid");
                ShowMessage(strMsg);
                m_pMainWindow.ShowTabContentByType(e_LibraryManagerType.e_tabRouteOption);
                return;
            }

            if (!m_bInitialized)
            {
                string strFile = "";
                RoutingOptionUtility.GetRoutingRouteTagLibPath(out strFile);
                if (File.Exists(strFile))
                {
                    LoadSchemaFile(strFile);
                }
                else
                {
                    m_bInitialized = true;
                }
            }
        }

        /// <summary>
        /// Only warns about an empty count. e.Handled is not set, so focus still leaves the box.
        /// </summary>
        private void m_textboxNumber_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (m_textboxNumber.Text == "")
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning10"));
                return;
            }
        }

        private void InitTooltips()
        {
            m_textBoxSchemaName.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_SchemaName");
            m_txtExampleIn.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_SampleTagIn");
            m_txtExampleOut.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_SampleTagOut");
            m_comboType.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_TagType");
            m_textBoxFieldData.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_TextBoxFieldData");
            m_textBoxFieldName.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_CustomFieldName");
            m_rbSpecific.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_SpecificCharacter");
            m_checkBox1.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_IncludeDelimiter");
            m_rbNumber.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_NumberofCharacter");
            m_btnCreateField.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_Apply");
            m_btnDeleteField.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_DeleteField");
            m_btnCreateSchema.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_CreateSchema");
            m_btnDeleteSchema.ToolTip = RTCSResource.LoadResource("RTTP_Tooltips_DeleteSchema");
        }

        /// <summary>
        /// Replaces each control's content with a TextBlock from SWApiUtility.GetTextBlockString,
        /// passing bUnderLine through. MainWindowPreviewKeyDown calls it with true while Alt alone
        /// is held; the key-up and shortcut paths call it with false to restore the plain labels.
        /// </summary>
        private void InitControlName(bool bUnderLine)
        {
            //button
            TextBlock labelText1 = SWApiUtility.GetTextBlockString("RTTP_Button_CreateSchema", bUnderLine);
            m_btnCreateSchema.Content = labelText1;

            TextBlock labelText2 = SWApiUtility.GetTextBlockString("RTTP_Button_DeleteSchema", bUnderLine);
            m_btnDeleteSchema.Content = labelText2;

            //button
            TextBlock labelText3 = SWApiUtility.GetTextBlockString("RTTP_String_AddToTag", bUnderLine);
            m_btnCreateField.Content = labelText3;

            TextBlock labelText4 = SWApiUtility.GetTextBlockString("RTTP_Button_DeleteField", bUnderLine);
            m_btnDeleteField.Content = labelText4;

            //radio
            TextBlock labelText5 = SWApiUtility.GetTextBlockString("RTTP_Radio_SpecificCharacter", bUnderLine);
            m_rbSpecific.Content = labelText5;

            TextBlock labelText6 = SWApiUtility.GetTextBlockString("RTTP_Radio_NumberOfCharacter", bUnderLine);
            m_rbNumber.Content = labelText6;

            TextBlock labelText7 = SWApiUtility.GetTextBlockString("RTTP_CheckBox_IncludeDelimiter", bUnderLine);
            m_checkBox1.Content = labelText7;

            //save
            TextBlock labelText8 = SWApiUtility.GetTextBlockString("CMM_String_Save", bUnderLine);
            m_btnSave.Content = labelText8;

            TextBlock labelText9 = SWApiUtility.GetTextBlockString("CMM_String_Cancel", bUnderLine);
            m_btnCancel.Content = labelText9;

            TextBlock labelText10 = SWApiUtility.GetTextBlockString("CMM_String_Help", bUnderLine);
            m_btnHelp.Content = labelText10;
        }

        private void CTagSchemaManager_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void m_pMainWindow_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyboardDevice.IsKeyUp(Key.LeftAlt) || e.KeyboardDevice.IsKeyUp(Key.LeftAlt))
            {
                InitControlName(false);
            }
        }

        /// <summary>
        /// Called by the main window for key-up events. IsKeyUp(Key.LeftAlt) is true whenever left
        /// Alt is not held, so any key release without left Alt down restores the plain labels. The
        /// returned 0 carries no information.
        /// </summary>
        public int MainWindowPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyboardDevice.IsKeyUp(Key.LeftAlt) || e.KeyboardDevice.IsKeyUp(Key.LeftAlt))
            {
                InitControlName(false);
            }
            return 0;
        }

        /// <summary>
        /// Shortcut wrapper. It runs the create handler, then restores plain labels only if neither
        /// Alt key is still down, so the underlines stay visible while the user keeps Alt held for
        /// another shortcut.
        /// </summary>
        private void btnCreateSchema_Click()
        {
            OnbtnClickCreateSchema(null, null);

            if (!Keyboard.IsKeyDown(Key.LeftAlt) && !Keyboard.IsKeyDown(Key.RightAlt))
            {
                InitControlName(false);
            }
        }

        /// <summary>
        /// Same pattern as btnCreateSchema_Click. m_btnSave_Clicked returns at once while the Save
        /// button is disabled, so this shortcut does nothing when there are no changes.
        /// </summary>
        private void btnSave_Click()
        {
            m_btnSave_Clicked(null, null);
            if (!Keyboard.IsKeyDown(Key.LeftAlt) && !Keyboard.IsKeyDown(Key.RightAlt))
            {
                InitControlName(false);
            }
        }

        private void btnHelp_Click()
        {
            m_btnhelp_Click(null, null);
            if (!Keyboard.IsKeyDown(Key.LeftAlt) && !Keyboard.IsKeyDown(Key.RightAlt))
            {
                InitControlName(false);
            }
        }

        /// <summary>
        /// Setting IsChecked raises Checked only when the value changes, so the handler is also
        /// called directly. It therefore runs at least once, and the delimiter is reset to "-" even
        /// when the radio was already checked.
        /// </summary>
        private void radionBtnSpec_Click()
        {
            m_rbSpecific.IsChecked = true;
            m_rbSpecific_Checked(null, null);
        }

        /// <summary>
        /// Toggles the checkbox only while it is enabled; count mode disables it. It then
        /// recomputes through m_checkBox1_Click, because setting IsChecked in code does not raise
        /// Click.
        /// </summary>
        private void checkBtnDeli_Click()
        {
            if (!m_checkBox1.IsEnabled)
            {
                return;
            }
            if (!m_checkBox1.IsChecked.Value)
            {
                m_checkBox1.IsChecked = true;
                m_checkBox1_Click(null, null);
            }
            else
            {
                m_checkBox1.IsChecked = false;
                m_checkBox1_Click(null, null);
            }
        }

        private void radioBtnChar_Click()
        {
            m_rbNumber.IsChecked = true;
            m_rbNumber_Checked(null, null);
        }

        private void btnCreateField_Click()
        {
            m_btnCreateField_Clicked(null, null);
            if (!Keyboard.IsKeyDown(Key.LeftAlt) && !Keyboard.IsKeyDown(Key.RightAlt))
            {
                InitControlName(false);
            }
        }

        private void btnDeleteField_Clicked()
        {
            m_btnDeleteField_Clicked(null, null);
            if (!Keyboard.IsKeyDown(Key.LeftAlt) && !Keyboard.IsKeyDown(Key.RightAlt))
            {
                InitControlName(false);
            }
        }

        /// <summary>
        /// Called by the main window for key-down events. A shortcut fires only when its key is
        /// down and Alt is the only modifier, so Ctrl+Alt or Shift+Alt do not match. If no shortcut
        /// matched but Alt alone is held, the labels are redrawn underlined. Any exception from a
        /// shortcut action or a label update is swallowed, and 0 is returned in every case.
        /// </summary>
        public int MainWindowPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                bool bKeyChanged = false;
                for (int i = 0; i < m_arrShortCutKey.Count; i++)
                {
                    if (e.KeyboardDevice.IsKeyDown(m_arrShortCutKey[i].CurKey)
                                    && Keyboard.Modifiers == ModifierKeys.Alt)
                    {
                        m_arrShortCutKey[i].Excute();
                        bKeyChanged = true;
                        break;
                    }
                }

                if (!bKeyChanged)
                {
                    if (Keyboard.Modifiers == ModifierKeys.Alt)
                    {
                        InitControlName(true);
                    }
                }
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Clearing m_bFieldOnlyShow lets the recomputation run even while an existing field is on
        /// display. Toggling include-delimiter therefore updates the proposed field data from the
        /// sample.
        /// </summary>
        private void m_checkBox1_Click(object sender, RoutedEventArgs e)
        {
            m_bFieldOnlyShow = false;
            m_textBoxSpecific_TextChanged(null, null);
        }

        private void CommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Only Paste is cancelled; other commands such as Copy and Cut still run.
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// e.Label is null when an edit ends without a change. A new name equal to any schema's
        /// current text is refused and the edit is cancelled. The comparison is exact and
        /// case-sensitive, the same as IsSchemaExist.
        /// </summary>
        private void m_wfTreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                return;
            }
            string strLabelEdit = e.Label;

            System.Windows.Forms.TreeNodeCollection collect = m_wfTreeView.Nodes;
            if (collect == null)
            {
                return;
            }

            foreach (System.Windows.Forms.TreeNode node in collect)
            {
                if (node.Text == strLabelEdit)
                {
                    ShowMessage(RTCSResource.LoadResource("RTTP_Warning2"));
                    e.CancelEdit = true;
                    return;
                }
            }

            // The Visio-tag marker is kept by schema name, so a rename must carry it to the new
            // name; otherwise save would write VisioTag="False" for this schema.
            if (e.Node.Text == m_strVisioTag)
            {
                m_strVisioTag = strLabelEdit;
            }

            //Save Button Enabled
            EnableSaveButton();
        }

        /// <summary>
        /// Updates the delimiter tooltip, then proposes field data from the sample unless
        /// m_bFieldOnlyShow is set. It rebuilds the part of the sample already taken by earlier
        /// fields (each data node's Text plus its Tag), strips that prefix and a leading delimiter,
        /// and cuts up to the next delimiter.
        /// </summary>
        private void m_textBoxSpecific_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_textBoxSpecific.Text == "")
            {
                m_textBoxSpecific.ToolTip = null;
                return;
            }
            else
            {
                // A lone space would be invisible in the tooltip, so the RTTP_String_Space text is
                // shown in its place.
                if (m_textBoxSpecific.Text == " ")
                {
                    string strSpacingText = RTCSResource.LoadResource("RTTP_String_SpecificCharacter");
                    strSpacingText += "\"";
                    strSpacingText += RTCSResource.LoadResource("RTTP_String_Space");
                    strSpacingText += "\"";
                    m_textBoxSpecific.ToolTip = strSpacingText;
                }
                else
                {
                    string strSpacingText = RTCSResource.LoadResource("RTTP_String_SpecificCharacter");
                    strSpacingText += "\"";
                    strSpacingText += this.m_textBoxSpecific.Text;
                    strSpacingText += "\"";
                    m_textBoxSpecific.ToolTip = strSpacingText;
                }
            }


            if (m_bFieldOnlyShow)
            {
                return;
            }

            string strTagInputed = m_txtExampleIn.Text;
            if (strTagInputed == "")
            {
                return;
            }

            System.Windows.Forms.TreeNode parentNode = FindParentNodeToAdd();
            if (parentNode == null)
            {
                return;
            }

            CField szField = null;
            int nCount = parentNode.Nodes.Count;
            string strTemp = "";

            System.Windows.Forms.TreeNode nodeOut = null;
            // When the chosen field type already exists under this tag type, only the fields
            // before it count toward the prefix, so editing a middle field reads its own part of
            // the sample.
            if (IsFieldExist(parentNode, out szField, out nodeOut))
            {
                for (int i = 0; i < nCount; i++)
                {
                    System.Windows.Forms.TreeNode child = parentNode.Nodes[i];
                    System.Windows.Forms.TreeNode childData = child.Nodes[0];
                    if (childData == null)
                    {
                        break;
                    }
                    if (child == nodeOut)
                    {
                        break;
                    }
                    strTemp += childData.Text;
                    strTemp += childData.Tag.ToString();
                }
            }
            else
            {
                for (int i = 0; i < nCount; i++)
                {
                    System.Windows.Forms.TreeNode child = parentNode.Nodes[i].Nodes[0];
                    if (child == null)
                    {
                        break;
                    }
                    strTemp += child.Text;
                    strTemp += child.Tag.ToString();
                }
            }
            // If the earlier fields add up to more text than the sample holds, nothing is left to
            // cut, and the field data becomes empty below.
            if (strTemp.Length > strTagInputed.Length)
            {
                strTagInputed = "";
            }
            else
            {
                strTagInputed = strTagInputed.Remove(0, strTemp.Length);
                // Worked example: sample "A1-PMP-100" with delimiter "-". A first field stored as
                // "A1" with Tag "-" gives prefix "A1-", remainder "PMP-100", and new data "PMP",
                // or "PMP-" with include checked. If the first field was cut by count, its Tag is
                // "", the prefix is "A1", and the leading "-" of "-PMP-100" is stripped here.
                if (strTemp.Length > 0)
                {
                    if (strTagInputed.StartsWith(m_textBoxSpecific.Text))
                    {
                        strTagInputed = strTagInputed.Remove(0, m_textBoxSpecific.Text.Length);
                    }
                }

            }

            bool? bChecked = m_checkBox1.IsChecked;
            string strSpecCharacter = m_textBoxSpecific.Text;
            // With no delimiter in the remainder, the field takes the whole remainder.
            int nIndex = strTagInputed.IndexOf(strSpecCharacter);
            if (nIndex != -1)
            {
                if (bChecked.Value == true)
                {
                    int nLength = strSpecCharacter.Length;
                    string strFieldData = strTagInputed.Substring(0, nIndex + nLength);
                    m_textBoxFieldData.Text = strFieldData;
                }
                else
                {
                    string strFieldData = strTagInputed.Substring(0, nIndex);
                    m_textBoxFieldData.Text = strFieldData;
                }
            }
            else
            {
                m_textBoxFieldData.Text = strTagInputed;
            }

        }

        /// <summary>
        /// Reacts to a field-type choice. With nothing chosen, it disables the field editor.
        /// Otherwise it shows an existing field of that type under the current tag type, or
        /// prepares a new one: the name is prefilled from the combo unless Custom is chosen, and
        /// the delimiter is reset to a specific "-".
        /// </summary>
        private void m_comboxField_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int nType = m_comboxField.SelectedIndex;
            if (nType == -1)
            {
                EnableAttributeDelimiterItem(false);
                m_btnDeleteField.IsEnabled = false;
                m_btnCreateField.IsEnabled = false;
                m_textBoxFieldName.Visibility = Visibility.Hidden;
                label3.Visibility = Visibility.Hidden;
                return;
            }

            EnableAttributeDelimiterItem(true);
            m_btnDeleteField.IsEnabled = true;
            m_btnCreateField.IsEnabled = true;
            int nTagType = m_comboType.SelectedIndex;
            if (nTagType == -1)
            {
                return;
            }
            m_textBoxFieldName.Visibility = Visibility.Visible;
            label3.Visibility = Visibility.Visible;

            // A change made through the open drop-down counts as a user edit and allows
            // recomputation. A change made in code, for example by ShowFieldData, or with the
            // drop-down closed only displays data.
            if ((sender as ComboBox).IsDropDownOpen)
            {
                m_bFieldOnlyShow = false;
            }
            else
            {
                m_bFieldOnlyShow = true;
            }
            m_textBoxFieldName.IsEnabled = false;
            m_textBoxFieldData.IsEnabled = false;
            System.Windows.Forms.TreeNode parentNode = FindParentNodeToAdd();
            CField szField = null;
            System.Windows.Forms.TreeNode nodeOut = null;

            if (IsFieldExist(parentNode, out szField, out nodeOut))
            {
                ShowFieldData(szField);
                return;
            }

            // Custom is index 6 for Equipment and Fitting and 9 for Pipe, following the item order
            // set in m_comboType_SelectionChanged. Only Custom lets the user type a field name.
            if (nTagType == 0)
            {
                if (nType == 6)
                {
                    m_textBoxFieldName.IsEnabled = true;
                    m_textBoxFieldName.Text = "";
                }
                else
                {
                    string strName = m_comboxField.SelectedValue.ToString();
                    m_textBoxFieldName.Text = strName;
                }
            }
            else if (nTagType == 1)
            {
                if (nType == 6)
                {
                    m_textBoxFieldName.IsEnabled = true;
                    m_textBoxFieldName.Text = "";
                }
                else
                {
                    string strName = m_comboxField.SelectedValue.ToString();
                    m_textBoxFieldName.Text = strName;
                }
            }
            else if (nTagType == 2)
            {
                if (nType == 9)
                {
                    m_textBoxFieldName.IsEnabled = true;
                    m_textBoxFieldName.Text = "";
                }
                else
                {
                    string strName = m_comboxField.SelectedValue.ToString();
                    m_textBoxFieldName.Text = strName;
                }
            }
            m_checkBox1.IsChecked = false;
            m_textBoxSpecific.IsReadOnly = false;
            m_textboxNumber.IsEnabled = false;
            m_scrollBar1.IsEnabled = false;
            m_rbSpecific.IsChecked = true;
            // Setting "" before "-" makes sure TextChanged fires even when the box already held
            // "-", so the new field's data is recomputed from the sample.
            m_textBoxSpecific.Text = "";
            m_textBoxSpecific.Text = "-";

            // Marking the event handled stops this SelectionChanged from bubbling further up the
            // element tree.
            e.Handled = true;
        }

        /// <summary>
        /// Rebuilds the field list for the chosen tag type. Item order is the index stored in
        /// CField.FieldType, and GetFieldType and SetFieldName must agree with it. Equipment and
        /// Fitting: Area 0, type 1, System 2, Size 3, Specification 4, None 5, Custom 6. Pipe: Size
        /// 0, System 1, Fluid 2, Specification 3, PhaseState 4, Insulation 5, Identifier 6, Area 7,
        /// None 8, Custom 9.
        /// </summary>
        private void m_comboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int nIndex = m_comboType.SelectedIndex;
            if (nIndex == -1)
            {
                m_comboxField.Items.Clear();
            }
            else if (nIndex == 0)
            {
                m_comboxField.Items.Clear();
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Area"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_EquipmentType"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_System"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Size"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Specification"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_None"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Custom"));
            }
            else if (nIndex == 1)
            {
                m_comboxField.Items.Clear();
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Area"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_FittingType"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_System"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Size"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Specification"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_None"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Custom"));
            }
            else if (nIndex == 2)
            {
                m_comboxField.Items.Clear();
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Size"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_System"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Fluid"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Specification"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_PhaseState"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Insulation"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Identifier"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Area"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_None"));
                m_comboxField.Items.Add(RTCSResource.LoadResource("RTTP_String_Custom"));
            }
            e.Handled = true;
        }

        /// <summary>
        /// Switches to count mode. When the box holds a number, it syncs the scroll bar and
        /// proposes the first N characters left after earlier fields. A zero count clears the box;
        /// unparsable text returns at once. Trace: sample "A1-PMP-100", earlier field "A1" with
        /// "-", count 3: remainder "PMP-100", data "PMP". A count of 8 exceeds the 7 characters
        /// left, and the data is not changed.
        /// </summary>
        private void m_rbNumber_Checked(object sender, RoutedEventArgs e)
        {
            m_textboxNumber.IsEnabled = true;
            string strNumber = m_textboxNumber.Text;
            if (strNumber == "")
            {
                m_textboxNumber.Text = "1";
            }
            else
            {
                double dbScroll;
                try
                {
                    dbScroll = System.Convert.ToDouble(strNumber);
                }
                catch
                {
                    return;
                }
                if (dbScroll == 0)
                {
                    m_textboxNumber.Text = "";
                    return;
                }
                if (dbScroll > 0)
                {
                    dbScroll = -(dbScroll);
                }
                m_scrollBar1.Value = dbScroll;

                string strTagInputed = m_txtExampleIn.Text;
                if (strTagInputed == "")
                {
                    return;
                }
                System.Windows.Forms.TreeNode parentNode = FindParentNodeToAdd();
                if (parentNode == null)
                {
                    return;
                }

                System.Windows.Forms.TreeNode nodeSel = m_wfTreeView.SelectedNode;
                int nCount = parentNode.Nodes.Count;
                string strTemp = "";
                for (int i = 0; i < nCount; i++)
                {
                    System.Windows.Forms.TreeNode child = parentNode.Nodes[i];
                    if (child == null)
                    {
                        return;
                    }
                    System.Windows.Forms.TreeNode childData = child.Nodes[0];
                    if (childData == null)
                    {
                        break;
                    }
                    // While an existing field is shown, the prefix stops at the selected field, so
                    // only earlier fields are consumed. Otherwise every field under the tag type
                    // counts, as when appending a new field.
                    if (nodeSel == child)
                    {
                        if (m_bFieldOnlyShow)
                        {
                            break;
                        }
                    }
                    strTemp += childData.Text;
                    strTemp += childData.Tag.ToString();
                }

                // Unlike the delimiter path, a prefix that uses up the whole sample ends the
                // method here and leaves the field data unchanged.
                if (strTemp.Length >= strTagInputed.Length)
                {
                    return;
                }
                else
                {
                    strTagInputed = strTagInputed.Remove(0, strTemp.Length);
                }

                int nValue = System.Convert.ToInt32(m_textboxNumber.Text);
                if (nValue > strTagInputed.Length)
                {
                    return;
                }
                string strFieldData = strTagInputed.Substring(0, nValue);
                m_textBoxFieldData.Text = strFieldData;
            }
            // Reached when the box was empty and reset to "1", or after the field data was
            // updated. The early returns above skip these toggles.
            m_scrollBar1.IsEnabled = true;
            m_textBoxSpecific.IsEnabled = false;
            m_textBoxSpecific.Text = "";
            m_checkBox1.IsChecked = false;
            m_checkBox1.IsEnabled = false;
        }

        /// <summary>
        /// Switches to delimiter mode and resets the delimiter to "-". If that changes the text,
        /// m_textBoxSpecific_TextChanged recomputes the field data unless m_bFieldOnlyShow is set.
        /// </summary>
        private void m_rbSpecific_Checked(object sender, RoutedEventArgs e)
        {
            m_textBoxSpecific.IsEnabled = true;
            m_checkBox1.IsChecked = false;
            m_textboxNumber.IsEnabled = false;
            m_scrollBar1.IsEnabled = false;
            m_checkBox1.IsChecked = false;
            m_checkBox1.IsEnabled = true;
            m_textBoxSpecific.Text = "-";
        }

        /// <summary>
        /// Recomputes only while the box has focus, so text set in code, for example by
        /// ShowFieldData or the constructor, does not start a computation here. The steps are the
        /// same as in m_rbNumber_Checked, without the control toggling.
        /// </summary>
        private void m_textboxNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_textboxNumber.IsFocused)
            {
                string strNumber = m_textboxNumber.Text;
                if (strNumber == "")
                {
                    return;
                }

                double dbScroll;
                try
                {
                    dbScroll = System.Convert.ToDouble(strNumber);
                }
                catch
                {
                    return;
                }
                if (dbScroll == 0)
                {
                    m_textboxNumber.Text = "";
                    return;
                }
                if (dbScroll > 0)
                {
                    dbScroll = -(dbScroll);
                }
                m_scrollBar1.Value = dbScroll;

                string strTagInputed = m_txtExampleIn.Text;
                if (strTagInputed == "")
                {
                    return;
                }
                System.Windows.Forms.TreeNode parentNode = FindParentNodeToAdd();
                if (parentNode == null)
                {
                    return;
                }

                System.Windows.Forms.TreeNode nodeSel = m_wfTreeView.SelectedNode;
                int nCount = parentNode.Nodes.Count;
                string strTemp = "";
                for (int i = 0; i < nCount; i++)
                {
                    System.Windows.Forms.TreeNode child = parentNode.Nodes[i];
                    if (child == null)
                    {
                        return;
                    }
                    System.Windows.Forms.TreeNode childData = child.Nodes[0];
                    if (childData == null)
                    {
                        break;
                    }
                    if (nodeSel == child)
                    {
                        if (m_bFieldOnlyShow)
                        {
                            break;
                        }
                    }
                    strTemp += childData.Text;
                    strTemp += childData.Tag.ToString();
                }

                if (strTemp.Length >= strTagInputed.Length)
                {
                    return;
                }
                else
                {
                    strTagInputed = strTagInputed.Remove(0, strTemp.Length);
                }

                int nValue = System.Convert.ToInt32(m_textboxNumber.Text);
                if (nValue > strTagInputed.Length)
                {
                    return;
                }
                string strFieldData = strTagInputed.Substring(0, nValue);
                m_textBoxFieldData.Text = strFieldData;
            }
        }

        /// <summary>
        /// Lets top-row digits, keypad digits and Backspace through, and marks every other key as
        /// handled.
        /// </summary>
        private void m_textboxNumber_KeyDown(object sender, KeyEventArgs e)
        {
            string strTemp = m_textboxNumber.Text;
            if ((e.Key >= Key.D0 && e.Key <= Key.D9)
                || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                || e.Key == Key.Back)
            {

            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Drives the editor from the selection. A schema node clears the editor and enables Delete
        /// Schema. A tag-type node also loads its sample and rebuilds the example output. A field
        /// node shows its CField. Selecting a data node only disables Delete Schema.
        /// </summary>
        private void m_wfTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            System.Windows.Forms.TreeNode nodeSelect = e.Node;
            if (nodeSelect == null)
            {
                return;
            }
            int nLevel = nodeSelect.Level;
            m_btnDeleteSchema.IsEnabled = false;

            if (nLevel == 0 || nLevel == 1)
            {
                EnableAttributeDelimiterItem(false);
                ShowFieldDataNull();
                if (nLevel == 0)
                {
                    m_btnDeleteSchema.IsEnabled = true;
                }
                if (nLevel == 1)
                {
                    ShowTagInExampleInTextbox(nodeSelect);
                    ShowDataInExampleOutTextbox(nodeSelect);
                    return;
                }
            }
            else if (nLevel == 2)
            {
                System.Windows.Forms.TreeNode nodeNext = nodeSelect.NextNode;
                System.Windows.Forms.TreeNode nodePrev = nodeSelect.PrevNode;

                // When the output box is empty, both sample boxes are filled from the field's
                // tag-type node before the field is shown.
                if (m_txtExampleOut.Text == "")
                {
                    System.Windows.Forms.TreeNode parentNodeForEx = nodeSelect.Parent;
                    if (parentNodeForEx != null)
                    {
                        ShowTagInExampleInTextbox(parentNodeForEx);
                        ShowDataInExampleOutTextbox(parentNodeForEx);
                    }
                }


                // Field node Tags hold the int key into m_htField, so Convert.ToInt32 reads it
                // directly.
                int nIndex = System.Convert.ToInt32(nodeSelect.Tag);
                ShowFieldData(nIndex);
            }
        }

        /// <summary>
        /// Reads the key after the underscore of a tag-type Tag ("Pipe_4" gives 4) and loads that
        /// sample. An empty stored sample leaves the box as it is, and identical text is not
        /// reassigned, which avoids a TextChanged.
        /// </summary>
        private void ShowTagInExampleInTextbox(System.Windows.Forms.TreeNode pNode)
        {
            int nIndex = System.Convert.ToInt32(pNode.Tag.ToString().Split('_')[1]);
            string strTag = FindTagItemInTable(nIndex);
            if (strTag == "")
            {
                return;
            }
            string strOldTag = m_txtExampleIn.Text;
            if (strTag != strOldTag)
            {
                m_txtExampleIn.Text = strTag;
            }
        }

        /// <summary>
        /// Returns "" for an unknown key; callers treat "" as no sample.
        /// </summary>
        private string FindTagItemInTable(int nIndex)
        {
            if (m_arrSchemaName.ContainsKey(nIndex))
            {
                return (string)m_arrSchemaName[nIndex];
            }
            return "";
        }

        /// <summary>
        /// Looks up the field by its node key; a key with no entry shows nothing.
        /// </summary>
        private void ShowFieldData(int nIndex)
        {
            CField pField = FindItemInTable(nIndex);
            if (pField == null)
            {
                return;
            }
            ShowFieldData(pField);
        }

        /// <summary>
        /// Loads a CField into the editor. Setting m_comboType.SelectedIndex rebuilds the field
        /// list before the field index is selected. Data is recomputed from the sample only when
        /// m_bFieldOnlyShow was false. Afterwards the flag is set, so the radio and text changes
        /// below show the stored values instead of recomputing them.
        /// </summary>
        private void ShowFieldData(CField pField)
        {
            int nTagType = pField.TagType;
            m_comboType.SelectedIndex = nTagType;

            int nFieldType = pField.FieldType;
            m_comboxField.SelectedIndex = nFieldType;

            string strFieldData = pField.FieldData;
            m_textBoxFieldData.Text = strFieldData;
            if (!m_bFieldOnlyShow)
            {
                string strTagInput = m_txtExampleIn.Text;
                if (strTagInput == "")
                {
                    return;
                }
                System.Windows.Forms.TreeNode parentNode = FindParentNodeToAdd();
                if (parentNode == null)
                {
                    return;
                }
                ResetAttributeValue(pField, parentNode);
            }
            m_bFieldOnlyShow = true;
            int nDelimiterType = pField.DeliminatorType;
            if (nDelimiterType == (int)e_DelimiterType.e_DelimiterSpecCharacter)
            {
                string strSpecCharacter = pField.SpecCharacter;
                // Checking m_rbSpecific runs m_rbSpecific_Checked, which writes "-" and unchecks
                // the include box. The stored character and the checkbox must therefore be set
                // after it.
                m_rbSpecific.IsChecked = true;
                m_textBoxSpecific.Text = strSpecCharacter;
            }
            else if (nDelimiterType == (int)e_DelimiterType.e_DelimiterCharNum)
            {
                int nCharacterNumber = pField.CharacterNumber;
                // Here the count is written before the radio is checked, because
                // m_rbNumber_Checked reads m_textboxNumber when it runs.
                m_textboxNumber.Text = nCharacterNumber.ToString();
                m_scrollBar1.Value = -nCharacterNumber;
                m_rbNumber.IsChecked = true;
            }

            if (pField.IsContainDelimiter)
            {
                m_checkBox1.IsChecked = true;
            }
            else
            {
                m_checkBox1.IsChecked = false;
            }


            if (nTagType == 0)
            {
                if (nFieldType == 6)
                {
                    string strCustom = pField.CustomName;
                    m_textBoxFieldName.Text = strCustom;
                }
                else
                {
                    object objSel1 = m_comboxField.SelectedValue;
                    string strSel1 = "";
                    if (objSel1 != null)
                    {
                        strSel1 = objSel1.ToString();
                    }
                    m_textBoxFieldName.Text = strSel1;
                }
            }
            else if (nTagType == 1)
            {
                if (nFieldType == 6)
                {
                    string strCustom = pField.CustomName;
                    m_textBoxFieldName.Text = strCustom;
                }
                else
                {
                    string strSel1 = "";
                    object objSel1 = m_comboxField.SelectedValue;
                    if (objSel1 != null)
                    {
                        strSel1 = objSel1.ToString();
                    }
                    m_textBoxFieldName.Text = strSel1;
                }
            }
            else if (nTagType == 2)
            {
                if (nFieldType == 9)
                {
                    string strCustom = pField.CustomName;
                    m_textBoxFieldName.Text = strCustom;
                }
                else
                {
                    string strSel1 = "";
                    object objSel1 = m_comboxField.SelectedValue;
                    if (objSel1 != null)
                    {
                        strSel1 = objSel1.ToString();
                    }
                    m_textBoxFieldName.Text = strSel1;
                }
            }
        }

        /// <summary>
        /// Recomputes a field's data from the current sample, using only the fields before it, and
        /// only for specific-character fields; count fields keep their stored data. Nothing changes
        /// if the field's node is not found or if the earlier fields are longer than the sample.
        /// </summary>
        private void ResetAttributeValue(CField pField, System.Windows.Forms.TreeNode nodeParent)
        {
            string strTagInput = m_txtExampleIn.Text;
            if (strTagInput == "")
            {
                return;
            }
            System.Windows.Forms.TreeNode nodeCurrent = null;
            GetCurrentNode(pField, nodeParent, out nodeCurrent);
            if (nodeCurrent == null)
            {
                return;
            }

            int nCount = nodeParent.Nodes.Count;
            string strTemp = "";
            for (int i = 0; i < nCount; i++)
            {
                System.Windows.Forms.TreeNode child = nodeParent.Nodes[i];
                System.Windows.Forms.TreeNode childData = child.Nodes[0];
                if (childData == null)
                {
                    break;
                }
                if (nodeCurrent == child)
                {
                    break;
                }
                strTemp += childData.Text;
                strTemp += childData.Tag.ToString();
            }

            if (strTemp.Length > strTagInput.Length)
            {
                return;
            }
            else
            {
                strTagInput = strTagInput.Remove(0, strTemp.Length);
            }
            int nDelimiterType = pField.DeliminatorType;
            if (nDelimiterType == (int)e_DelimiterType.e_DelimiterSpecCharacter)
            {
                bool bChecked = pField.IsContainDelimiter;
                string strSpecCharacter = pField.SpecCharacter;
                // Same cut as in m_textBoxSpecific_TextChanged, but it uses the field's stored
                // delimiter and include flag instead of the editor's.
                int nIndex = strTagInput.IndexOf(strSpecCharacter);
                if (nIndex != -1)
                {
                    if (bChecked == true)
                    {
                        int nLength = strSpecCharacter.Length;
                        string strFieldData = strTagInput.Substring(0, nIndex + nLength);
                        m_textBoxFieldData.Text = strFieldData;
                    }
                    else
                    {
                        string strFieldData = strTagInput.Substring(0, nIndex);
                        m_textBoxFieldData.Text = strFieldData;
                    }

                }
                else
                {
                    m_textBoxFieldData.Text = strTagInput;
                }
            }
        }

        /// <summary>
        /// Finds the child whose m_htField entry is this very CField instance; the comparison is by
        /// reference, not by content.
        /// </summary>
        private void GetCurrentNode(CField pField, System.Windows.Forms.TreeNode pParentNode,
                                        out System.Windows.Forms.TreeNode pNodeOut)
        {
            pNodeOut = null;
            if (pParentNode == null)
            {
                return;
            }
            foreach (System.Windows.Forms.TreeNode child in pParentNode.Nodes)
            {
                int nIndex = System.Convert.ToInt32(child.Tag);
                if (IsItemInTable(nIndex))
                {
                    CField tempField = FindItemInTable(nIndex);
                    if (tempField == pField)
                    {
                        pNodeOut = child;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Only schema names (level 0) can be renamed; tag-type, field and data nodes refuse label
        /// edits.
        /// </summary>
        private void m_wfTreeView_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            if (e.Node.Level != 0)
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Removes a node together with the m_htField entries of every field node under it, so the
        /// table keeps no CField without a node. The samples in m_arrSchemaName are left in place.
        /// </summary>
        private void DeleteNode(System.Windows.Forms.TreeNode ObjNode)
        {
            if (ObjNode == null)
            {
                return;
            }

            int nLevel = ObjNode.Level;
            if (nLevel == 2)
            {
                int nIndex = System.Convert.ToInt32(ObjNode.Tag);
                ObjNode.Remove();
                DeleteFieldDataInTable(nIndex);
                EnableSaveButton();
            }
            else if (nLevel == 0)
            {
                // A schema's children are tag-type nodes, and their children are the field nodes
                // whose Tags are table keys.
                foreach (System.Windows.Forms.TreeNode parent in ObjNode.Nodes)
                {
                    if (parent != null)
                    {
                        foreach (System.Windows.Forms.TreeNode child in parent.Nodes)
                        {
                            int nIndex = System.Convert.ToInt32(child.Tag);
                            DeleteFieldDataInTable(nIndex);
                        }
                    }
                }
                ObjNode.Remove();
                EnableSaveButton();
            }
            else if (nLevel == 1)
            {
                foreach (System.Windows.Forms.TreeNode child in ObjNode.Nodes)
                {
                    if (child.Level == 2)
                    {
                        int nIndex = System.Convert.ToInt32(child.Tag);
                        DeleteFieldDataInTable(nIndex);
                    }
                }
                ObjNode.Remove();
                EnableSaveButton();
            }


        }

        private void DeleteFieldDataInTable(int nIndex)
        {
            if (m_htField.ContainsKey(nIndex))
            {
                m_htField.Remove(nIndex);
            }
        }

        /// <summary>
        /// An existing key is left untouched, so the first CField stored under a key is kept.
        /// </summary>
        private void AddFieldDataToTable(int nIndex, CField field)
        {
            if (m_htField.ContainsKey(nIndex))
            {
                return;
            }
            m_htField.Add(nIndex, field);
        }

        private CField FindItemInTable(int nIndex)
        {
            if (m_htField.ContainsKey(nIndex))
            {
                return (CField)m_htField[nIndex];
            }
            return null;
        }

        private bool IsItemInTable(int nIndex)
        {
            return m_htField.ContainsKey(nIndex);
        }

        /// <summary>
        /// Handles only small increments and decrements, the arrow steps; thumb drags and page
        /// clicks return at once. The negative value becomes the count, so a NewValue of -5 gives
        /// "5". The field data is then recomputed the same way as in m_rbNumber_Checked.
        /// </summary>
        private void OnScroll(object sender, ScrollEventArgs e)
        {
            ScrollEventType e1 = e.ScrollEventType;
            switch (e1)
            {
                case ScrollEventType.SmallDecrement:
                case ScrollEventType.SmallIncrement:
                    break;
                default:
                    return;
            }

            int nValue = System.Convert.ToInt32(Math.Abs(e.NewValue));
            m_textboxNumber.Text = nValue.ToString();

            string strTagInputed = m_txtExampleIn.Text;
            if (strTagInputed == "")
            {
                return;
            }
            System.Windows.Forms.TreeNode parentNode = FindParentNodeToAdd();
            if (parentNode == null)
            {
                return;
            }

            System.Windows.Forms.TreeNode nodeSel = m_wfTreeView.SelectedNode;
            int nCount = parentNode.Nodes.Count;
            string strTemp = "";
            for (int i = 0; i < nCount; i++)
            {
                System.Windows.Forms.TreeNode child = parentNode.Nodes[i];
                if (child == null)
                {
                    return;
                }
                System.Windows.Forms.TreeNode childData = child.Nodes[0];
                if (childData == null)
                {
                    break;
                }
                if (nodeSel == child)
                {
                    if (m_bFieldOnlyShow)
                    {
                        break;
                    }
                }
                strTemp += childData.Text;
                strTemp += childData.Tag.ToString();
            }

            if (strTemp.Length >= strTagInputed.Length)
            {
                return;
            }
            else
            {
                strTagInputed = strTagInputed.Remove(0, strTemp.Length);
            }

            // The count is read back from the text just written, so it equals the absolute scroll
            // value.
            nValue = System.Convert.ToInt32(m_textboxNumber.Text);
            if (nValue > strTagInputed.Length)
            {
                return;
            }
            string strFieldData = strTagInputed.Substring(0, nValue);
            m_textBoxFieldData.Text = strFieldData;
        }

        /// <summary>
        /// Resets the field editor. Clearing m_comboType's selection also empties the field list,
        /// and the delimiter mode returns to specific character.
        /// </summary>
        private void ShowFieldDataNull()
        {
            m_comboType.SelectedIndex = -1;
            m_comboxField.SelectedIndex = -1;
            m_rbSpecific.IsChecked = true;
            m_textBoxFieldData.Text = "";
            m_textBoxFieldName.Text = "";
        }

        /// <summary>
        /// Adds a schema node with one tag-type child each for Equipment, Fitting and Pipe, and all
        /// three store the current sample text. Empty and duplicate names are refused with a
        /// message. Only the in-memory tree changes; Save writes it to the file.
        /// </summary>
        private void OnbtnClickCreateSchema(object sender, RoutedEventArgs e)
        {
            string strSchema = m_textBoxSchemaName.Text;
            if (strSchema == "")
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning1"));
                return;
            }
            if (IsSchemaExist(strSchema))
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning2"));
                return;
            }
            System.Windows.Forms.TreeNode parentNode = new System.Windows.Forms.TreeNode(strSchema);

            #region equipment
            string strAttri = RTCSResource.LoadResource("CMM_String_Equipment");
            CreateSchemaNode(parentNode, strAttri, "Equipment");
            #endregion

            #region fitting
            strAttri = RTCSResource.LoadResource("CMM_String_Fitting");
            CreateSchemaNode(parentNode, strAttri, "Fitting");
            #endregion

            #region pipe
            strAttri = RTCSResource.LoadResource("CMM_String_Pipe");
            CreateSchemaNode(parentNode, strAttri, "Pipe");
            #endregion

            m_wfTreeView.Nodes.Add(parentNode);

            EnableSaveButton();
        }

        /// <summary>
        /// Creates a tag-type node tagged with its type and a new tag-type key, for example
        /// "Equipment_3", stores the current sample under that key and advances the key.
        /// </summary>
        private System.Windows.Forms.TreeNode CreateSchemaNode(System.Windows.Forms.TreeNode ParentNode,
                                                string strNodeName, string strNodeTag)
        {
            System.Windows.Forms.TreeNode equipmentNode = new System.Windows.Forms.TreeNode(strNodeName);
            strNodeTag = strNodeTag + "_" + m_nSchemaKey.ToString();
            equipmentNode.Tag = strNodeTag;
            ParentNode.Nodes.Add(equipmentNode);
            string strTag = m_txtExampleIn.Text;
            m_arrSchemaName.Add(m_nSchemaKey, strTag);
            m_nSchemaKey++;
            return equipmentNode;
        }

        private bool IsSchemaExist(string strSchema)
        {
            System.Windows.Forms.TreeNodeCollection collect = m_wfTreeView.Nodes;
            if (collect == null)
            {
                return false;
            }
            foreach (System.Windows.Forms.TreeNode node in collect)
            {
                if (node.Text == strSchema)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a child tagged with the next field key and advances m_nKey; no m_htField entry is
        /// added.
        /// </summary>
        private System.Windows.Forms.TreeNode CreateTreeNode(System.Windows.Forms.TreeNode treenodeParent, string strNodeName)
        {
            System.Windows.Forms.TreeNode equipmentNode = new System.Windows.Forms.TreeNode(strNodeName);
            equipmentNode.Tag = m_nKey;
            m_nKey++;
            treenodeParent.Nodes.Add(equipmentNode);
            return equipmentNode;
        }

        /// <summary>
        /// Returns the value of the first attribute with the given name, or "" when the node has no
        /// such attribute.
        /// </summary>
        private void GetNodeValue(XmlNode pNode, string strAttriName, out string strAttriValue)
        {
            strAttriValue = "";
            XmlAttributeCollection attrCollection = pNode.Attributes;
            int nCount = attrCollection.Count;
            for (int i = 0; i < nCount; i++)
            {
                if (attrCollection.Item(i).Name == strAttriName)
                {
                    strAttriValue = attrCollection.Item(i).Value;
                    break;
                }
            }
        }


        #region create TagSchema.XML
        /// <summary>
        /// Writes one FieldsInfo element holding a Field element for each field node, in tree
        /// order, which is also the order in which fields are cut from the sample. A standard field
        /// becomes an element named by FieldName, such as &lt;Area value="A1"/&gt;. Custom becomes
        /// &lt;Custom&gt; with FieldName and FieldData children. Each Field ends with a Delimiter
        /// element holding ContainDelimiter, Type and Content.
        /// </summary>
        private void CreateEquipmentTagXML(System.Windows.Forms.TreeNode nodeParent, XmlElement xmlParent)
        {
            XmlElement xmlField = m_xmlDoc.CreateElement("FieldsInfo");
            xmlParent.AppendChild(xmlField);
            int nCount = nodeParent.Nodes.Count;

            for (int i = 0; i < nCount; i++)
            {
                System.Windows.Forms.TreeNode child = nodeParent.Nodes[i];
                if (child == null)
                {
                    continue;
                }
                int nIndex = System.Convert.ToInt32(child.Tag);
                CField pField = FindItemInTable(nIndex);
                if (pField == null)
                {
                    continue;
                }

                XmlElement xmlEacField = m_xmlDoc.CreateElement("Field");
                xmlEacField.SetAttribute("ID", m_nFieldID.ToString());
                xmlField.AppendChild(xmlEacField);
                m_nFieldID++;

                if (pField.FieldType == 6)//custum
                {
                    string strName = pField.CustomName;
                    XmlElement xmlCustom = m_xmlDoc.CreateElement("Custom");
                    xmlEacField.AppendChild(xmlCustom);
                    XmlElement xmlFieldName = m_xmlDoc.CreateElement("FieldName");
                    xmlFieldName.SetAttribute("name", strName);
                    xmlCustom.AppendChild(xmlFieldName);

                    XmlElement xmlFieldData = m_xmlDoc.CreateElement("FieldData");
                    string strData = pField.FieldData;
                    xmlFieldData.SetAttribute("value", strData);
                    xmlCustom.AppendChild(xmlFieldData);
                }
                else
                {
                    string strName = pField.FieldName;
                    string strData = pField.FieldData;
                    // FieldName comes from SetFieldName's fixed set of names, so it is a valid
                    // element name, and GetFieldType maps the same names back when the file is
                    // loaded.
                    XmlElement xmlFieldName = m_xmlDoc.CreateElement(strName);
                    xmlFieldName.SetAttribute("value", strData);
                    xmlEacField.AppendChild(xmlFieldName);
                }

                int nType = pField.DeliminatorType;
                XmlElement xmlDeliminator = m_xmlDoc.CreateElement("Delimiter");
                xmlEacField.AppendChild(xmlDeliminator);

                XmlElement xmlDlmType = m_xmlDoc.CreateElement("Type");
                XmlElement xmlContent = m_xmlDoc.CreateElement("Content");
                XmlElement xmlContainDelimiter = m_xmlDoc.CreateElement("ContainDelimiter");
                xmlContainDelimiter.SetAttribute("value", pField.IsContainDelimiter.ToString());
                xmlDeliminator.AppendChild(xmlContainDelimiter);

                // Type is appended before Content because SetDelimiterData reads the children in
                // order and uses the type already read to decide whether Content is a character or
                // a number.
                if (nType == (int)e_DelimiterType.e_DelimiterCharNum)
                {
                    xmlDlmType.SetAttribute("value", "CharacterNumber");
                    xmlDeliminator.AppendChild(xmlDlmType);
                    int nContent = pField.CharacterNumber;
                    xmlContent.SetAttribute("value", nContent.ToString());
                    xmlDeliminator.AppendChild(xmlContent);
                }
                else if (nType == (int)e_DelimiterType.e_DelimiterSpecCharacter)
                {
                    xmlDlmType.SetAttribute("value", "SpecificCharacter");
                    xmlDeliminator.AppendChild(xmlDlmType);
                    string strSpecCharacter = pField.SpecCharacter;
                    xmlContent.SetAttribute("value", strSpecCharacter);
                    xmlDeliminator.AppendChild(xmlContent);
                }
            }
        }

        /// <summary>
        /// Produces the same output as CreateEquipmentTagXML, for Fitting fields, where Custom is
        /// also index 6.
        /// </summary>
        private void CreateFittingTagXML(System.Windows.Forms.TreeNode nodeParent, XmlElement xmlParent)
        {
            XmlElement xmlField = m_xmlDoc.CreateElement("FieldsInfo");
            xmlParent.AppendChild(xmlField);
            int nCount = nodeParent.Nodes.Count;

            for (int i = 0; i < nCount; i++)
            {
                System.Windows.Forms.TreeNode child = nodeParent.Nodes[i];
                if (child == null)
                {
                    continue;
                }
                int nIndex = System.Convert.ToInt32(child.Tag);
                CField pField = FindItemInTable(nIndex);
                if (pField == null)
                {
                    continue;
                }

                XmlElement xmlEacField = m_xmlDoc.CreateElement("Field");
                xmlEacField.SetAttribute("ID", m_nFieldID.ToString());
                xmlField.AppendChild(xmlEacField);
                m_nFieldID++;

                if (pField.FieldType == 6)//custum
                {
                    string strName = pField.CustomName;
                    XmlElement xmlCustom = m_xmlDoc.CreateElement("Custom");
                    xmlEacField.AppendChild(xmlCustom);
                    XmlElement xmlFieldName = m_xmlDoc.CreateElement("FieldName");
                    xmlFieldName.SetAttribute("name", strName);
                    xmlCustom.AppendChild(xmlFieldName);

                    XmlElement xmlFieldData = m_xmlDoc.CreateElement("FieldData");
                    string strData = pField.FieldData;
                    xmlFieldData.SetAttribute("value", strData);
                    xmlCustom.AppendChild(xmlFieldData);
                }
                else
                {
                    string strName = pField.FieldName;
                    string strData = pField.FieldData;
                    XmlElement xmlFieldName = m_xmlDoc.CreateElement(strName);
                    xmlFieldName.SetAttribute("value", strData);
                    xmlEacField.AppendChild(xmlFieldName);
                }

                int nType = pField.DeliminatorType;
                XmlElement xmlDeliminator = m_xmlDoc.CreateElement("Delimiter");
                xmlEacField.AppendChild(xmlDeliminator);

                XmlElement xmlDlmType = m_xmlDoc.CreateElement("Type");
                XmlElement xmlContent = m_xmlDoc.CreateElement("Content");
                XmlElement xmlContainDelimiter = m_xmlDoc.CreateElement("ContainDelimiter");
                xmlContainDelimiter.SetAttribute("value", pField.IsContainDelimiter.ToString());
                xmlDeliminator.AppendChild(xmlContainDelimiter);

                if (nType == (int)e_DelimiterType.e_DelimiterCharNum)
                {
                    xmlDlmType.SetAttribute("value", "CharacterNumber");
                    xmlDeliminator.AppendChild(xmlDlmType);
                    int nContent = pField.CharacterNumber;
                    xmlContent.SetAttribute("value", nContent.ToString());
                    xmlDeliminator.AppendChild(xmlContent);
                }
                else if (nType == (int)e_DelimiterType.e_DelimiterSpecCharacter)
                {
                    xmlDlmType.SetAttribute("value", "SpecificCharacter");
                    xmlDeliminator.AppendChild(xmlDlmType);
                    string strSpecCharacter = pField.SpecCharacter;
                    xmlContent.SetAttribute("value", strSpecCharacter);
                    xmlDeliminator.AppendChild(xmlContent);
                }
            }
        }

        /// <summary>
        /// Produces the same output for Pipe fields, where the Custom index is 9 because the Pipe
        /// field list is longer.
        /// </summary>
        private void CreatePipeTagXML(System.Windows.Forms.TreeNode nodeParent, XmlElement xmlParent)
        {
            XmlElement xmlField = m_xmlDoc.CreateElement("FieldsInfo");
            xmlParent.AppendChild(xmlField);
            int nCount = nodeParent.Nodes.Count;

            for (int i = 0; i < nCount; i++)
            {
                System.Windows.Forms.TreeNode child = nodeParent.Nodes[i];
                if (child == null)
                {
                    continue;
                }
                int nIndex = System.Convert.ToInt32(child.Tag);
                CField pField = FindItemInTable(nIndex);
                if (pField == null)
                {
                    continue;
                }

                XmlElement xmlEacField = m_xmlDoc.CreateElement("Field");
                xmlEacField.SetAttribute("ID", m_nFieldID.ToString());
                xmlField.AppendChild(xmlEacField);
                m_nFieldID++;

                if (pField.FieldType == 9)//custum
                {
                    string strName = pField.CustomName;
                    XmlElement xmlCustom = m_xmlDoc.CreateElement("Custom");
                    xmlEacField.AppendChild(xmlCustom);
                    XmlElement xmlFieldName = m_xmlDoc.CreateElement("FieldName");
                    xmlFieldName.SetAttribute("name", strName);
                    xmlCustom.AppendChild(xmlFieldName);

                    XmlElement xmlFieldData = m_xmlDoc.CreateElement("FieldData");
                    string strData = pField.FieldData;
                    xmlFieldData.SetAttribute("value", strData);
                    xmlCustom.AppendChild(xmlFieldData);
                }
                else
                {
                    string strName = pField.FieldName;
                    string strData = pField.FieldData;
                    XmlElement xmlFieldName = m_xmlDoc.CreateElement(strName);
                    xmlFieldName.SetAttribute("value", strData);
                    xmlEacField.AppendChild(xmlFieldName);
                }

                int nType = pField.DeliminatorType;
                XmlElement xmlDeliminator = m_xmlDoc.CreateElement("Delimiter");
                xmlEacField.AppendChild(xmlDeliminator);

                XmlElement xmlDlmType = m_xmlDoc.CreateElement("Type");
                XmlElement xmlContent = m_xmlDoc.CreateElement("Content");
                XmlElement xmlContainDelimiter = m_xmlDoc.CreateElement("ContainDelimiter");
                xmlContainDelimiter.SetAttribute("value", pField.IsContainDelimiter.ToString());
                xmlDeliminator.AppendChild(xmlContainDelimiter);

                if (nType == (int)e_DelimiterType.e_DelimiterCharNum)
                {
                    xmlDlmType.SetAttribute("value", "CharacterNumber");
                    xmlDeliminator.AppendChild(xmlDlmType);
                    int nContent = pField.CharacterNumber;
                    xmlContent.SetAttribute("value", nContent.ToString());
                    xmlDeliminator.AppendChild(xmlContent);
                }
                else if (nType == (int)e_DelimiterType.e_DelimiterSpecCharacter)
                {
                    xmlDlmType.SetAttribute("value", "SpecificCharacter");
                    xmlDeliminator.AppendChild(xmlDlmType);
                    string strSpecCharacter = pField.SpecCharacter;
                    xmlContent.SetAttribute("value", strSpecCharacter);
                    xmlDeliminator.AppendChild(xmlContent);
                }
            }
        }


        #endregion

        /// <summary>
        /// Removes the last field of the tag type around the selection, whichever field is
        /// selected. For a tag-type node that is its last child; for a field or data node, the last
        /// child of its tag-type node. The table entry goes too, the example output is rebuilt, and
        /// the field before it is selected.
        /// </summary>
        private void m_btnDeleteField_Clicked(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TreeNode nodeSelected = m_wfTreeView.SelectedNode;
            if (nodeSelected == null)
            {
                return;
            }
            int nLevel = nodeSelected.Level;
            if (nLevel == 0)
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning3"));
                return;
            }

            System.Windows.Forms.TreeNode nodeParent = null;
            System.Windows.Forms.TreeNode nodeToDel = null;
            if (nLevel == 1)
            {
                nodeParent = nodeSelected;
                nodeToDel = nodeSelected.LastNode;
                if (nodeToDel == null)
                {
                    return;
                }
            }
            else if (nLevel == 2)
            {
                nodeParent = nodeSelected.Parent;
                nodeToDel = nodeParent.LastNode;
            }
            else if (nLevel == 3)
            {
                nodeParent = nodeSelected.Parent.Parent;
                nodeToDel = nodeParent.LastNode;
            }

            if (nodeToDel == null)
            {
                return;
            }

            // The previous sibling is captured before the removal so that the selection can move
            // to it.
            System.Windows.Forms.TreeNode nodePrev = nodeToDel.PrevNode;
            int nIndex = System.Convert.ToInt32(nodeToDel.Tag);
            nodeToDel.Remove();
            DeleteFieldDataInTable(nIndex);

            EnableSaveButton();

            ShowDataInExampleOutTextbox(nodeParent);
            if (nodePrev != null)
            {
                m_wfTreeView.SelectedNode = nodePrev;
            }


        }

        /// <summary>
        /// Checks the editor in order: a schema exists, a selection when there are two or more
        /// schemas, tag type, field type, name, delimiter, data. Each failure shows its own
        /// warning. With one schema no selection is needed, because FindParentNodeToAdd falls back
        /// to the first schema. A missing tag-type node for the chosen type is added, and the
        /// sample is stored before the field is created or updated.
        /// </summary>
        private void m_btnCreateField_Clicked(object sender, RoutedEventArgs e)
        {
            int nSchemaCount = m_wfTreeView.Nodes.Count;
            if (nSchemaCount >= 2)
            {
                if (m_wfTreeView.SelectedNode == null)
                {
                    ShowMessage(RTCSResource.LoadResource("RTTP_Warning4"));
                    return;
                }
            }
            else if (nSchemaCount == 0)
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning5"));
                return;
            }

            int nIndex = m_comboType.SelectedIndex;
            if (nIndex == -1)
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning6"));
                return;
            }

            int nFieldType = m_comboxField.SelectedIndex;
            if (nFieldType == -1)
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning7"));
                return;
            }
            if (m_textBoxFieldName.Text == "")
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning8"));
                return;
            }
            if (m_rbSpecific.IsChecked.Value)
            {
                if (m_textBoxSpecific.Text == "")
                {
                    ShowMessage(RTCSResource.LoadResource("RTTP_Warning9"));
                    return;
                }
            }
            else
            {
                if (m_textboxNumber.Text == "")
                {
                    ShowMessage(RTCSResource.LoadResource("RTTP_Warning10"));
                    return;
                }
            }

            if (m_textBoxFieldData.Text == "")
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning11"));
                return;
            }

            System.Windows.Forms.TreeNode parentNode = FindParentNodeToAdd();
            if (parentNode == null)
            {
                parentNode = AddNewTagTreeNode();
                EnableSaveButton();
            }
            CheckTagExample(parentNode);
            CreateFieldData(parentNode);
        }


        /// <summary>
        /// check tagscheme's example value is changed, if it is changed, need to save
        /// </summary>
        private void CheckTagExample(System.Windows.Forms.TreeNode nodeParent)
        {
            // The number after the underscore in the tag-type Tag is the sample key, and the
            // stored sample is replaced when it differs from the current text.
            int nIndex = System.Convert.ToInt32(nodeParent.Tag.ToString().Split('_')[1]);
            string strTag1 = FindTagItemInTable(nIndex);
            string strTag2 = m_txtExampleIn.Text;
            if (strTag1 != strTag2)
            {
                m_arrSchemaName[nIndex] = strTag2;
            }
        }

        /// <summary>
        /// Adds a tag-type node of the chosen type under the schema that holds the selection,
        /// climbing up from levels 1 to 3, or under the first schema when nothing is selected.
        /// Returns null when the tree is empty or no type is chosen.
        /// </summary>
        private System.Windows.Forms.TreeNode AddNewTagTreeNode()
        {
            System.Windows.Forms.TreeNode parentNode = null;
            int nTagType = m_comboType.SelectedIndex;
            System.Windows.Forms.TreeNode nodeSelected = m_wfTreeView.SelectedNode;
            string strTag = m_txtExampleIn.Text;
            if (nodeSelected == null)
            {
                if (m_wfTreeView.Nodes.Count == 0)
                {
                    return parentNode;
                }

                nodeSelected = m_wfTreeView.Nodes[0];
                if (nTagType == 0)//equipmnet
                {
                    string strEquipment = RTCSResource.LoadResource("CMM_String_Equipment");
                    parentNode = CreateSchemaNode(nodeSelected, strEquipment, "Equipment");

                    // CreateSchemaNode has already stored a sample and advanced the key. The node
                    // is then retagged with the next key and a second entry is added, so the node
                    // refers to the later key. Both entries hold the same text.
                    string strKey = "Equipment" + "_" + m_nSchemaKey.ToString();
                    parentNode.Tag = strKey;
                    m_arrSchemaName.Add(m_nSchemaKey, strTag);
                    m_nSchemaKey++;
                    return parentNode;
                }
                else if (nTagType == 1)//fitting
                {
                    string strEquipment = RTCSResource.LoadResource("CMM_String_Fitting");
                    parentNode = CreateSchemaNode(nodeSelected, strEquipment, "Fitting");

                    string strKey = "Fitting" + "_" + m_nSchemaKey.ToString();
                    parentNode.Tag = strKey;
                    m_arrSchemaName.Add(m_nSchemaKey, strTag);
                    m_nSchemaKey++;
                    return parentNode;
                }
                else if (nTagType == 2)//pipe
                {
                    string strEquipment = RTCSResource.LoadResource("CMM_String_Pipe");
                    parentNode = CreateSchemaNode(nodeSelected, strEquipment, "Pipe");

                    string strKey = "Pipe" + "_" + m_nSchemaKey.ToString();
                    parentNode.Tag = strKey;
                    m_arrSchemaName.Add(m_nSchemaKey, strTag);
                    m_nSchemaKey++;
                    return parentNode;
                }
            }
            else
            {
                System.Windows.Forms.TreeNode nodeParent = nodeSelected;
                int nLevel = nodeSelected.Level;
                if (nLevel == 1)
                {
                    nodeParent = nodeSelected.Parent;
                }
                else if (nLevel == 2)
                {
                    nodeParent = nodeSelected.Parent.Parent;
                }
                else if (nLevel == 3)
                {
                    nodeParent = nodeSelected.Parent.Parent.Parent;
                }

                if (nTagType == 0)//equipmnet
                {
                    string strEquipment = RTCSResource.LoadResource("CMM_String_Equipment");
                    parentNode = CreateSchemaNode(nodeParent, strEquipment, "Equipment");

                    string strKey = "Equipment" + "_" + m_nSchemaKey.ToString();
                    parentNode.Tag = strKey;
                    m_arrSchemaName.Add(m_nSchemaKey, strTag);
                    m_nSchemaKey++;

                    return parentNode;
                }
                else if (nTagType == 1)//fitting
                {
                    string strEquipment = RTCSResource.LoadResource("CMM_String_Fitting");
                    parentNode = CreateSchemaNode(nodeParent, strEquipment, "Fitting");

                    string strKey = "Fitting" + "_" + m_nSchemaKey.ToString();
                    parentNode.Tag = strKey;
                    m_arrSchemaName.Add(m_nSchemaKey, strTag);
                    m_nSchemaKey++;
                    return parentNode;
                }
                else if (nTagType == 2)//pipe
                {
                    string strEquipment = RTCSResource.LoadResource("CMM_String_Pipe");
                    parentNode = CreateSchemaNode(nodeParent, strEquipment, "Pipe");

                    string strKey = "Pipe" + "_" + m_nSchemaKey.ToString();
                    parentNode.Tag = strKey;
                    m_arrSchemaName.Add(m_nSchemaKey, strTag);
                    m_nSchemaKey++;
                    return parentNode;
                }
            }
            return parentNode;
        }

        /// <summary>
        /// Updates the field in place when IsFieldExist finds a match. Otherwise it builds a CField
        /// from the editor and adds a field node with one data node beneath it.
        /// </summary>
        private void CreateFieldData(System.Windows.Forms.TreeNode nodeParent)
        {
            CField szField = null;
            System.Windows.Forms.TreeNode nodeOut = null;
            if (IsFieldExist(nodeParent, out szField, out nodeOut))
            {
                FieldDataUpdate(nodeOut, szField);
                m_wfTreeView.SelectedNode = nodeOut;
                return;
            }

            CField pField = new CField();

            int nTagType = m_comboType.SelectedIndex;
            pField.TagType = nTagType;

            int nFieldType = m_comboxField.SelectedIndex;
            pField.FieldType = nFieldType;

            string strData = m_textBoxFieldData.Text;
            pField.FieldData = strData;

            bool? bChecked = m_checkBox1.IsChecked;
            if (bChecked.Value)
            {
                pField.IsContainDelimiter = true;
            }
            else
            {
                pField.IsContainDelimiter = false;
            }

            bool? bDelimiterType = m_rbSpecific.IsChecked;
            if (bDelimiterType.Value)
            {
                string strSpecCharacter = m_textBoxSpecific.Text;
                pField.SpecCharacter = strSpecCharacter;
                pField.DeliminatorType = (int)e_DelimiterType.e_DelimiterSpecCharacter;
            }
            else
            {
                string strNumber = m_textboxNumber.Text;
                pField.DeliminatorType = (int)e_DelimiterType.e_DelimiterCharNum;
                pField.CharacterNumber = System.Convert.ToInt32(strNumber);
            }

            SetFieldName(pField, nTagType, nFieldType);

            System.Windows.Forms.TreeNode nodeField = new System.Windows.Forms.TreeNode(m_textBoxFieldName.Text);
            nodeField.Tag = m_nKey;
            nodeParent.Nodes.Add(nodeField);

            System.Windows.Forms.TreeNode nodeData = new System.Windows.Forms.TreeNode(strData);
            nodeField.Nodes.Add(nodeData);
            // The data node's Tag is the text joined after this field when the example is rebuilt.
            // It is the delimiter for a specific-character field that leaves it out of the data,
            // and "" when the delimiter is already in the data or the field is cut by count.
            // Example: data "PMP" with delimiter "-" gives Tag "-"; data "PMP-" with include
            // checked gives "".
            if (bDelimiterType.Value)
            {
                if (bChecked.Value)
                {
                    nodeData.Tag = "";
                }
                else
                {
                    nodeData.Tag = m_textBoxSpecific.Text;
                }
            }
            else
            {
                nodeData.Tag = "";
            }

            // Selecting the node raises AfterSelect. The flag blocks recomputation, and because
            // the CField is added to m_htField only afterwards, ShowFieldData finds no entry for
            // the new key and leaves the editor as it is.
            m_bFieldOnlyShow = true;

            m_wfTreeView.SelectedNode = nodeField;


            AddFieldDataToTable(m_nKey, pField);
            ShowDataInExampleOutTextbox();
            m_bFieldOnlyShow = false;
            m_nKey++;

            EnableSaveButton();
        }

        /// <summary>
        /// Loads the XML into m_xmlDoc and builds the tree. It adds one schema node for each Schema
        /// element anywhere in the document, plus an Equipment, Fitting or Pipe child for each such
        /// element directly under that Schema. Each tag-type node gets a new key holding its tag
        /// attribute as its sample, and SetTagFieldInfo adds the fields. Any exception, including a
        /// non-numeric Content count, ends in the catch below.
        /// </summary>
        public void LoadSchemaFile(string strFile)
        {
            try
            {
                m_xmlDoc.Load(strFile);
                m_bInitialized = true;
                XmlNodeList nodeList = m_xmlDoc.GetElementsByTagName("Schema");
                int nCount = nodeList.Count;
                if (nCount <= 0)
                {
                    return;
                }
                foreach (XmlNode pNode in nodeList)
                {
                    string strSchemaName;
                    GetNodeValue(pNode, "name", out strSchemaName);
                    // Schema nodes get no Tag; only their Text identifies them.
                    System.Windows.Forms.TreeNode nodeCurrent = new System.Windows.Forms.TreeNode(strSchemaName);
                    m_wfTreeView.Nodes.Add(nodeCurrent);

                    string strVisioTag;
                    GetNodeValue(pNode, "VisioTag", out strVisioTag);
                    // Only these three spellings mark a schema as the Visio tag. If several
                    // schemas are marked, the last one read wins.
                    if (strVisioTag == "True" || strVisioTag == "true" || strVisioTag == "TRUE")
                    {
                        m_strVisioTag = strSchemaName;
                    }

                    string strTag;
                    XmlNode nodeEquipment = GetChildNode(pNode, "Equipment");
                    if (nodeEquipment != null)
                    {
                        GetNodeValue(nodeEquipment, "tag", out strTag);
                        System.Windows.Forms.TreeNode nodeEquip = new System.Windows.Forms.TreeNode(RTCSResource.LoadResource("CMM_String_Equipment"));
                        // Each tag-type element read from the file gets a new tag-type key, and
                        // its tag attribute becomes the stored sample.
                        nodeEquip.Tag = "Equipment" + "_" + m_nSchemaKey.ToString();
                        m_arrSchemaName.Add(m_nSchemaKey, strTag);
                        m_nSchemaKey++;
                        nodeCurrent.Nodes.Add(nodeEquip);
                        SetTagFieldInfo(nodeEquip, nodeEquipment, 0);
                    }
                    XmlNode nodeFitting = GetChildNode(pNode, "Fitting");
                    if (nodeFitting != null)
                    {
                        GetNodeValue(nodeFitting, "tag", out strTag);
                        System.Windows.Forms.TreeNode nodeFit = new System.Windows.Forms.TreeNode(RTCSResource.LoadResource("CMM_String_Fitting"));
                        nodeFit.Tag = "Fitting" + "_" + m_nSchemaKey.ToString();
                        m_arrSchemaName.Add(m_nSchemaKey, strTag);
                        m_nSchemaKey++;
                        nodeCurrent.Nodes.Add(nodeFit);
                        SetTagFieldInfo(nodeFit, nodeFitting, 1);
                    }
                    XmlNode nodePipe = GetChildNode(pNode, "Pipe");
                    if (nodePipe != null)
                    {
                        GetNodeValue(nodePipe, "tag", out strTag);
                        System.Windows.Forms.TreeNode nodeP = new System.Windows.Forms.TreeNode(RTCSResource.LoadResource("CMM_String_Pipe"));
                        nodeP.Tag = "Pipe" + "_" + m_nSchemaKey.ToString();
                        m_arrSchemaName.Add(m_nSchemaKey, strTag);
                        m_nSchemaKey++;
                        nodeCurrent.Nodes.Add(nodeP);
                        SetTagFieldInfo(nodeP, nodePipe, 2);
                    }

                }
            }
            catch (Exception ex)
            {
                // The tree holds none or only part of the file, and a save rebuilds the whole file
                // from the tree, so the page is disabled to keep the schemas that were not read.
                ShowMessage(ex.Message);
                this.IsEnabled = false;
            }

        }

        /// <summary>
        /// Returns the first direct child with the given name, or null; deeper descendants are not
        /// searched.
        /// </summary>
        private XmlNode GetChildNode(XmlNode xmlParent, string strSubName)
        {
            XmlNodeList subList = xmlParent.ChildNodes;
            int nCount = subList.Count;
            for (int i = 0; i < nCount; i++)
            {
                XmlNode subNode = subList[i];
                if (subNode == null)
                {
                    continue;
                }
                if (subNode.Name == strSubName)
                {
                    return subNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a CField and its tree nodes for each Field element under FieldsInfo, skipping
        /// empty ones. Delimiter children fill the delimiter settings. Any other child is mapped to
        /// a field-type index by its element name, and the Custom index reads the nested FieldName
        /// and FieldData. An unknown name gets index -1.
        /// </summary>
        private void SetTagFieldInfo(System.Windows.Forms.TreeNode treeParent, XmlNode xmlParent
                                                ,int nTagType)
        {
            if (xmlParent == null)
            {
                return;
            }
            XmlNode xmlFieldInfo = GetChildNode(xmlParent, "FieldsInfo");
            if (xmlFieldInfo == null)
            {
                return;
            }
            // SelectNodes("Field") picks only Field elements directly under FieldsInfo.
            XmlNodeList nodeAtt = xmlFieldInfo.SelectNodes("Field");
            int nCount = nodeAtt.Count;

            foreach (XmlNode pNode in nodeAtt)
            {
                CField pField = new CField();
                XmlNodeList fieldList = pNode.ChildNodes;
                int nChildCount = fieldList.Count;
                if (nChildCount <= 0)
                {
                    continue;
                }
                pField.TagType = nTagType;
                for (int i = 0; i < nChildCount; i++)
                {
                    XmlNode field = fieldList[i];
                    string strFieldName = field.Name;
                    if (strFieldName == "Delimiter")
                    {
                        SetDelimiterData(pField, field);
                        continue;
                    }
                    int nFieldType = GetFieldType(strFieldName, nTagType);


                    if (nTagType == 0)//equipment
                    {
                        if (nFieldType == 6)
                        {
                            SetFieldInfo(pField, field, nFieldType, true);
                        }
                        else
                        {
                            SetFieldInfo(pField, field, nFieldType, false);
                        }
                    }
                    else if (nTagType == 1)//fitting
                    {
                        if (nFieldType == 6)
                        {
                            SetFieldInfo(pField, field, nFieldType, true);
                        }
                        else
                        {
                            SetFieldInfo(pField, field, nFieldType, false);
                        }
                    }
                    else if (nTagType == 2)//pipe
                    {
                        if (nFieldType == 9)
                        {
                            SetFieldInfo(pField, field, nFieldType, true);
                        }
                        else
                        {
                            SetFieldInfo(pField, field, nFieldType, false);
                        }
                    }
                }

                // The field key is stored in the table and used as the node Tag before it
                // advances, the same pairing CreateFieldData uses.
                AddFieldDataToTable(m_nKey, pField);
                System.Windows.Forms.TreeNode nodeField = new System.Windows.Forms.TreeNode();
                // A field whose CustomName equals "" shows its FieldName, the element name such as
                // "Area"; otherwise the custom name is shown.
                if (pField.CustomName == "")
                {
                    nodeField.Text = pField.FieldName;
                }
                else
                {
                    nodeField.Text = pField.CustomName;
                }
                nodeField.Tag = m_nKey;
                m_nKey++;

                System.Windows.Forms.TreeNode nodeData = new System.Windows.Forms.TreeNode();
                nodeData.Text = pField.FieldData;
                // Same Tag rule as in CreateFieldData: the separator is kept only when it is a
                // specific character that the data does not include.
                if (pField.IsContainDelimiter)
                {
                    nodeData.Tag = "";
                }
                else
                {
                    int nDlmType = pField.DeliminatorType;
                    if (nDlmType == (int)e_DelimiterType.e_DelimiterCharNum)
                    {
                        nodeData.Tag = "";
                    }
                    else
                    {
                        nodeData.Tag = pField.SpecCharacter;
                    }
                }
                nodeField.Nodes.Add(nodeData);

                treeParent.Nodes.Add(nodeField);
            }
        }

        /// <summary>
        /// For Custom, the name comes from &lt;FieldName name&gt; and the data from &lt;FieldData
        /// value&gt; inside the element. A missing child gives null from the list indexer, which
        /// GetxmlNodeValue turns into "". Otherwise the element's own name becomes FieldName and
        /// its value attribute becomes the data.
        /// </summary>
        private void SetFieldInfo(CField pField, XmlNode xmlNode, int nFieldType, bool bCustom)
        {
            if (bCustom)
            {
                XmlNode xmlTemp = xmlNode.SelectNodes("FieldName")[0];
                string strNodeName;
                string strAttriValue;
                GetxmlNodeValue(xmlTemp, "name", out strNodeName, out strAttriValue);
                pField.CustomName = strAttriValue;
                pField.FieldType = nFieldType;
                XmlNode xmlTemp2 = xmlNode.SelectNodes("FieldData")[0];
                GetxmlNodeValue(xmlTemp2, "value", out strNodeName, out strAttriValue);
                pField.FieldData = strAttriValue;
                return;
            }

            string strNodeName2;
            string strAttriValue2;
            GetxmlNodeValue(xmlNode, "value", out strNodeName2, out strAttriValue2);
            pField.FieldName = strNodeName2;
            pField.FieldData = strAttriValue2;
            pField.FieldType = nFieldType;
        }

        /// <summary>
        /// Reads the Delimiter children in document order. Content is read according to whatever
        /// DeliminatorType the CField holds at that point, which is why saving writes Type first.
        /// ContainDelimiter is true only for exactly "True", the form bool.ToString writes.
        /// </summary>
        private void SetDelimiterData(CField pField, XmlNode xmlDelimiter)
        {
            foreach (XmlNode pNode in xmlDelimiter.ChildNodes)
            {
                string strNodeName;
                string strAttriValue;
                GetxmlNodeValue(pNode, "value", out strNodeName, out strAttriValue);
                if (strNodeName == "Type")
                {
                    if (strAttriValue == "SpecificCharacter")
                    {
                        pField.DeliminatorType = (int)e_DelimiterType.e_DelimiterSpecCharacter;
                    }
                    else if (strAttriValue == "CharacterNumber")
                    {
                        pField.DeliminatorType = (int)e_DelimiterType.e_DelimiterCharNum;
                    }
                }
                else if (strNodeName == "Content")
                {
                    if (pField.DeliminatorType == (int)e_DelimiterType.e_DelimiterSpecCharacter)
                    {
                        pField.SpecCharacter = strAttriValue;
                    }
                    else
                    {
                        // Convert.ToInt32 throws on a non-numeric count, and the exception ends
                        // LoadSchemaFile through its catch.
                        pField.CharacterNumber = System.Convert.ToInt32(strAttriValue);
                    }

                }
                else if (strNodeName == "ContainDelimiter")
                {
                    if (strAttriValue == "True")
                    {
                        pField.IsContainDelimiter = true;
                    }
                    else
                    {
                        pField.IsContainDelimiter = false;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a saved element name back to the combo index for its tag type. The numbers must
        /// match the item order in m_comboType_SelectionChanged and the names SetFieldName writes.
        /// Returns -1 for an unknown name or tag type; for example, "FittingType" under Equipment
        /// gives -1.
        /// </summary>
        private int GetFieldType(string strFieldName, int nTagType)
        {
            switch (nTagType)
            {
                case 0://equpment
                    if (strFieldName == "Area")
                    {
                        return 0;
                    }
                    if (strFieldName == "Custom")
                    {
                        return 6;
                    }
                    if (strFieldName == "Size")
                    {
                        return 3;
                    }
                    if (strFieldName == "System")
                    {
                        return 2;
                    }
                    if (strFieldName == "Specification")
                    {
                        return 4;
                    }
                    if (strFieldName == "EquipmentType")
                    {
                        return 1;
                    }
                    if (strFieldName == "None")
                    {
                        return 5;
                    }
                    break;
                case 1://fitting
                    if (strFieldName == "Area")
                    {
                        return 0;
                    }
                    if (strFieldName == "Custom")
                    {
                        return 6;
                    }
                    if (strFieldName == "Size")
                    {
                        return 3;
                    }
                    if (strFieldName == "System")
                    {
                        return 2;
                    }
                    if (strFieldName == "Specification")
                    {
                        return 4;
                    }
                    if (strFieldName == "FittingType")
                    {
                        return 1;
                    }
                    if (strFieldName == "None")
                    {
                        return 5;
                    }
                    break;
                case 2://pipe
                    if (strFieldName == "Area")
                    {
                        return 7;
                    }
                    if (strFieldName == "Custom")
                    {
                        return 9;
                    }
                    if (strFieldName == "Size")
                    {
                        return 0;
                    }
                    if (strFieldName == "System")
                    {
                        return 1;
                    }
                    if (strFieldName == "Specification")
                    {
                        return 3;
                    }
                    if (strFieldName == "PhaseState")
                    {
                        return 4;
                    }
                    if (strFieldName == "Fluid")
                    {
                        return 2;
                    }
                    if (strFieldName == "Identifier")
                    {
                        return 6;
                    }
                    if (strFieldName == "Insulation")
                    {
                        return 5;
                    }
                    if (strFieldName == "None")
                    {
                        return 8;
                    }
                    break;
                default:
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Returns the node's name and the value of its first attribute with the given name. Both
        /// stay "" for a null node, and the value stays "" when the attribute is missing.
        /// </summary>
        private void GetxmlNodeValue(XmlNode xmlNode, string strAttriName, out string strNodeName, out string strAttriValue)
        {
            strNodeName = "";
            strAttriValue = "";
            if (xmlNode == null)
            {
                return;
            }
            strNodeName = xmlNode.Name;
            XmlAttributeCollection attrCollection = xmlNode.Attributes;
            int nCount = attrCollection.Count;
            for (int i = 0; i < nCount; i++)
            {
                if (attrCollection.Item(i).Name == strAttriName)
                {
                    strAttriValue = attrCollection.Item(i).Value;
                    break;
                }
            }
        }

        /// <summary>
        /// Gives a new CField the element name that saving writes and GetFieldType reads back, so
        /// each enum case must carry the same number as its combo index. Custom also takes its
        /// display name from m_textBoxFieldName. An index outside the cases leaves FieldName unset.
        /// </summary>
        private void SetFieldName(CField pField, int nTagType, int nFieldType)
        {
            string strCustom = m_textBoxFieldName.Text;
            if ((int)e_TagType.e_tagEquipment == nTagType)
            {
                switch (nFieldType)
                {
                    case (int)e_equipmentField.e_equipmentArea:
                        pField.FieldName = "Area";
                        break;
                    case (int)e_equipmentField.e_equipmentCustom:
                        pField.FieldName = "Custom";
                        pField.CustomName = strCustom;
                        break;
                    case (int)e_equipmentField.e_equipmentNone:
                        pField.FieldName = "None";
                        break;
                    case (int)e_equipmentField.e_equipmentSize:
                        pField.FieldName = "Size";
                        break;
                    case (int)e_equipmentField.e_equipmentSpec:
                        pField.FieldName = "Specification";
                        break;
                    case (int)e_equipmentField.e_equipmentSystem:
                        pField.FieldName = "System";
                        break;
                    case (int)e_equipmentField.e_equipmentType:
                        pField.FieldName = "EquipmentType";
                        break;
                    default:
                        return;
                }
            }
            else if ((int)e_TagType.e_tagFitting == nTagType)
            {
                switch (nFieldType)
                {
                    case (int)e_fittingField.e_fittingArea:
                        pField.FieldName = "Area";
                        break;
                    case (int)e_fittingField.e_fittingCustom:
                        pField.FieldName = "Custom";
                        pField.CustomName = strCustom;
                        break;
                    case (int)e_fittingField.e_fittingNone:
                        pField.FieldName = "None";
                        break;
                    case (int)e_fittingField.e_fittingSize:
                        pField.FieldName = "Size";
                        break;
                    case (int)e_fittingField.e_fittingSpec:
                        pField.FieldName = "Specification";
                        break;
                    case (int)e_fittingField.e_fittingSystem:
                        pField.FieldName = "System";
                        break;
                    case (int)e_fittingField.e_fittingType:
                        pField.FieldName = "FittingType";
                        break;
                    default:
                        return;
                }
            }
            else if ((int)e_TagType.e_tagPipe == nTagType)
            {
                switch (nFieldType)
                {
                    case (int)e_pipeField.e_pipeArea:
                        pField.FieldName = "Area";
                        break;
                    case (int)e_pipeField.e_pipeCustom:
                        pField.FieldName = "Custom";
                        pField.CustomName = strCustom;
                        break;
                    case (int)e_pipeField.e_pipeFluid:
                        pField.FieldName = "Fluid";
                        break;
                    case (int)e_pipeField.e_pipeIdentifier:
                        pField.FieldName = "Identifier";
                        break;
                    case (int)e_pipeField.e_pipeInsulation:
                        pField.FieldName = "Insulation";
                        break;
                    case (int)e_pipeField.e_pipeNone:
                        pField.FieldName = "None";
                        break;
                    case (int)e_pipeField.e_pipePhaseState:
                        pField.FieldName = "PhaseState";
                        break;
                    case (int)e_pipeField.e_pipeSize:
                        pField.FieldName = "Size";
                        break;
                    case (int)e_pipeField.e_pipeSpec:
                        pField.FieldName = "Specification";
                        break;
                    case (int)e_pipeField.e_pipeSystem:
                        pField.FieldName = "System";
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Finds the tag-type node of the chosen type in the schema that holds the selection,
        /// climbing from any level up to the schema; with no selection, the first schema is used.
        /// Returns null for an empty tree, an unknown level, or a schema with no child of that
        /// type, which includes the case where no type is chosen.
        /// </summary>
        private System.Windows.Forms.TreeNode FindParentNodeToAdd()
        {
            int nIndex = m_comboType.SelectedIndex;
            System.Windows.Forms.TreeNode nodeSel = m_wfTreeView.SelectedNode;
            if (nodeSel == null)
            {
                if (m_wfTreeView.Nodes.Count == 0)
                {
                    return null;
                }
                nodeSel = m_wfTreeView.Nodes[0];
                nodeSel = FindSubTreeNode(nodeSel, nIndex);
                return nodeSel;
            }
            int nLevel = nodeSel.Level;
            if (nLevel == 0)
            {
                nodeSel = FindSubTreeNode(nodeSel, nIndex);
                return nodeSel;
            }
            else if (nLevel == 1)
            {
                System.Windows.Forms.TreeNode nodeOut = nodeSel.Parent;
                nodeOut = FindSubTreeNode(nodeOut, nIndex);
                return nodeOut;
            }
            else if (nLevel == 2)
            {
                System.Windows.Forms.TreeNode nodeOut = nodeSel.Parent.Parent;
                nodeOut = FindSubTreeNode(nodeOut, nIndex);
                return nodeOut;
            }
            else if (nLevel == 3)
            {
                System.Windows.Forms.TreeNode nodeOut = nodeSel.Parent.Parent.Parent;
                nodeOut = FindSubTreeNode(nodeOut, nIndex);
                return nodeOut;
            }

            return null;
        }

        /// <summary>
        /// Matches children by the type prefix of their Tag. Every child needs a non-null Tag,
        /// since ToString is called on it.
        /// </summary>
        private System.Windows.Forms.TreeNode FindSubTreeNode(System.Windows.Forms.TreeNode ParentNode, int nFieldType)
        {
            foreach (System.Windows.Forms.TreeNode child in ParentNode.Nodes)
            {
                string strTag = child.Tag.ToString();
                // The parameter is compared with GetTagNodeType's e_TagType value, so the
                // e_TagType numbers must line up with the m_comboType indices passed in.
                if (GetTagNodeType(child) == nFieldType)
                {
                    return child;
                }
            }
            return null;
        }

        private void ShowMessage(string strMessage)
        {
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Looks under a tag-type node for a field that the editor's current type and field choice
        /// would duplicate. A predefined type may appear only once, so a matching type returns
        /// true. None never counts as a duplicate, so several None fields can exist. Custom matches
        /// only when its custom name equals m_textBoxFieldName. The search stops with false at the
        /// first child without a table entry, and at the first None or Custom field of the same
        /// type.
        /// </summary>
        private bool IsFieldExist(System.Windows.Forms.TreeNode nodeParent, out CField pField,
                                                    out System.Windows.Forms.TreeNode nodeOut)
        {
            pField = null;
            nodeOut = null;
            if (nodeParent == null)
            {
                return false;
            }
            int nTagType = m_comboType.SelectedIndex;
            int nFieldType = m_comboxField.SelectedIndex;
            foreach (System.Windows.Forms.TreeNode child in nodeParent.Nodes)
            {
                int nIndex = System.Convert.ToInt32(child.Tag);
                if (IsItemInTable(nIndex))
                {
                    CField outField = FindItemInTable(nIndex);
                    if (outField == null)
                    {
                        return false;
                    }

                    // The outputs follow the child being examined, so callers rely on them only
                    // when the method returns true.
                    nodeOut = child;
                    pField = outField;

                    int nFieldTypeOld = outField.FieldType;
                    if ((int)e_TagType.e_tagEquipment == nTagType)
                    {
                        if (nFieldTypeOld != nFieldType)
                        {
                            continue;
                        }

                        switch (nFieldTypeOld)
                        {
                            case (int)e_equipmentField.e_equipmentArea:
                            case (int)e_equipmentField.e_equipmentSize:
                            case (int)e_equipmentField.e_equipmentSpec:
                            case (int)e_equipmentField.e_equipmentSystem:
                            case (int)e_equipmentField.e_equipmentType:
                                return true;
                            case (int)e_equipmentField.e_equipmentNone:
                                return false;
                            case (int)e_equipmentField.e_equipmentCustom:
                                string strCustom = this.m_textBoxFieldName.Text;
                                string strCustom2 = outField.CustomName;
                                if (strCustom == strCustom2)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            default:
                                break;
                        }
                    }

                    else if ((int)e_TagType.e_tagFitting == nTagType)
                    {
                        if (nFieldTypeOld != nFieldType)
                        {
                            continue;
                        }

                        switch (nFieldTypeOld)
                        {
                            case (int)e_fittingField.e_fittingArea:
                            case (int)e_fittingField.e_fittingSize:
                            case (int)e_fittingField.e_fittingSpec:
                            case (int)e_fittingField.e_fittingSystem:
                            case (int)e_fittingField.e_fittingType:
                                return true;
                            case (int)e_fittingField.e_fittingNone:
                                return false;
                            case (int)e_fittingField.e_fittingCustom:
                                string strCustom = this.m_textBoxFieldName.Text;
                                string strCustom2 = outField.CustomName;
                                if (strCustom == strCustom2)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            default:
                                break;
                        }
                    }

                    else if ((int)e_TagType.e_tagPipe == nTagType)
                    {
                        if (nFieldTypeOld != nFieldType)
                        {
                            continue;
                        }

                        switch (nFieldTypeOld)
                        {
                            case (int)e_pipeField.e_pipeArea:
                            case (int)e_pipeField.e_pipeFluid:
                            case (int)e_pipeField.e_pipeIdentifier:
                            case (int)e_pipeField.e_pipeInsulation:
                            case (int)e_pipeField.e_pipePhaseState:
                            case (int)e_pipeField.e_pipeSize:
                            case (int)e_pipeField.e_pipeSpec:
                            case (int)e_pipeField.e_pipeSystem:
                                return true;
                            case (int)e_pipeField.e_pipeNone:
                                return false;
                            case (int)e_pipeField.e_pipeCustom:
                                string strCustom = this.m_textBoxFieldName.Text;
                                string strCustom2 = outField.CustomName;
                                if (strCustom == strCustom2)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    pField = null;
                    return false;
                }
            }

            pField = null;
            return false;
        }

        /// <summary>
        /// Reads the part of a tag-type Tag before the underscore, so "Pipe_12" gives
        /// e_TagType.e_tagPipe; any other prefix gives -1.
        /// </summary>
        private int GetTagNodeType(System.Windows.Forms.TreeNode treenode)
        {
            string strTag = treenode.Tag.ToString();
            strTag = strTag.Split('_')[0];
            if (strTag == "Pipe")
            {
                return (int)e_TagType.e_tagPipe;
            }
            else if (strTag == "Equipment")
            {
                return (int)e_TagType.e_tagEquipment;
            }
            else if (strTag == "Fitting")
            {
                return (int)e_TagType.e_tagFitting;
            }
            return -1;
        }

        /// <summary>
        /// With unsaved changes, offers to save first. The tab is closed afterwards in every case,
        /// including after No or a failed save.
        /// </summary>
        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (m_bNeedSave)
            {
                string strMessage = RTCSResource.LoadResource("RTTP_String_SaveChanged");
                string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBoxResult mesResult = MessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNo, MessageBoxImage.Information);
                if (mesResult == MessageBoxResult.Yes)
                {
                    m_btnSave_Clicked(null, null);
                }
            }
            OnRequestClose();
        }

        /// <summary>
        /// Rebuilds the XML from the tree and writes it to the routing tag library path. The
        /// disabled-button check also covers the Alt shortcut and Cancel paths, so nothing is
        /// written without changes. A new document gets an XML declaration and a PnIDTagSchema
        /// root; an existing root is emptied with RemoveAll, which also drops its attributes, and
        /// then refilled.
        /// </summary>
        private void m_btnSave_Clicked(object sender, RoutedEventArgs e)
        {
            if (m_btnSave.IsEnabled == false)
            {
                return;
            }

            #region prefix
            m_Root = m_xmlDoc.DocumentElement;
            if (m_Root == null)
            {
                XmlDeclaration xmldecl;
                xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", null, null);
                xmldecl.Encoding = "UTF-8";
                m_xmlDoc.AppendChild(xmldecl);

                m_Root = m_xmlDoc.CreateElement("PnIDTagSchema");
                m_xmlDoc.AppendChild(m_Root);
            }
            else
            {
                m_Root.RemoveAll();
            }
            #endregion

            int nSchemaCount = m_wfTreeView.Nodes.Count;
            for (int i = 0; i < nSchemaCount; i++)
            {
                System.Windows.Forms.TreeNode nodeSchema = m_wfTreeView.Nodes[i];
                string strSchema = nodeSchema.Text;
                XmlElement xmlSchema = m_xmlDoc.CreateElement("Schema");
                xmlSchema.SetAttribute("name", strSchema);

                // The marker is matched by schema name, which is why renames and deletes keep
                // m_strVisioTag up to date.
                if (strSchema == m_strVisioTag)
                {
                    xmlSchema.SetAttribute("VisioTag", "True");
                }
                else
                {
                    xmlSchema.SetAttribute("VisioTag", "False");
                }

                m_Root.AppendChild(xmlSchema);

                foreach (System.Windows.Forms.TreeNode childNode in nodeSchema.Nodes)
                {
                    // Each tag-type Tag splits into type and key, so "Fitting_2" gives "Fitting"
                    // and 2. The key looks up the sample written as the tag attribute.
                    string strTagKey = childNode.Tag.ToString();
                    string[] arrayKey = strTagKey.Split('_');
                    strTagKey = arrayKey[0];
                    int nSchemaKey = System.Convert.ToInt32(arrayKey[1]);
                    if (strTagKey == "Equipment")
                    {
                        XmlElement xmlEquip = m_xmlDoc.CreateElement("Equipment");
                        string strTag = FindTagItemInTable(nSchemaKey);
                        xmlEquip.SetAttribute("tag", strTag);
                        xmlSchema.AppendChild(xmlEquip);
                        m_nFieldID = 1;
                        CreateEquipmentTagXML(childNode, xmlEquip);
                    }
                    else if (strTagKey == "Fitting")
                    {
                        XmlElement xmlEquip = m_xmlDoc.CreateElement("Fitting");
                        string strTag = FindTagItemInTable(nSchemaKey);
                        xmlEquip.SetAttribute("tag", strTag);
                        xmlSchema.AppendChild(xmlEquip);
                        m_nFieldID = 1;
                        CreateFittingTagXML(childNode, xmlEquip);
                    }
                    else if (strTagKey == "Pipe")
                    {
                        XmlElement xmlEquip = m_xmlDoc.CreateElement("Pipe");
                        string strTag = FindTagItemInTable(nSchemaKey);
                        xmlEquip.SetAttribute("tag", strTag);
                        xmlSchema.AppendChild(xmlEquip);
                        m_nFieldID = 1;
                        CreatePipeTagXML(childNode, xmlEquip);
                    }
                }
            }

            if (nSchemaCount >= 0)
            {
                string strPath = "";
                RoutingOptionUtility.GetRoutingRouteTagLibPath(out strPath);
                try
                {
                    // Only a successful write clears the dirty flag and disables Save; on failure
                    // both stay set so the user can save again.
                    m_xmlDoc.Save(strPath);
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    string strInformation = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                    MessageBox.Show(strInformation, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    m_bNeedSave = false;
                    m_btnSave.IsEnabled = false;
                }
                catch
                {
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    string strInformation = RTCSResource.LoadResource("CMM_SaveXmlFail");
                    MessageBox.Show(strInformation, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// Copies the editor's data and delimiter settings into an existing CField and its data
        /// node, using the same Tag rule as CreateFieldData. It then rebuilds the example output
        /// and marks the page dirty. Field type and name are not changed.
        /// </summary>
        private void FieldDataUpdate(System.Windows.Forms.TreeNode nodeUpdate, CField pField)
        {
            if (nodeUpdate == null && pField == null)
            {
                return;
            }
            string strFieldData = m_textBoxFieldData.Text;
            pField.FieldData = strFieldData;
            nodeUpdate.Nodes[0].Text = strFieldData;

            bool? bDelimiterType = m_rbSpecific.IsChecked;
            if (bDelimiterType.Value)
            {
                string strSpecCharacter = m_textBoxSpecific.Text;
                pField.SpecCharacter = strSpecCharacter;
                nodeUpdate.Nodes[0].Tag = strSpecCharacter;
                pField.DeliminatorType = (int)e_DelimiterType.e_DelimiterSpecCharacter;
                if (m_checkBox1.IsChecked.Value)
                {
                    pField.IsContainDelimiter = true;
                    nodeUpdate.Nodes[0].Tag = "";
                }
                else
                {
                    pField.IsContainDelimiter = false;
                }
            }
            else
            {
                string strCharNumber = m_textboxNumber.Text;
                pField.DeliminatorType = (int)e_DelimiterType.e_DelimiterCharNum;
                pField.CharacterNumber = System.Convert.ToInt32(strCharNumber);
                pField.IsContainDelimiter = false;
                nodeUpdate.Nodes[0].Tag = "";
            }

            ShowDataInExampleOutTextbox();
            EnableSaveButton();
        }

        /// <summary>
        /// Deletes the selected schema with all its fields; at other levels it only shows a
        /// warning. The Visio-tag marker is cleared when its schema is deleted. If the TreeView
        /// leaves no node selected afterwards, the editor and the field buttons are reset.
        /// </summary>
        private void OnbtnClickDeleteSchema(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TreeNode nodeSel = m_wfTreeView.SelectedNode;
            if (nodeSel == null)
            {
                return;
            }
            if (nodeSel.Level == 0)
            {
                if (nodeSel.Text == m_strVisioTag)
                {
                    m_strVisioTag = "";
                }

                DeleteNode(nodeSel);
                EnableSaveButton();
                m_txtExampleIn.Text = "";
                m_txtExampleOut.Text = "";

                nodeSel = m_wfTreeView.SelectedNode;
                if (nodeSel == null)
                {
                    EnableAttributeDelimiterItem(false);
                    ShowFieldDataNull();
                    m_btnDeleteSchema.IsEnabled = false;
                    m_btnDeleteField.IsEnabled = false;
                    m_btnCreateField.IsEnabled = false;
                    if (m_textBoxSchemaName.Text == "")
                    {
                        m_btnCreateSchema.IsEnabled = false;
                    }

                }
            }
            else
            {
                ShowMessage(RTCSResource.LoadResource("RTTP_Warning13"));
            }
        }

        /// <summary>
        /// Rebuilds the example output by joining each field's data with its data node Tag, leaving
        /// out the last field's separator. For fields "A1", "PMP" and "100", each with Tag "-", the
        /// result is "A1-PMP-100". The tag-type node is found from the selection and the chosen
        /// type.
        /// </summary>
        private void ShowDataInExampleOutTextbox()
        {
            System.Windows.Forms.TreeNode nodeParent = FindParentNodeToAdd();
            if (nodeParent == null)
            {
                return;
            }
            int nCount = nodeParent.Nodes.Count;
            string strResult = "";
            for (int i = 0; i < nCount; i++)
            {
                System.Windows.Forms.TreeNode nodeField = nodeParent.Nodes[i];
                System.Windows.Forms.TreeNode nodeData = nodeField.Nodes[0];
                if (nodeData == null)
                {
                    break;
                }
                strResult += nodeData.Text;
                if (i != nCount - 1)
                {
                    strResult += nodeData.Tag.ToString();
                }
            }
            m_txtExampleOut.Text = strResult;
        }

        /// <summary>
        /// Same joining as the overload above, but for a given tag-type node instead of the one
        /// found from the selection.
        /// </summary>
        private void ShowDataInExampleOutTextbox(System.Windows.Forms.TreeNode nodeParent)
        {
            if (nodeParent == null)
            {
                return;
            }
            int nCount = nodeParent.Nodes.Count;
            string strResult = "";
            for (int i = 0; i < nCount; i++)
            {
                System.Windows.Forms.TreeNode nodeField = nodeParent.Nodes[i];
                System.Windows.Forms.TreeNode nodeData = nodeField.Nodes[0];
                if (nodeData == null)
                {
                    break;
                }
                strResult += nodeData.Text;
                if (i != nCount - 1)
                {
                    strResult += nodeData.Tag.ToString();
                }
            }

            m_txtExampleOut.Text = strResult;
        }


        /// <summary>
        /// Blue shows that the joined fields appear in the sample, red that they do not. An empty
        /// output shows blue, since every string contains the empty string.
        /// </summary>
        private void m_txtExampleOut_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strExapmleOut = m_txtExampleOut.Text;
            string strExampleIn = m_txtExampleIn.Text;
            if (strExampleIn.Contains(strExapmleOut))
            {
                m_txtExampleOut.Foreground = Brushes.Blue;
            }
            else
            {
                m_txtExampleOut.Foreground = Brushes.Red;
            }
        }

        /// <summary>
        /// check select box event
        /// </summary>
        private void m_checkBox1_Checked(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the help for this tab through LibraryManagerTool.
        /// </summary>
        private void m_btnhelp_Click(object sender, RoutedEventArgs e)
        {
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabTagSkemeMgr);
        }

        #region general function
        /// <summary>
        /// Marks the page dirty. m_bNeedSave drives the prompt in m_btnCancel_Click, and the
        /// enabled Save button lets m_btnSave_Clicked proceed.
        /// </summary>
        private void EnableSaveButton()
        {
            m_bNeedSave = true;
            m_btnSave.IsEnabled = true;
        }
        #endregion

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {

        }

        #region enable attribute delimiter item
        /// <summary>
        /// Enabling turns on both radios but only the inputs of the checked mode: the character box
        /// and include checkbox, or the count box and scroll bar. Disabling turns off the radios,
        /// the character box, the count box and the include checkbox.
        /// </summary>
        private void EnableAttributeDelimiterItem(bool bEnable)
        {
            m_rbSpecific.IsEnabled = bEnable;
            m_rbNumber.IsEnabled = bEnable;

            if (bEnable)
            {
                bool? bChecked = m_rbSpecific.IsChecked;
                if (bChecked.Value)
                {
                    m_textBoxSpecific.IsEnabled = bEnable;
                    m_checkBox1.IsEnabled = bEnable;
                    m_textboxNumber.IsEnabled = false;
                    m_scrollBar1.IsEnabled = false;
                }
                else
                {
                    m_textBoxSpecific.IsEnabled = false;
                    m_checkBox1.IsEnabled = false;
                    m_textboxNumber.IsEnabled = bEnable;
                    m_scrollBar1.IsEnabled = bEnable;
                }
            }
            else
            {
                m_textBoxSpecific.IsEnabled = bEnable;
                m_textboxNumber.IsEnabled = bEnable;
                m_checkBox1.IsEnabled = bEnable;
            }
        }
        #endregion
    }
}

/*
 * Lays out the mate reference step. Up to two of the wizard's grid data tables go into the fixed
 * panels ChildGridTable1 and ChildGridTable2, and a message label goes into GridTable when there
 * are none. As in the routing steps, the layout is built when the control loads. It is rebuilt on
 * the thread captured by the constructor whenever OnRequestLayOutGrid is raised, under
 * m_LockObject. GridTable itself is never cleared here, so the label is tracked in
 * m_NoPointNeedLabel and removed by hand before each rebuild.
 */
using MelmeTia.RTComponentWizard.StepsModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard.Steps
{
    /// <summary>
    /// Step05MateReference.xaml 的交互逻辑
    /// </summary>
    public partial class Step05MateReference : UserControl
    {
        /// <summary>
        /// Holds the label that the last empty-result layout added to GridTable, or null; the next
        /// layout uses it to remove exactly that element.
        /// </summary>
        private Label m_NoPointNeedLabel;
        private SynchronizationContext m_uiSyncContext = null;

        public Step05MateReference()
        {
            InitializeComponent();
            m_uiSyncContext = SynchronizationContext.Current;
        }

        private object m_LockObject = new object();


        #region Step05Functions
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A null DataContext skips the layout, while one of another type throws
            // InvalidCastException here.
            Step05MateReferenceModel tmpViewModel = (Step05MateReferenceModel)this.DataContext;
            if (tmpViewModel != null)
            {
                LayOutGridTable(tmpViewModel);
                tmpViewModel.OwnUserControl = this;
            }

            MelmeTia.Utility.SWApiUtility.SetNormalCursor();

        }
        #endregion

        private void RequestLayOutGrid(object sender)
        {
            Step05MateReferenceModel tmpViewModel = (Step05MateReferenceModel)sender;
            if (tmpViewModel != null)
            {
                LayOutGridTable(tmpViewModel);

            }
        }
        private void OnRequestLayOutGrid(object sender, EventArgs e)
        {
            try
            {
                SendOrPostCallback theDelegate = new SendOrPostCallback((object state) =>
                {
                    RequestLayOutGrid(state);
                });
                // Queues the rebuild on the captured context and passes the sender as state, which
                // RequestLayOutGrid casts to Step05MateReferenceModel.
                m_uiSyncContext.Post(theDelegate, sender);
            }
            catch (Exception)
            {
            }

        }



        public int LayOutGridTable(Step05MateReferenceModel funcPointModel)
        {
            lock (m_LockObject)
            {
                // The order of this list decides where each data table goes: index 0 maps to
                // ChildGridTable1 and index 1 to ChildGridTable2.
                List<Grid> tmpGridTable = new List<Grid>();

                ColorBox.Height = 48;
                ColorBox.Width = 340;
                GreenText.Visibility = Visibility.Hidden;
                DefinefacesGrid.Visibility = Visibility.Visible;
                RedTextDescription.Text = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_String_RedInfor_New");
                BlueTextDescription.Text = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_String_BlueInfor_New");

                GridLength tmpHeight = new GridLength(0);
                Row2.Height = tmpHeight;
                tmpGridTable.Add(ChildGridTable1);
                tmpGridTable.Add(ChildGridTable2);


                for (int iRow = 0; iRow < tmpGridTable.Count; iRow++)
                {
                    // Both panels are emptied first, so a panel with no matching data table is
                    // left blank rather than showing stale rows.
                    tmpGridTable[iRow].Children.Clear();
                }
                if (m_NoPointNeedLabel != null)
                {
                    // Needed because only the child panels are cleared; without this step each
                    // empty rebuild would stack another label in GridTable.
                    GridTable.Children.Remove(m_NoPointNeedLabel);
                    m_NoPointNeedLabel = null;
                }
                c_WizardLayOutGrid lc_WizardLayOutGrid = new c_WizardLayOutGrid();
                System.Collections.Generic.List<c_GridDataTable> tmpAllDataTables = funcPointModel.ComponentWizard.GetAllGridDataTable();
                if (tmpAllDataTables.Count == 0)
                {
                    m_NoPointNeedLabel = new Label();
                    m_NoPointNeedLabel.Content = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_MateRef_NoNeed");

                    m_NoPointNeedLabel.Foreground = Brushes.Black;

                    m_NoPointNeedLabel.Width = 400;
                    m_NoPointNeedLabel.Height = 150;
                    m_NoPointNeedLabel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    GridTable.Children.Add(m_NoPointNeedLabel);
                }
                else
                {
                    // Stops at the shorter of the two lists: with three data tables the third is
                    // not shown, and with one table ChildGridTable2 stays empty.
                    for (int iRow = 0; iRow < tmpGridTable.Count && iRow < tmpAllDataTables.Count; iRow++)
                    {
                        // IsInvalidCpPresent is passed straight through to the layout helper for
                        // each table.
                        lc_WizardLayOutGrid.LayOutGridTablesForNewUi(tmpAllDataTables[iRow], tmpGridTable[iRow], funcPointModel.ComponentWizard.IsInvalidCpPresent);
                    }
                }
                return 0;
            }
        }
    }
}

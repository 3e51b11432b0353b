/*
 * Builds the same routing geometry layout as Step04RoutingGeometry, but also switches the legend
 * area to its newer form on every rebuild. The color box becomes 340 by 48, the green text is
 * hidden, the red and blue descriptions get the "_New" resource strings, and Row2 collapses to
 * zero height. The grid tables then fill GridTable, or a message label appears when the wizard
 * returns none. Rebuilds happen on load and, through the captured SynchronizationContext, whenever
 * OnRequestLayOutGrid fires, each under m_LockObj.
 */
using MelmeTia.RTComponentWizard.StepsModel;
using SolidWorks.Interop.sldworks;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;

namespace MelmeTia.RTComponentWizard.Steps
{
    /// <summary>
    /// Step04RoutingGeometry.xaml 的交互逻辑
    /// </summary>
    public partial class Step04RoutingGeometry1 : UserControl
    {
        private Label m_NoPointNeedLabel;
        private SynchronizationContext m_uiSyncContext = null;

        public Step04RoutingGeometry1()
        {
            InitializeComponent();
            // Must be read on the creating thread, because OnRequestLayOutGrid uses it to get back
            // to that thread; a null value makes Post throw into the empty catch.
            m_uiSyncContext = SynchronizationContext.Current;
        }
        private object m_LockObj = new object();
        #region Step04Functions
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A null DataContext skips the layout, while one of another type throws
            // InvalidCastException at this cast.
            Step04RoutingGeometryModel tmpViewModel = (Step04RoutingGeometryModel)this.DataContext;
            if (tmpViewModel != null)
            {
                LayOutGridTable(tmpViewModel);
                tmpViewModel.OwnUserControl = this;
            }

            MelmeTia.Utility.SWApiUtility.SetNormalCursor();

        }
        private void RequestLayOutGrid(object sender)
        {
            Step04RoutingGeometryModel tmpViewModel = (Step04RoutingGeometryModel)sender;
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
                // The rebuild is queued rather than run here, so an event raised on another thread
                // does not touch the controls directly; the model travels as the callback state.
                m_uiSyncContext.Post(theDelegate, sender);
            }
            catch (Exception)
            {
            }

        }
        public int LayOutGridTable(Step04RoutingGeometryModel funcPointModel)
        {
            lock (m_LockObj)
            {
                GridTable.Children.Clear();

                ColorBox.Height = 48;
                ColorBox.Width = 340;
                GreenText.Visibility = Visibility.Hidden;
                RedTextDescription.Text = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_String_RedInfor_New");
                BlueTextDescription.Text = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_String_BlueInfor_New");
                // A GridLength of 0 is an absolute height of zero, which hides whatever Row2
                // holds.
                GridLength tmpHeight = new GridLength(0);
                Row2.Height = tmpHeight;

                c_WizardLayOutGrid lc_WizardLayOutGrid = new c_WizardLayOutGrid();
                System.Collections.Generic.List<c_GridDataTable> tmpAllDataTables = funcPointModel.ComponentWizard.GetAllGridDataTable();

                if (tmpAllDataTables.Count == 0)
                {
                    m_NoPointNeedLabel = new Label();
                    m_NoPointNeedLabel.Content = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_Geometry_NoNeed");

                    m_NoPointNeedLabel.Foreground = Brushes.Black;

                    m_NoPointNeedLabel.Width = 400;
                    m_NoPointNeedLabel.Height = 150;
                    m_NoPointNeedLabel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    GridTable.Children.Add(m_NoPointNeedLabel);
                }
                else
                {
                    lc_WizardLayOutGrid.LayOutGridTables(tmpAllDataTables, GridTable);
                }
                // Always 0, so callers get no success or failure signal from it.
                return 0;
            }
        }
        #endregion
    }
}

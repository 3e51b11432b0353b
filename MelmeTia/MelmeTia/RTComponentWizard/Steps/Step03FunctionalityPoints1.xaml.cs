/*
 * Fills the functional-points wizard page with up to three child grids of point data taken from
 * the component wizard, or with a label saying no points are needed when the wizard returns no
 * tables. Loading reads the page model from DataContext, lays out the grids and then registers
 * this control on the model as OwnUserControl. OnRequestLayOutGrid does not lay out directly; it
 * posts the work onto the synchronization context captured in the constructor. Each layout pass
 * runs under one lock and starts by clearing the three child grids, so repeated passes replace
 * content rather than append it.
 */
namespace MelmeTia.RTComponentWizard.Steps
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using MelmeTia.RTComponentWizard.StepsModel;
    using MelmeTia.Resources;
    using MelmeTia.Utility;

    /// <summary>
    /// Class to handle connection points and orational points
    /// </summary>
    public partial class Step03FunctionalityPoints1 : UserControl
    {
        /// <summary>
        /// Holds the label added by the last empty-layout pass, so a later pass can remove it from
        /// grid1.
        /// </summary>
        private Label m_NoPointNeedLabel;

        /// <summary>
        /// Serializes calls to LayOutGridTable so two passes cannot interleave their clearing and
        /// filling of the grids.
        /// </summary>
        private object m_LockObj = new object();

        /// <summary>
        /// Null if the control is created where SynchronizationContext.Current is null; Post then
        /// throws and the handler's catch swallows it.
        /// </summary>
        private SynchronizationContext m_uiSyncContext = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="Step03FunctionalityPoints1"/> class.
        /// </summary>
        public Step03FunctionalityPoints1()
        {
            this.InitializeComponent();
            // Captured here, on the thread that creates the controls, so that queued layout
            // requests run back on that context.
            this.m_uiSyncContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Handles data loading for this user control.
        /// </summary>
        /// <param name="sender">The user control calling this event handler.</param>
        /// <param name="e">Event arguments</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Step03FunctionalityPointsModel step3FunctionalityPointsModel = ((Step03FunctionalityPointsModel)this.DataContext);

            if (step3FunctionalityPointsModel != null)
            {
                // Exact, case-sensitive comparison; only this component type changes the group box
                // header.
                if (step3FunctionalityPointsModel.ComponentWizard.ComponentType == "Assembly Fittings")
                {
                    CP_GroupBox.Header = RTCSResource.LoadResource("RTCW_FuncPoint_GB_Title_New");
                }

                LayOutGridTable(step3FunctionalityPointsModel);

                // Set after the first layout, so the model can reach this control from then on.
                step3FunctionalityPointsModel.OwnUserControl = this;
            }
            // Runs whether or not a model was present in DataContext.
            SWApiUtility.SetNormalCursor();
        }
        /// <summary>
        /// Request to layout the grid.
        /// </summary>
        /// <param name="sender">The wizard model calling this method.</param>
        private void RequestLayOutGrid(object sender)
        {
            // The posted state is the event sender; any non-null object of another type makes this
            // cast throw.
            Step03FunctionalityPointsModel step3FunctionalityPointsModel = (Step03FunctionalityPointsModel)sender;

            if (step3FunctionalityPointsModel != null)
            {
                LayOutGridTable(step3FunctionalityPointsModel);
            }
        }

        /// <summary>
        /// Request to layout the grid.
        /// </summary>
        /// <param name="sender">The wizard model calling this method.</param>
        /// <param name="e">Event arguments</param>
        private void OnRequestLayOutGrid(object sender, EventArgs e)
        {
            try
            {
                SendOrPostCallback dlg = new SendOrPostCallback(delegate(object state)
                {
                    RequestLayOutGrid(state);
                });

                // Post queues the callback and returns at once, so the layout happens later on the
                // captured context.
                m_uiSyncContext.Post(dlg, sender);
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Layout the grid with C and R points.
        /// </summary>
        /// <param name="funcPointModel">The functional points wizard page model.</param>
        /// <returns>An error code.</returns>
        public int LayOutGridTable(Step03FunctionalityPointsModel funcPointModel)
        {
            lock (this.m_LockObj)
            {
                List<Grid> GridTables = new List<Grid>();

                List<c_GridDataTable> gridDataTables = funcPointModel.ComponentWizard.GetAllGridDataTable();
                // The order of these three grids matches the order of the data tables they are
                // paired with by index below.
                GridTables.Add(this.ChildGridTable1);
                GridTables.Add(this.ChildGridTable2);
                GridTables.Add(this.ChildGridTable3);

                for (int i = 0; i < (GridTables.Count); i++)
                {
                    GridTables[i].Children.Clear();
                }
                // The invalid-point banner row is shown only when there are tables to display;
                // otherwise the row collapses to height 0.
                if (funcPointModel.ComponentWizard.IsInvalidCpPresent && gridDataTables.Count != 0)
                {

                    InvalidCPGridTable.Visibility = Visibility.Visible;

                    GridLength rowHeight = new GridLength(40);
                    Row01.Height = rowHeight;
                    TextBlock1.Text = RTCSResource.LoadResource("RTCW_FuncPoints_WrongRouteType");
                    InvalidCpImage.Height = 25;
                    InvalidCpImage.Source = funcPointModel.ComponentWizard.InValidCPointImage.Source;
                    CPointGPBox.Height = 130;
                    CPStatusColumn.Padding = new Thickness(30, 0, 0, 0);
                    CPModifyColumn.Padding = new Thickness(25, 0, 0, 0);
                    RPStatusColumn.Padding = new Thickness(30, 0, 0, 0);
                    RPModifyColumn.Padding = new Thickness(25, 0, 0, 0);
                }
                else
                {
                    InvalidCPGridTable.Visibility = Visibility.Hidden;
                    GridLength rowHeight = new GridLength(0);
                    Row01.Height = rowHeight;
                }

                c_WizardLayOutGrid wizardLayOutGrid = new c_WizardLayOutGrid();

                // Removes the label left by an earlier empty pass, so repeated calls leave at most
                // one label in grid1.
                if (m_NoPointNeedLabel != null)
                {
                    this.grid1.Children.Remove(m_NoPointNeedLabel);
                    m_NoPointNeedLabel = null;
                }

                if (gridDataTables.Count == 0)
                {
                    CPointGPBox.Visibility = Visibility.Hidden;
                    RPointGPBox.Visibility = Visibility.Hidden;
                    m_NoPointNeedLabel = new Label();
                    m_NoPointNeedLabel.Content = RTCSResource.LoadResource("CMM_NO_FuncPointRequired");
                    m_NoPointNeedLabel.Foreground = Brushes.Black;
                    m_NoPointNeedLabel.Width = 400;
                    m_NoPointNeedLabel.Height = 150;
                    m_NoPointNeedLabel.HorizontalAlignment = HorizontalAlignment.Left;
                    m_NoPointNeedLabel.Margin = new Thickness(10, 10, 0, 0);
                    this.grid1.Children.Add(m_NoPointNeedLabel);

                }
                else
                {

                    CPointGPBox.Visibility = Visibility.Visible;
                    RPointGPBox.Visibility = Visibility.Visible;

                    // Tables are drawn only when exactly three come back; with any other nonzero
                    // count, such as two, the grids stay cleared while both group boxes are still
                    // made visible.
                    if (gridDataTables.Count == GridTables.Count)
                    {
                        for (int nCount = 0; nCount < GridTables.Count; nCount++)
                            wizardLayOutGrid.LayOutGridTablesForNewUi(
                                gridDataTables[nCount],
                                GridTables[nCount],
                                funcPointModel.ComponentWizard.IsInvalidCpPresent);
                    }
                    // The flag is read above and passed to each grid, then reset, so the next pass
                    // shows no banner unless the wizard sets it again.
                    if (funcPointModel.ComponentWizard.IsInvalidCpPresent)
                    {
                        funcPointModel.ComponentWizard.IsInvalidCpPresent = false;
                    }
                }
                // Applied last, so it overrides the visibility either branch above gave the
                // R-point box.
                if (funcPointModel.ComponentWizard.IsRPExists == false)
                {
                    this.RPointGPBox.Visibility = System.Windows.Visibility.Hidden;
                }
                return 0;
            }
        }
    }
}

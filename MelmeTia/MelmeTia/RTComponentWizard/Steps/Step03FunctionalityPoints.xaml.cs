namespace MelmeTia.RTComponentWizard.Steps
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using MelmeTia.Controller;
    using MelmeTia.RTComponentWizard.StepsModel;
    using MelmeTia.Resources;
	using MelmeTia.Utility;

    /// <summary>
    /// Class to handle connection points and orational points
    /// </summary>
    public partial class Step03FunctionalityPoints : UserControl
    {
        private Label m_NoPointNeedLabel;

        /// <summary>
        /// This serializes grid rebuilds so two layouts do not interleave on GridTable.
        /// </summary>
        private object m_LockObj = new object();

        private SynchronizationContext m_uiSyncContext = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="Step03FunctionalityPoints"/> class.
        /// </summary>
        public Step03FunctionalityPoints()
        {
            this.InitializeComponent();
            // This captures the constructing thread's context so OnRequestLayOutGrid can post
            // rebuilds to it. If there is no context, Post throws and the catch below swallows the
            // exception.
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
                // This is an exact, case-sensitive match.
                if (step3FunctionalityPointsModel.ComponentWizard.ComponentType == "Assembly Fittings")
                {
                    CP_GroupBox.Header = RTCSResource.LoadResource("RTCW_FuncPoint_GB_Title_New");
                }

                LayOutGridTable(step3FunctionalityPointsModel);

                // The model receives this control only after the first layout.
                step3FunctionalityPointsModel.OwnUserControl = this;
            }
            // The cursor is restored even when no model is set.
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Request to layout the grid.
        /// </summary>
        /// <param name="sender">The wizard model calling this method.</param>
        private void RequestLayOutGrid(object sender)
        {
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
                // Post queues the rebuild and returns at once, so the event can be raised from any
                // thread. The sender travels as the callback state.
                SendOrPostCallback dlg = new SendOrPostCallback(delegate(object state)
                {
                    RequestLayOutGrid(state);
                });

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
                // Each call replaces the whole grid content.
                this.GridTable.Children.Clear();
                c_WizardLayOutGrid wizardLayOutGrid = new c_WizardLayOutGrid();
                List<c_GridDataTable> gridDataTables = funcPointModel.ComponentWizard.GetAllGridDataTable();

                // With no tables, a message label takes the place of the grid.
                if (gridDataTables.Count == 0)
                {
                    m_NoPointNeedLabel = new Label();
                    m_NoPointNeedLabel.Content = RTCSResource.LoadResource("CMM_NO_FuncPointRequired");
                    m_NoPointNeedLabel.Foreground = Brushes.Black;
                    m_NoPointNeedLabel.Width = 400;
                    m_NoPointNeedLabel.Height = 150;
                    m_NoPointNeedLabel.HorizontalAlignment = HorizontalAlignment.Left;
                    this.GridTable.Children.Add(m_NoPointNeedLabel);
                }
                else
                {
                    wizardLayOutGrid.LayOutGridTables(gridDataTables, this.GridTable);
                }
				// This always returns 0.
				return 0;
			}
        }
    }
}

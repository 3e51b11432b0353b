namespace MelmeTia.RTComponentWizard.Steps
{
	using System;
    using System.Windows;
    using System.Windows.Controls;
    using MelmeTia.RTComponentWizard.StepsModel;
    using MelmeTia.Utility;
    using MelmeTia.Resources;

    /// <summary>
    /// Class for the component type page.
    /// </summary>
    public partial class Step02ComponentType : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Step02ComponentType"/> class.
        /// </summary>
        public Step02ComponentType()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles data loading for this user control.
        /// </summary>
        /// <param name="sender">The user control calling this event handler.</param>
        /// <param name="e">Event arguments</param>
        private void UserControl_Loaded(object sender, EventArgs e)
        {
            // DataContext must already be a Step02ComponentTypeModel. Neither this handler nor the
            // other handlers check for null.
            Step02ComponentTypeModel step2ComponentTypeModel = ((Step02ComponentTypeModel)this.DataContext);
            var routeType = step2ComponentTypeModel.ComponentWizard.RouteType;

            // This match ignores case. A null route type takes the else branch.
            if (string.Compare(routeType, "UserDefined", true) == 0)
            {
                this.labelCrossSection.Visibility = Visibility.Visible;
                this.cmbCrossSection.Visibility = Visibility.Visible;
                this.labelRouteTypeName.Visibility = Visibility.Visible;
                this.textBoxRouteType.Visibility = Visibility.Visible;
                // A top margin of 115 clears the cross-section combo box, which spans 85 to 108 in
                // the XAML. A margin of 10 is used when the box is hidden.
                this.CompTypeGroupBox.Margin = new Thickness(0.0, 115.0, 10.0, 0.0);
                // Clearing first avoids duplicate items. The selection then drops to -1, which the
                // selection handler ignores.
                this.cmbCrossSection.Items.Clear();
                cmbCrossSection.Items.Add(RTCSResource.RTCW_FuncPoint_RectangularCrossSection);
                cmbCrossSection.Items.Add(RTCSResource.RTCW_FuncPoint_CircularCrossSection);
                // Any other value, including None, selects circular, and the resulting selection
                // change stores Circular.
                if (step2ComponentTypeModel.ComponentWizard.CrossSectionType == "Rectangular")
                {
                    this.cmbCrossSection.SelectedIndex = 0;
                }
                else
                {
                    this.cmbCrossSection.SelectedIndex = 1;
                }
                this.textBoxRouteType.Text = step2ComponentTypeModel.ComponentWizard.UserDefinedRouteType;
            }
            else
            {
                this.labelCrossSection.Visibility = Visibility.Hidden;
                this.cmbCrossSection.Visibility = Visibility.Hidden;
                this.labelRouteTypeName.Visibility = Visibility.Hidden;
                this.textBoxRouteType.Visibility = Visibility.Hidden;
                this.CompTypeGroupBox.Margin = new Thickness(0.0, 10.0, 10.0, 0.0);
                // Route types other than user-defined have no cross-section.
                step2ComponentTypeModel.ComponentWizard.CrossSectionType = "None";
            }
         }

        /// <summary>
        /// Handles the cross-section selection changed event.
        /// </summary>
        /// <param name="sender">The user control calling this event handler.</param>
        /// <param name="e">Event arguments</param>
        private void OnCrossSectionSelectionChanged(object sender, EventArgs e)
        {
            Step02ComponentTypeModel step2ComponentTypeModel = ((Step02ComponentTypeModel)this.DataContext);

            // Indexes 0 and 1 follow the order in which UserControl_Loaded adds the items.
            if (this.cmbCrossSection.SelectedIndex == 0)
            {
                step2ComponentTypeModel.ComponentWizard.CrossSectionType = "Rectangular";
            }
            else if (1 == this.cmbCrossSection.SelectedIndex)
            {
                step2ComponentTypeModel.ComponentWizard.CrossSectionType = "Circular";
            }
        }

        /// <summary>
        /// Handles updating the user-defined route type name.
        /// </summary>
        /// <param name="sender">The user control calling this event handler.</param>
        /// <param name="e">Event arguments</param>
        public void OnUpdateRouteTypeName(object sender, EventArgs e)
        {
            // This runs on LostFocus, so the name is stored only when focus leaves the box.
            Step02ComponentTypeModel step2ComponentTypeModel = ((Step02ComponentTypeModel)this.DataContext);
            step2ComponentTypeModel.ComponentWizard.UserDefinedRouteType = this.textBoxRouteType.Text;
        }
    }
}

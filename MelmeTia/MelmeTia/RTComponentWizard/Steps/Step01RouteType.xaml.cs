namespace MelmeTia.RTComponentWizard.Steps
{
    using System.Windows;
    using System.Windows.Controls;
    using MelmeTia.RTComponentWizard.StepsModel;
	using MelmeTia.Resources;
	using System;

    /// <summary>
    /// Interaction logic for Step01RouteType.xaml
    /// </summary>
    public partial class Step01RouteType : UserControl
    {
        private Step01RouteTypeModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="Step01RouteType"/> class.
        /// </summary>
        public Step01RouteType()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles data loading for this user control.
        /// </summary>
        /// <param name="sender">The user control calling this event handler.</param>
        /// <param name="e">Event arguments</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast throws if DataContext is another type. A null DataContext leaves every
            // control at its XAML default.
            model = ((Step01RouteTypeModel)this.DataContext);
			if (model != null)
			{
				var routeType = model.ComponentWizard.RouteType;

                // This match ignores case. A null route type is not equal, so it takes the else
                // branch and hides the extra controls.
                if (string.Compare(routeType, "UserDefined", true) == 0)
                {
                    ShowUserDefinedRouteTypeAdditionalControls();
                }
                else
                {
                    this.labelCrossSection.Visibility = Visibility.Hidden;
                    this.cmbCrossSection.Visibility = Visibility.Hidden;
                    this.labelRouteTypeName.Visibility = Visibility.Hidden;
                    this.textBoxRouteType.Visibility = Visibility.Hidden;
                    // A top margin of 0 moves the group to the top once the name and cross-section
                    // controls are hidden.
                    this.CompTypeGroupBox.Margin = new Thickness(0.0, 0.0, 10.0, 0.0);
                    // Only a user-defined route type has a cross-section; every other route type
                    // stores None.
                    model.ComponentWizard.CrossSectionType = "None";
                }
                // Until a route type is picked, the component type group and the border stay
                // hidden.
                if (model.ComponentWizard.RouteType == null)
                {
                    this.CompTypeGroupBox.Visibility = Visibility.Hidden;
                    this.border.Visibility = Visibility.Hidden;
                }

                // The save message shows only once. The flag is cleared after the dialog closes,
                // so reloading the page does not show it again.
                if (model.ComponentWizard.RouteType != null && model.ComponentWizard.IsPartSavedSuccessful)
                {
                    string strMessage = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                    // This removes every period in the message, not only a trailing one.
                    strMessage = strMessage.Replace(".", string.Empty);
                    string strSubText = RTCSResource.LoadResource("CMM_SaveSuccessful_Msg_Subtext");
                    SaveSuccessful saveSuccessfulWindow = new SaveSuccessful(strMessage, strSubText);
                    saveSuccessfulWindow.ShowDialog();
                    model.ComponentWizard.IsPartSavedSuccessful = false;
                }
			}
        }
        /// <summary>
        /// Handles clicking the radio button.
        /// </summary>
        /// <param name="sender">The user control calling this event handler.</param>
        /// <param name="e">Event arguments</param>
        private void RouteType_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // The first route type choice reveals the component type group.
            if (this.CompTypeGroupBox.Visibility == Visibility.Hidden)
            {
                this.CompTypeGroupBox.Visibility = Visibility.Visible;
            }
            model = ((Step01RouteTypeModel)this.DataContext);
            if (model != null)
            {
                var routeType = model.ComponentWizard.RouteType;

                if (string.Compare(routeType, "UserDefined", true) == 0)
                {
                    ShowUserDefinedRouteTypeAdditionalControls();
                }
                else
                {
                    this.labelCrossSection.Visibility = Visibility.Hidden;
                    this.cmbCrossSection.Visibility = Visibility.Hidden;
                    this.labelRouteTypeName.Visibility = Visibility.Hidden;
                    this.textBoxRouteType.Visibility = Visibility.Hidden;
                    this.CompTypeGroupBox.Margin = new Thickness(0.0, 0.0, 10.0, 0.0);
                    model.ComponentWizard.CrossSectionType = "None";
                }
                // The border shows only when a component type is set and marked as checked.
                if (model.ComponentWizard.ComponentType == null || !model.ComponentWizard.IsCompTypeChecked)
                {
                    this.border.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.border.Visibility = Visibility.Visible;
                }
            }
        }

		/// <summary>
		/// Handles the clicking of the "CompType" radio button.
		/// </summary>
		/// <param name="sender">The user control calling this event handler.</param>
		/// <param name="e">Event arguments</param>
		private void CompType_RadioButton_Checked(object sender, RoutedEventArgs e)
		{
			if (this.border.Visibility == Visibility.Hidden)
			{
				this.border.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Shows the user-defined route type controls.
		/// </summary>
		private void ShowUserDefinedRouteTypeAdditionalControls()
		{
			Step01RouteTypeModel step1RouteTypeModel = ((Step01RouteTypeModel)this.DataContext);
			this.labelCrossSection.Visibility = Visibility.Visible;
			this.cmbCrossSection.Visibility = Visibility.Visible;
			this.labelRouteTypeName.Visibility = Visibility.Visible;
			this.textBoxRouteType.Visibility = Visibility.Visible;
			// A top margin of 100 puts the group below the cross-section combo box, which spans 75
			// to 98 in the XAML.
			this.CompTypeGroupBox.Margin = new Thickness(0.0, 100.0, 10.0, 0.0);
			// Clearing first stops repeated calls from adding the two items twice. Clearing also
			// drops the selection to -1, which the selection handler ignores.
			this.cmbCrossSection.Items.Clear();
			// The item order must match OnCrossSectionSelectionChanged: index 0 is rectangular and
			// index 1 is circular.
			this.cmbCrossSection.Items.Add(RTCSResource.RTCW_FuncPoint_RectangularCrossSection);
            this.cmbCrossSection.Items.Add(RTCSResource.RTCW_FuncPoint_CircularCrossSection);
			// Any value other than Rectangular, including None, selects circular, and the
			// resulting selection change writes Circular back to the model.
			if (step1RouteTypeModel.ComponentWizard.CrossSectionType == "Rectangular")
			{
				this.cmbCrossSection.SelectedIndex = 0;
			}
			else
			{
				this.cmbCrossSection.SelectedIndex = 1;
			}
            // The text goes back to the model only when the box loses focus.
            this.textBoxRouteType.Text = step1RouteTypeModel.ComponentWizard.UserDefinedRouteType;
		}

		/// <summary>
		/// Handles the cross-section selection changed event.
		/// </summary>
		/// <param name="sender">The user control calling this event handler.</param>
		/// <param name="e">Event arguments</param>
		private void OnCrossSectionSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			model = ((Step01RouteTypeModel)this.DataContext);
			if (model != null)
			{
				// At index -1, after the items are cleared, the stored value stays unchanged.
				if (this.cmbCrossSection.SelectedIndex == 0)
				{
					model.ComponentWizard.CrossSectionType = "Rectangular";
				}
				else if (1 == this.cmbCrossSection.SelectedIndex)
				{
					model.ComponentWizard.CrossSectionType = "Circular";
				}
			}
		}

        /// <summary>
        /// Handles updating the user-defined route type name.
        /// </summary>
        /// <param name="sender">The user control calling this event handler.</param>
        /// <param name="e">Event arguments</param>
        private void OnUpdateRouteTypeName(object sender, RoutedEventArgs e)
        {
            model = ((Step01RouteTypeModel)this.DataContext);
            if (model != null)
            {
                model.ComponentWizard.UserDefinedRouteType = this.textBoxRouteType.Text;
            }
        }

        /// <summary>
        /// Handles the layout updated event.
        /// </summary>
        /// <param name="sender">The user control calling this event handler.</param>
        /// <param name="e">Event arguments</param>
        private void UserControl_LayoutUpdated(object sender, System.EventArgs e)
        {
            try
            {
                // This runs on every layout pass and keeps the component type group and border
                // hidden while no route type is chosen. The model field is null until Loaded runs,
                // and any exception here is ignored.
                if (this.model != null && this.model.ComponentWizard != null && this.model.ComponentWizard.RouteType == null)
                {
                    this.CompTypeGroupBox.Visibility = Visibility.Hidden;
                    this.border.Visibility = Visibility.Hidden;
                }
            }
            catch
            {
                // Do nothing
            }
        }
    }
}

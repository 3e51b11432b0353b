/*
 * Holds the shared state and overridable hooks for one page of a component wizard. Each instance
 * keeps a reference to its ComponentWizard, the UserControl that shows it, and a current-page flag
 * that raises PropertyChanged when it changes. Derived step models must supply DisplayName and
 * IsValid, and may override virtual hooks for adding, editing and deleting geometry, design table
 * columns, mate references and points, and for page and notification events. In this class each
 * hook has an empty body or returns a fixed value, so a step that does not override one leaves it
 * without effect.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    public abstract class WizardPageStepModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Set once in the constructor and never reassigned; the constructor does not check it for
        /// null.
        /// </summary>
        private readonly ComponentWizard m_componentWizard;
        /// <summary>
        /// Starts false and is changed only through IsCurrentPage, so every change is reported to
        /// listeners.
        /// </summary>
        private bool m_isCurrentPage;
        private UserControl m_OwnUserControl;

        #region - Step properties

        /// <summary>
        /// Derived pages supply the text shown for this step; there is no setter, so it raises no
        /// change notification.
        /// </summary>
        public abstract string DisplayName { get; }

        #endregion

        /// <summary>
        /// Because this is internal and abstract, only classes in the same assembly can derive from
        /// this type.
        /// </summary>
        internal abstract bool IsValid();

        #region - Construction and destruction

        /// <summary>
        /// Protected, so only derived step models can construct a page, and each must pass its
        /// owning wizard.
        /// </summary>
        protected WizardPageStepModelBase(ComponentWizard componentWizard)
        {
            m_componentWizard = componentWizard;
        }

        #endregion

        #region - Properties

        /// <summary>
        /// The setter raises no PropertyChanged, so a binding to OwnUserControl will not see a new
        /// value assigned later.
        /// </summary>
        public UserControl OwnUserControl
        {
            get { return m_OwnUserControl; }
            set { m_OwnUserControl = value; }
        }

        public ComponentWizard ComponentWizard
        {
            get { return m_componentWizard; }
        }

        public bool IsCurrentPage
        {
            get { return m_isCurrentPage; }
            set
            {
                // Returning early when the value is unchanged means setting true twice in a row
                // raises PropertyChanged only once.
                if (value == m_isCurrentPage)
                {
                    return;
                }
                m_isCurrentPage = value;
                // The string must match the property name exactly, or WPF bindings to
                // IsCurrentPage will not refresh.
                OnPropertyChanged("IsCurrentPage");
            }
        }
        #endregion


        #region - Methods

        /// <summary>
        /// Add and Edit hooks come in pairs; the Edit overloads take an untyped object, which the
        /// base versions ignore.
        /// </summary>
        public virtual void AddClipAxis()
        {

        }

        public virtual void EditClipAxis(object obj)
        {

        }

        public virtual void AddRotationAxis()
        {

        }
        public virtual void EditRotationAxis(object obj)
        {

        }

        public virtual void AddVerticalAxis()
        {

        }
        public virtual void EditVerticalAxis(object obj)
        {

        }

        public virtual void AddOletAxis()
        {

        }
        public virtual void EditOletAxis(object obj)
        {

        }

        public virtual void AddAlignmentAxis()
        {

        }
        public virtual void EditAlignmentAxis(object obj)
        {

        }

        public virtual void AddCoordinateSystem()
        {

        }
        public virtual void EditCoordinateSystem(object obj)
        {

        }

        public virtual void AddPipeSketch()
        {

        }

        public virtual void EditPipeSketch(object obj)
        {

        }

        public virtual void AddDuctSketch()
        {

        }

        public virtual void EditDuctSketch(object obj)
        {

        }
        public virtual void AddFilterSketch()
        {

        }

        public virtual void EditFilterSketch(object obj)
        {

        }
        public virtual void AddPipeSketchInnerDiameter()
        {

        }

        public virtual void EditPipeSketchInnerDiameter(object obj)
        {

        }

        public virtual void AddFilterSketchInnerDiameter()
        {

        }

        public virtual void EditFilterSketchInnerDiameter(object obj)
        {

        }
        public virtual void AddPipeSketchOuterDiameter()
        {

        }

        public virtual void EditPipeSketchOuterDiameter(object obj)
        {

        }

        public virtual void AddDuctSketchHeight()
        {

        }

        public virtual void EditDuctSketchHeight(object obj)
        {

        }

        public virtual void AddDuctSketchWidth()
        {

        }

        public virtual void EditDuctSketchWidth(object obj)
        {

        }

        public virtual void AddExtrusionThickness()
        {

        }

        public virtual void EditExtrusionThickness(object obj)
        {

        }

        public virtual void AddFilterSketchNominalWidth()
        {

        }

        public virtual void EditFilterSketchNominalWidth(object obj)
        {

        }

        public virtual void AddFilterSketchNominalHeight()
        {

        }

        public virtual void EditFilterSketchNominalHeight(object obj)
        {

        }

        public virtual void AddFilterSketchNominalDiameter()
        {

        }

        public virtual void EditFilterSketchNominalDiameter(object obj)
        {

        }
        public virtual void AddODofBranchPipeDim()
        {

        }

        public virtual void EditODofBranchPipeDim(object obj)
        {

        }

        public virtual void AddFilterSketchOuterDiameter()
        {

        }

        public virtual void EditFilterSketchOuterDiameter(object obj)
        {

        }

        public virtual void AddExtrusionFeature()
        {

        }
        public virtual void EditExtrusionFeature(object obj)
        {

        }

        public virtual void AddThinSweepFeature()
        {

        }

        public virtual void EditThinSweepFeature(object obj)
        {

        }

        /// <summary>
        /// In this pair the edit hook comes first and the other is named ChangeLengthExtrusion, so
        /// an override must use these names exactly.
        /// </summary>
        public virtual void EditLengthExtrusion(object obj)
        {

        }

        public virtual void ChangeLengthExtrusion()
        {

        }

        public virtual void AddElbowArcBendAngle()
        {

        }

        public virtual void EditElbowArcBendAngle(object obj)
        {

        }

        public virtual void AddElbowArcBendRadius()
        {

        }

        public virtual void EditElbowArcBendRadius(object obj)
        {

        }

        public virtual void AddElbowArcSketch()
        {

        }

        public virtual void EditElbowArcSketch(object obj)
        {

        }

        /// <summary>
        /// The geometry to remove is passed as an untyped object; the base version does nothing
        /// with it.
        /// </summary>
        public virtual void DeleteGeometry(object objGeometryName)
        {

        }
        /// <summary>
        /// Design table columns are identified by the feature name string passed in.
        /// </summary>
        public virtual void AddDesignTableColumn(string strFeatName)
        {

        }

        public virtual void DeleteDesignTableColumn(string strFeatName)
        {

        }

        /// <summary>
        /// The base version opens no dialog and returns 0 whatever route page is passed.
        /// </summary>
        public virtual int LaunchEndViewDialog(ComponentWizardStepModel routePage)
        {
            return 0;
        }

        public virtual void AddMateReference()
        {

        }
        public virtual void EditMateReference(object strMateName)
        {

        }
        public virtual void DeleteMateReference(object strMateName)
        {

        }

        public virtual void AddConnectionPoint()
        {

        }
        public virtual void AddRoutePoint()
        {

        }
        public virtual void EditConnectionPoint()
        {

        }

        public virtual void EditRoutePoint()
        {

        }

        public virtual void EditConnectionPointForElectrical(string pointName)
        {

        }
        public virtual void EditConnectionPointForRouting(string pointName)
        {

        }

        public virtual void EditRoutePointForElectrical(string pointName)
        {

        }
        public virtual void EditRoutePointForRouting(string pointName)
        {

        }

        /// <summary>
        /// A point is deleted by a type passed as object together with its name.
        /// </summary>
        public virtual void DeletePoints(object objPointType, string pointName)
        {

        }

        #region Event handling methods



        /// <summary>
        /// The name is spelled OnBeforShowPage, so an override must use this exact spelling to
        /// replace it.
        /// </summary>
        public virtual int OnBeforShowPage()
        {
            return 0;
        }


        public virtual int OnAfterShowPage()
        {
            return 0;
        }


        public virtual int OnBeforeHiddenPage()
        {
            return 0;
        }

        /// <summary>
        /// Like the other notification hooks here, the base version ignores its arguments and
        /// returns 0.
        /// </summary>
        public virtual int CommandCloseNotify(int Command, int reason)
        {
            return 0;
        }

        public virtual int RenameItemNotify(int EntityType, string oldName, string NewName)
        {
            return 0;
        }

        public virtual int AddItemNotify(int EntityType, string itemName)
        {
            return 0;
        }

        public virtual int DeleteItemNotify(int EntityType, string itemName)
        {
            return 0;
        }

        public virtual int FeatureManagerTreeRebuildNotify()
        {
            return 0;
        }

        public virtual int CloseDesignTableNotify(object designTable)
        {
            return 0;
        }

        public virtual int UndoPostNotify()
        {
            return 0;
        }

        public virtual int RedoPostNotify()
        {
            return 0;
        }

        /// <summary>
        /// Unlike the hooks above, which return 0, this one returns 1 by default, so a page that
        /// does not override it yields 1.
        /// </summary>
        public virtual int IsValidDesignTableData()
        {
            return 1;
        }
        #endregion

        #endregion

        #region - Events

        #region - PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means that if the last subscriber detaches
            // between the null check and the call, the call uses the copy and does not throw a
            // NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #endregion

    }
}

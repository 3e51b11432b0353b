using System.Windows;
using System.Windows.Controls;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;


namespace MelmeTia.Utility
{
    public enum e_RoutingOptionUI
    {
        e_RoutingFileLocUI,
        e_RoutingSetUI   
    }

    public enum e_InvalidSketchErrorType
    {
        e_NoError,
        e_InvalidEntity,
        e_InvalidCircleConcentric,
        e_InvalidMoreCircle,
        e_InvalidCircleDiameter,
        e_InvalidSketchType
    }

    public enum e_PropertyTableType
    {
        e_PartPropertyTable,
        e_ConfigPropertyTable,
    }
   
    public enum e_CaleLibWizardComboList
    {
        swCable,
        swWire,
        swRibbon
    }

    public enum e_CoveringLibWizardComboList
    {
        swPipingCovering,
        swElectricalCovering
    }

    public enum e_PipingLibWizardComboList
    {
        swReducer,
        swPipe
    }

    public enum e_WizardGeometryType
    {
        e_CPoint,
        e_RPoint,
        e_ClipAxis,
        e_RotationAxis,
        e_VerticalAxis,
        e_CoordinateSystem,
        e_PipeSketch,
        e_FilterSketch,
        e_PipeSketchInnerDiameter,
        e_FilterSketchInnerDiameter,
        e_PipeSketchOuterDiameter,
        e_FilterSketchNominalDiameter,
        e_FilterSketchOuterDiameter,
        e_ExtrusionFeature,
        e_OletAxis,
        e_AlignmentAxis,
        e_ODofBranchPipeDim,
        e_ElbowArcBendAngle,
        e_ElbowArcBendRadius,
        e_ElbowArcSketch,
        e_ThinSweepFeature,  
        e_LengthExtrusion,
        e_DuctSketch ,
        e_DuctSketchHeight,
        e_DuctSketchWidth ,
        e_DuctSketchThickness ,
        e_FilterSketchNominalWidth ,
        e_FilterSketchNominalHeight 
    }

    public enum e_LibraryManagerType
    {
        /// <summary>
        /// Held at -1 so e_tabRTComponent takes 0 and every later page counts up from 1.
        /// </summary>
        e_tabUndefined = -1,
        e_tabRTComponent,
        e_tabCableWireLibWizard,
        e_tabComponentLibWizard,
        e_tabTagSkemeMgr,
        e_tabRouteOption,
        e_tabAdminTool,
        e_tabCoveringLibWizard,
        e_tabPipingLibWizard,
        e_tabSpecDrivenRoutingWizard,
        e_tabWelcomePage,
        e_tabLibraryWizardWelcome,
        e_tabLibraryWizardSetting,
        e_tabLibraryWizardActual,
        e_tabCoveringLibWizardWelcome,
        e_tabCoveringLibWizardSetting,
        e_tabCoveringLibWizardActual,
        e_tabRTCompWizardRouteType,
        e_tabRTCompWizardCompType,
        e_tabRTCompWizardFunPoint,
        e_tabRTCompWizardGeometry,
        e_tabRTCompWizardMateRef,
        e_tabRTCompWizardValidCheck,
        e_tabRTCompWizardAttribute,
        e_tabRTCompWizardSaveToLib,
        e_tabAdminTool_SelectComponents,
        e_tabAdminTool_Import,
        e_tabAdminTool_Export,
        e_tabRouteSpec,
        e_tabLayOutSymbManager,
        e_tabPipingMgr,
        // The names the welcome page uses for the same tabs.
        e_tabCompWizard = e_tabRTComponent,
        e_tabCableLibWizard = e_tabCableWireLibWizard,
        e_tabCompLibWizard = e_tabComponentLibWizard,
        e_tabTagMgr = e_tabTagSkemeMgr,
        e_tabCovLibWizard = e_tabCoveringLibWizard,
        e_tabSpecDrivRouting = e_tabSpecDrivenRoutingWizard,
        e_tabRouteProperty = e_tabRouteSpec
    }

    public enum e_GridItemType
    {
        e_CheckBox,
        e_TextBlock,
        e_TextBox,
        e_Botton,
        e_Lable,
        e_Image,
        e_ComboBox,
        e_RadioButton,
        e_Icon
    }

    /// <summary>
    /// Each value is the font size itself, so a cast to int gives the size; the default 0 matches
    /// no member.
    /// </summary>
    public enum e_GridFontSize
    {
        e_FontSize16=16,
        e_FontSize13=13,
        e_FontSize12=12,
    }

    /// <summary>
    /// Several names share a value, such as e_ColumnWidth70, e_ImageWidth and e_CheckBoxWidth at
    /// 70. A stored number cannot tell them apart, and ToString may return any of the sharing
    /// names.
    /// </summary>
    public enum e_GridItemWidth
    {
        e_ColumnWidth23=23,
        e_ColumnWidth30=30,
        e_ColumnWidth40 = 40,
        e_ColumnWidth55 = 55,
        e_ColumnWidth45=45,
        e_ColumnWidth70=70,
        e_ColumnWidth85=85,
        e_ColumnWidth90=90,
        e_ColumnWidth100 = 100,
        e_ColumnWidth115 = 115,
        e_ColumnWidth125 = 125,
        e_ColumnWidth135 = 135,
        e_ColumnWidth150 = 150,
        e_ColumnWidth190 = 190,
        e_ColumnWidth180 = 180,
        e_ColumnWidth200 = 200,
        e_ColumnWidth250 = 250,
        e_ColumnWidth300 = 300,
        e_ButtonWidth = 80,
        e_ImageWidth = 70,
        e_CheckBoxWidth = 70,
        e_TitleWidth300 = 300,
        e_TitleWidth260 = 260
    }

    /// <summary>
    /// Values repeat here too, for example 30 for four names. e_ColumnHeight0 is the value any
    /// unset field gets.
    /// </summary>
    public enum e_GridItemHeight
    {
        e_ColumnHeight25 = 25,
        e_ColumnHeight30=30,
        e_ColumnHeight40 = 40,
        e_ColumnHeight50 = 50,
        e_ColumnHeight70=70,
        e_ColumnHeight80=80,
        e_ColumnHeight20 = 20,
        e_ColumnHeight0 = 0,
        e_TitleHeight30 = 30,
        e_ItemHeight30 = 30,
        e_ItemHeight40 = 40,
        e_ButtonHeight = 23,
        e_ImageHeight25 = 25,
        e_ImageHeight = 30,
        e_CheckBoxHeight = 23
    }

    /// <summary>
    /// e_swNoDocument is 0, so a field never assigned reads as no document type.
    /// </summary>
    public enum e_CurrentDocumentType
    {

        e_swNoDocument,
        e_swAssembly,
        e_swPart
    }


    /// <summary>
    /// With no access modifier, these enums are internal to the assembly.
    /// </summary>
    enum e_nodeLevel
    {
        swRoot,
        swFirst,
        swSecond,
        swThird
    }


    enum e_pipeField
    {
        e_pipeSize,
        e_pipeSystem,
        e_pipeFluid,
        e_pipeSpec,
        e_pipePhaseState,
        e_pipeInsulation,
        e_pipeIdentifier,
        e_pipeArea,
        e_pipeNone,
        e_pipeCustom

    }

    /// <summary>
    /// Names match e_pipeField but values do not: e_fittingArea is 0 here and e_pipeArea 7 there, so convert between
    /// them by name, never by cast.
    /// </summary>
    enum e_fittingField
    {
        e_fittingArea,
        e_fittingType,
        e_fittingSystem,
        e_fittingSize,
        e_fittingSpec,
        e_fittingNone,
        e_fittingCustom
    }

    /// <summary>
    /// Same numbering as e_fittingField, with e_equipmentType at 1 in the slot of e_fittingType.
    /// </summary>
    enum e_equipmentField
    {
        e_equipmentArea,
        e_equipmentType,
        e_equipmentSystem,
        e_equipmentSize,
        e_equipmentSpec,
        e_equipmentNone,
        e_equipmentCustom
    }

    enum e_TagType
    {
        e_tagEquipment,
        e_tagFitting,
        e_tagPipe
    }

    enum e_DelimiterType
    {
        e_DelimiterCharNum,
        e_DelimiterSpecCharacter
    }

    /// <summary>
    /// SWApiUtility.ShowColorDialog returns 0 when a colour was picked.
    /// </summary>
    public enum e_ErrorCode
    {
        Success = 0
    }

    /// <summary>
    /// The route types of the component wizard, as the "value" of the route-type XML
    /// (/RouteTypes/RouteType) gives them; SWApiUtility.GetCPointRouteTypeAndSubRouteType maps the
    /// host's connection point types onto these so ComponentWizardProxy can compare them with that
    /// value. 3 is left to rigid conduit (Step06ValidCheckModel.RouteTypeRigidConduit); unknown is
    /// -1, what GetRouteTypeEnumValueFromXml answers for a route type it does not find.
    /// </summary>
    public enum e_SwRoutingTypes
    {
        e_swRoutingTypeUnknown = -1,
        e_swRoutingTypeRigid = 0,
        e_swRoutingTypeTube = 1,
        e_swRoutingTypeElectricalCable = 2,
        e_swRoutingTypeHose = 4
    }

    /// <summary>
    /// Sub route types of connection points, kept with each point (SwConnectionPoint.iRouteSubType).
    /// </summary>
    public enum e_SwRouteSubType
    {
        e_swRouteSubTypeRigidPipe,
        e_swRouteSubTypeTubeCoupling,
        e_swRouteSubTypeHoseCoupling,
        e_swRouteSubTypeConduit
    }
}

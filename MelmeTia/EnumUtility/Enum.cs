/*
 * Numeric enums shared across the routing code for property kinds, component and configuration
 * kinds, electrical subtypes, database component codes, covering colors, progress-bar commands and
 * statuses, window modes and filter kinds. Several enums describe the same things with different
 * numbers, so a value must not be cast from one enum to another. For example, e_ComponentTypes
 * numbers a pipe 0 and an elbow 1, while e_DataBaseCompTypes uses 1 and 7. Some enums reserve -1
 * or 0 for an undefined or unknown value, so check for that value before treating it as a real
 * kind.
 */
namespace EnumUtility
{
    public enum e_PropertyTypes
    {
        /// <summary>
        /// Selects which of the three piping property groups a value belongs to: component,
        /// configuration or connection point.
        /// </summary>
        e_PipingCompProp    = 0,
        e_PipingConfigProp  = 1,
        e_PipingCPointProp  = 2
    }

    public enum e_ComponentTypes
    {
        /// <summary>
        /// -1 lies outside the 0 to 18 range of real kinds, so it can mark an unset type without
        /// colliding with any component.
        /// </summary>
        e_NoDefine      = -1,
        e_Pipe          = 0,
        e_Elbow         = 1,
        e_Tee           = 2,
        e_Reducer       = 3,
        e_Flange        = 4,
        e_Cross         = 5,
        e_Support       = 6,
        e_Olet          = 7,
        e_Valves        = 8,
        e_OtherFittings = 9,
        e_Equipment     = 10,
        e_Gasket        = 11,
        e_Adapter       = 12,
        e_Hanger        = 13,
        e_Tube          = 14,
        e_AssemblyFitting = 15,
        e_CableTray     = 16,
        e_DuctingTruncking = 17,
        e_Nipple        = 18
    }

    public enum e_ComponentSubTypes
    {
        /// <summary>
        /// Unknown is 0, so a default-initialized field reads Unknown rather than NoSubType; only
        /// NoSubType states that a component has no subtype.
        /// </summary>
        e_Unknown       = 0,
        e_NoSubType     = 1,

        e_FittingGlobeValve = 2,
        e_FittingUnion      = 3,
        e_FittingAdapter    = 4,
        e_FittingSieve      = 5,
        e_FittingGateValve  = 6,
        e_FittingHandValve  = 7,
        e_FittingButterflyValve = 8,
        e_FittingFilter = 9,
        e_FittingValve  = 10,
        e_FittingOther  = 11,

        /// <summary>
        /// The two reducer subtypes sit between the fitting values. Values 14 to 17 then add
        /// further valve kinds, so the valve subtypes do not form one contiguous range.
        /// </summary>
        e_EccentricReducer = 12,
        e_StandardReducer  = 13,

        e_FittingCheckValve     = 14,
        e_FittingAngleValve     = 15,
        e_FittingBalloonValve   = 16,
        e_FittingBallValve      = 17
    }

    public enum e_ConfigTypes
    {
        /// <summary>
        /// Config numbering matches e_ComponentTypes only from pipe through olet (0 to 7). From 8
        /// on they diverge: e_Valves is 8 but e_PipingValveConfig is 9, and 8 here means a fitting
        /// config.
        /// </summary>
        e_NoDefine              = -1,
        e_PipingPipeConfig      = 0,
        e_PipingElbowConfig     = 1,
        e_PipingTeeConfig       = 2,
        e_PipingReducerConfig   = 3,
        e_PipingFlangeConfig    = 4,
        e_PipingCrossConfig     = 5,
        e_PipingSupportConfig   = 6,
        e_PipingOletConfig      = 7,
        e_PipingFittingConfig   = 8,
        e_PipingValveConfig     = 9,
        e_PipingEquipmentConfig = 10,
        e_GasketConfig          = 11,
        e_HangerConfig          = 12,
        e_AdapterConfig         = 13,
        e_TubeConfig            = 14,
        e_NippleConfig          = 15
    }

    public enum e_ElectricalSubType
    {
        e_ElectricalHarness             = 0,
        e_ElectricalCableWire           = 1,
        e_ElectricalConduit             = 2,
        e_ElectricalStandardCable       = 3,
        /// <summary>
        /// From the non-electrical kind on, values jump in steps of ten (20, 30 to 60), so these
        /// subtypes are not a contiguous range and cannot be used as array indexes.
        /// </summary>
        e_NotElectrical                 = 20,
        e_ElectricalRibbonCable         = 30,
        e_ElectricalDuctingTrunking     = 40,
        e_ElectricalCableTray           = 50,
        e_ElectricalFlexCable           = 60        
    }

    public enum e_DataBaseCompTypes
    {
        /// <summary>
        /// Values are declared out of numeric order and skip 6, 9, 10, 17 and 28. Code must name
        /// each member and not iterate over them or compare them by position.
        /// </summary>
        e_DBPipe            = 1,
        e_DBElbow           = 7,
        e_DBGasket          = 22,
        e_DBTee             = 5,
        e_DBReducer         = 8,
        e_DBFlange          = 3,
        e_DBCross           = 12,
        e_DBReducingCross   = 13,
        e_DBSupport         = 15,
        e_DBOlet            = 4,
        e_DBValves          = 23,
        e_DBOtherFittings   = 19,
        e_DBAdapter         = 11,
        e_DBConnectors      = 2,
        e_DBClips           = 14,
        e_DBRibbonCable     = 24,
        e_DBConduitAdapter  = 21,
        e_DBHanger          = 20,
        e_DBEquipment       = 16,
        e_DBHybridComponents = 18,
        e_DBTube             = 25,
        e_DBConduit          = 26,
        e_DBSplice           = 27,
        e_DBAssemblyFitting  = 29,
        e_DBCableTray        = 30,
        e_DBDuctingTruncking = 31,
        e_DBFlexCable        = 32,
        e_DBNipple           = 33
    }

    public enum e_ElectricalCoveringColor
    {
        /// <summary>
        /// Colors pack red in the low byte and blue in the high byte (0xBBGGRR), so yellow is red
        /// plus green, 0x00FFFF, and blue is 0xFF0000.
        /// </summary>
        e_Black     = 0x000000,
        e_Red       = 0x0000FF,
        e_Green     = 0x00FF00,
        e_Yellow    = 0x00FFFF,
        e_Blue      = 0xFF0000
    }

    public enum e_ProgressBarCommand
    {
        /// <summary>
        /// Command codes are numbered 0 to 6 with no gaps.
        /// </summary>
        e_Command_NewLoadData                   = 0,
        e_Command_CheckDBAndSyncLoadData        = 1,
        e_Command_CreateDBAndSyncLoadData       = 2,
        e_Command_UpdateModelData               = 3,
        e_Command_GetTypeAndSubtype             = 4,
        e_Command_SetTypeAndSubtype             = 5,
        e_Command_RemoveSelectedDBComponents    = 6
    }

    public enum e_ProgressBarStatus
    {
        /// <summary>
        /// Error is 0, so a status left at its default value reads as an error rather than a
        /// success.
        /// </summary>
        e_Status_Error      = 0,
        e_Status_Cancel     = 1,
        e_Status_Success    = 2,
        e_Status_End        = 3
    }

    public enum AttributeWindType_e
    {
        e_Mapping = 0,
        e_AddorDelete = 1
    }

    public enum FilterType_e
    {
        /// <summary>
        /// The two e_TypeEditor values continue the sw-prefixed numbering at 4 and 5 within the
        /// same enum.
        /// </summary>
        swFilterInvalid = 0,
        swFilterString  = 1,
        swFilterDecimal = 2,
        swFilterBetween = 3,
        e_TypeEditor_FilterName = 4,
        e_TypeEditor_FilterPath = 5
    }
}

/*
 * Enums for grid column kinds, registry roots, how a document is started, functionality point
 * kinds and library item kinds.
 */
using EnumUtility;
using System.Xml.Serialization;
using Microsoft.Win32;


namespace MelmeTia.Utility
{
    /// <summary>
    /// Defined type of adding column
    /// </summary>
    public enum AddColumnType
    {
        Button = 0,
        TextBox = 1,
        ColorCellTemplate = 2,
        BrowseCellTemplate = 3,
        ComboBox = 4
    }

    public enum RegOptions_e
    {
        Reg_LocalMachine,
        Reg_ClassRoot,
        Reg_CurrentUser,
        Reg_User,
        Reg_CurrentConfig
    }

    public enum SelectType
    {
        CREATE_NEW,
        IMPORT_XLS,
        OPEN_XML
    }

    public enum FunctionalityPointType
    {
        /// <summary>
        /// Numbering starts at 1, so default(FunctionalityPointType), which is 0, matches no
        /// member.
        /// </summary>
        CPoint = 1,
        RPoint = 2
    }

    public enum LibraryItemType
    {
        Cable,
        Core,
        Wire,
        RibbonCable,
        PipingComp,
        PipingConfig,
        PipingCPoint,
        PipingPipeComp,
        PipingPipeConfig,
        Covering,
        ElectricCovering,
        Material,
        NotDefine
    }
}

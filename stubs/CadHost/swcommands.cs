// Plain stand-in for the CAD host's API (namespace SolidWorks.Interop.swcommands), written from the program's calls; it does no real work.
namespace SolidWorks.Interop.swcommands
{
    public enum EFileModel
    {
        SldFolderBrowseCommand,
        SldPatchUploadComponentLibrary,
    }

    /// <summary>
    /// Members count from 0 in declared order here, unlike the host's enum, whose members carry
    /// fixed command ids.
    /// </summary>
    public enum swCommands_e
    {
        swCommHBOM_END_VIEW_DLG,
        swCommands_3DSketch,
        swCommands_AxisPMUsercontrol,
        swCommands_CreateMateReference,
        swCommands_EditExtrude,
        swCommands_EditFeatureDefinition,
        swCommands_EditPlane,
        swCommands_EditSketch,
        swCommands_Extrusion,
        swCommands_ExtrusionCut,
        swCommands_Help,
        swCommands_InsertAxis,
        swCommands_InsertCoordinateSystem,
        swCommands_InsertSketch,
        swCommands_Pick,
        swCommands_Redo,
        swCommands_Sketch,
        swCommands_SketchPlane,
        swCommands_Sweep,
        swCommands_Window_List,
        swCommands_cl_c1_GroupBox,
    }

    public enum swRoutingCommands
    {
        swRtngAddConnectionPoint,
        swRtngAddRoutePoint,
    }
}

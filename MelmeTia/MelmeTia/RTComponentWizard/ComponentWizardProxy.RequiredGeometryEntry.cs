/*
 * Builds one required-geometry entry for a component wizard page and registers it in the wizard's
 * shared geometry list. The single static method switches on an exact geometry name. Each case
 * picks a category string (AXIS, SKETCH, DIMENSION, COORDSYS or BODYFEATURE), localized labels and
 * a tooltip, plus add, edit and delete delegates bound to the page passed in. After the switch,
 * the commands are wrapped with localized captions and packed into a SWGeometyObj along with the
 * optional flag and required count. The object is then appended through the wizard's
 * SWExistGeometries.AddOneGeometry, so the page's ComponentWizard must already hold that
 * collection before the call.
 */
using MelmeTia;
using MelmeTia.Resources;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace MelmeTia.RTComponentWizard{ 
public partial class ComponentWizardProxy
{
    /// <summary>
    /// Returns 0 on every path, including a name that matches no case. An unmatched name leaves
    /// every string empty and every command null, yet an entry is still built and added.
    /// strIsOptional is stored as the string it arrives as, with no parsing, and iRequireNumber is
    /// copied straight onto the entry. curPage is captured by each delegate, so the commands act on
    /// that page object whenever they run later.
    /// </summary>
    private static int GenerateOneRequiredGeometry(MelmeTia.RTComponentWizard.StepsModel.WizardPageStepModelBase curPage, string strGeometryName, string strIsOptional, int iRequireNumber)
		{
			// Holds a category string that is passed to the entry unchanged; the cases use AXIS,
			// SKETCH, DIMENSION, COORDSYS or BODYFEATURE.
			string strGeometryType = "";
			// Becomes the entry's display name; most cases load the same resource key they use for
			// stTypeName.GeometryName.
			string strUserCustomName = "";
			// Only the DIMENSION cases fill strDimensionName; every other case leaves it empty.
			string strFixedName = "";
			string strDimensionName = "";
			// Several cases never set a tooltip (DuctSketch and the duct and nominal dimension
			// cases), so their entries keep the empty string.
			string strItemToolTip = "";
			// Only the Flange branch of Axis of Rotation and the Vertical case set a text-block
			// tip; every other entry keeps it empty.
			string strItemTextBlockTip = "";
			// The add command takes no parameter, while the edit and delete commands receive the
			// item object when they are invoked.
			CommonCommand addCmd = null;
			ComCommandWithPara editCmd = null;
			// The three captions are loaded before the switch, so every case shares them; only
			// Length@Extrusion replaces the add caption.
			string strAddItem = RTCSResource.LoadResource("RTCW_GridTable_AddItem");
			string strEditItem = RTCSResource.LoadResource("RTCW_GridTable_EditItem");
			string strDelItem = RTCSResource.LoadResource("RTCW_GridTable_DelItem");

			ComCommandWithPara delCmd = null;
			// This type descriptor is attached to the delete command, because all delete delegates
			// call the same DeleteGeometry and the descriptor is what tells one geometry kind from
			// another.
			SWGeometryTypeName stTypeName=null;
			// Matching is exact and case-sensitive, so "Alignment axis" must keep its lowercase a
			// and "OLet Axis" its mixed case; any other spelling falls through with no default
			// branch.
			switch(strGeometryName)
			{
				case "Clip Axis":
					strGeometryType = "AXIS";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Axis");
					strItemToolTip = RTCSResource.LoadResource("RTCW_ClipAxis_Tip");
					// A method group is enough here because the add handler needs no argument; the
					// page instance is bound into the delegate now.
					addCmd = new CommonCommand(curPage.AddClipAxis);
					// The anonymous method captures curPage and forwards the invoked parameter
					// unchanged to the page's clip-axis editor.
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditClipAxis(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_ClipAxis;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_ClipAxis");
					// Every delete delegate calls the same page method, so it only works per type
					// if the descriptor is attached right after.
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					// Linking the descriptor to the delete command is what ties a later delete to
					// e_ClipAxis; if this line were left out, the command would carry no type.
					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_ClipAxis");
					break;
				// The add, edit and delete wiring here is the same for every component type; only
				// the tooltip text depends on it.
				case "Axis of Rotation":
					strGeometryType = "AXIS";
					
					// ComponentType is compared as an exact string. "Flange" gets the same
					// resource as both tooltip and text-block tip, "Support" gets its own tooltip,
					// and any other value falls to the generic tip.
					if(curPage.ComponentWizard.ComponentType == "Flange")
					{
						strItemToolTip = RTCSResource.LoadResource("RTCW_AxisOfRotation_TextBlockTip");
						strItemTextBlockTip = RTCSResource.LoadResource("RTCW_AxisOfRotation_TextBlockTip");
						
					}
					else if(curPage.ComponentWizard.ComponentType == "Support")
					{
						strItemToolTip =RTCSResource.LoadResource("RTCW_AxisOfRotation_SupportTip");
					}
					else
					{
						strItemToolTip = RTCSResource.LoadResource("RTCW_AxisOfRotation_Tip");
					}
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Axis");
					addCmd = new CommonCommand(curPage.AddRotationAxis);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditRotationAxis(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_RotationAxis;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_AxisOfRotation");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_AxisOfRotation");
					break;
				// Vertical is the only case that sets the text-block tip for every component type,
				// again reusing the tooltip resource.
				case "Vertical":
					strGeometryType = "AXIS";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Axis");
					strItemToolTip = RTCSResource.LoadResource("RTCW_Vertical_TextBlockTip");
					strItemTextBlockTip = RTCSResource.LoadResource("RTCW_Vertical_TextBlockTip");
					addCmd = new CommonCommand(curPage.AddVerticalAxis);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditVerticalAxis(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_VerticalAxis;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_Vertical");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_Vertical");
					break;
				// OLet Axis follows the Clip Axis pattern: an axis category, its own add and edit
				// handlers, and the shared delete with an e_OletAxis descriptor.
				case "OLet Axis":
					strGeometryType = "AXIS";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Axis");
					strItemToolTip = RTCSResource.LoadResource("RTCW_OLetAxis_Tip");
					addCmd = new CommonCommand(curPage.AddOletAxis);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditOletAxis(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_OletAxis;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_OLetAxis");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_OLetAxis");
					break;
				// Apart from its case label, Alignment axis is wired like the other axis entries,
				// with e_AlignmentAxis as the delete descriptor.
				case "Alignment axis":
					strGeometryType = "AXIS";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Axis");
					strItemToolTip = RTCSResource.LoadResource("RTCW_Alignmentaxis_Tip");
					addCmd = new CommonCommand(curPage.AddAlignmentAxis);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditAlignmentAxis(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_AlignmentAxis;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_AlignmentAxis");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_AlignmentAxis");
					break;
				// From here the category switches to SKETCH, which uses the sketch type-name label
				// instead of the axis one.
				case "FilterSketch":
					strGeometryType = "SKETCH";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Sketch");
					strItemToolTip = RTCSResource.LoadResource("RTCW_FilterSketch_Tip");
					addCmd = new CommonCommand(curPage.AddFilterSketch);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditFilterSketch(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_FilterSketch;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					// Unlike most cases, the display name comes from a different resource key than
					// the one used for stTypeName.GeometryName, so the two labels can differ.
					strUserCustomName = RTCSResource.LoadResource("RLM_MSG_ROUTENAME_FILTER_SKETCH");
					break;
				case "PipeSketch":
					strGeometryType = "SKETCH";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Sketch");
					// The tip resource is treated as a composite format string whose {0} is filled
					// with the pipe-sketch name. Placeholders above {0} would make string.Format
					// throw FormatException, and a resource with no placeholder simply drops the
					// argument.
					strItemToolTip = string.Format(RTCSResource.LoadResource("RTCW_PipeSketch_Tip"),RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch"));
					addCmd = new CommonCommand(curPage.AddPipeSketch);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditPipeSketch(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_PipeSketch;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
					break;
				case "ElbowArc":
					strGeometryType = "SKETCH";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Sketch");
					// Built the same way as the pipe-sketch tip, with the elbow-arc name filling
					// the format placeholder.
					strItemToolTip = string.Format(RTCSResource.LoadResource("RTCW_ElbowArc_Tip"),RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc"));
				
					addCmd = new CommonCommand(curPage.AddElbowArcSketch);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditElbowArcSketch(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_ElbowArcSketch;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");
					break;
				// Dimension cases name both the dimension and its owning sketch: strDimensionName
				// gets the bare dimension label, while GeometryName and the display name use a
				// combined key for the dimension on that sketch.
				case "InnerDiameter@PipeSketch":
					strGeometryType = "DIMENSION";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter");
					// The tooltip joins two resources with no separator, so any spacing between
					// the message and the sketch name has to live inside the resource text.
					strItemToolTip = RTCSResource.LoadResource("CMM_ADD_DIM_MSG_Inner")+RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
					addCmd = new CommonCommand(curPage.AddPipeSketchInnerDiameter);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditPipeSketchInnerDiameter(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_PipeSketchInnerDiameter;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter_PipeSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter_PipeSketch");
					break;
				// Same shape as the inner-diameter case, with the outer-diameter message prefix
				// and its own add and edit handlers and enum value.
				case "OuterDiameter@PipeSketch":
					strGeometryType = "DIMENSION";
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					strDimensionName = RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter");
					strItemToolTip = RTCSResource.LoadResource("CMM_ADD_DIM_MSG_Outer")+RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
					addCmd = new CommonCommand(curPage.AddPipeSketchOuterDiameter);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditPipeSketchOuterDiameter(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_PipeSketchOuterDiameter;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter_PipeSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter_PipeSketch");
					break;
				// The FilterSketch dimension cases mirror the PipeSketch ones, differing only in
				// the sketch-name suffix, the handlers and the enum values.
				case "InnerDiameter@FilterSketch":
					strGeometryType = "DIMENSION";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter");
					strItemToolTip = RTCSResource.LoadResource("CMM_ADD_DIM_MSG_Inner")+RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
					addCmd = new CommonCommand(curPage.AddFilterSketchInnerDiameter);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditFilterSketchInnerDiameter(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_FilterSketchInnerDiameter;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter_FilterSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter_FilterSketch");
					break;
				case "OuterDiameter@FilterSketch":
					strGeometryType = "DIMENSION";
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter");
					strItemToolTip = RTCSResource.LoadResource("CMM_ADD_DIM_MSG_Outer")+RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
					addCmd = new CommonCommand(curPage.AddFilterSketchOuterDiameter);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditFilterSketchOuterDiameter(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_FilterSketchOuterDiameter;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter_FilterSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter_FilterSketch");
					break;
				// Nominal diameter has no PipeSketch counterpart here; it exists only for
				// FilterSketch.
				case "NominalDiameter@FilterSketch":
					strGeometryType = "DIMENSION";
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_NominalDiameter");
					strItemToolTip = RTCSResource.LoadResource("CMM_ADD_DIM_MSG_Nominal")+RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
					addCmd = new CommonCommand(curPage.AddFilterSketchNominalDiameter);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditFilterSketchNominalDiameter(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_FilterSketchNominalDiameter;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_NominalDiameter_FilterSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_NominalDiameter_FilterSketch");
					break;
				// The tooltip here is a single resource rather than a concatenation, and
				// strDimensionName is assigned before strFixedName; the order has no effect.
				case "OD of branch pipe@PipeSketch":
					strGeometryType = "DIMENSION";
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_ODofBranchPipe");
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					strItemToolTip =RTCSResource.LoadResource("CMM_AddDim_ODofBranchPipe");
					addCmd = new CommonCommand(curPage.AddODofBranchPipeDim);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditODofBranchPipeDim(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_ODofBranchPipeDim;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_ODofBranchPipe_PipeSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_ODofBranchPipe_PipeSketch");
					break;
				// In both elbow-arc dimension cases the tooltip comes from one resource, and each
				// case has its own e_ElbowArc enum value for deletion.
				case "BendAngle@ElbowArc":
					strGeometryType = "DIMENSION";
					strDimensionName = RTCSResource.LoadResource("RTCW_FuncPoint_BendAngle");
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					strItemToolTip =RTCSResource.LoadResource("CMM_ElbowArc_BendAngle");
					addCmd = new CommonCommand(curPage.AddElbowArcBendAngle);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditElbowArcBendAngle(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_ElbowArcBendAngle;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_BendAngle_ElbowArc");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});
					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_BendAngle_ElbowArc");
					break;

				case "BendRadius@ElbowArc":
					strGeometryType = "DIMENSION";
					strDimensionName = RTCSResource.LoadResource("RTCW_FuncPoint_BendRadius");
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					strItemToolTip = RTCSResource.LoadResource("CMM_AddDim_ElbowArc");
					addCmd = new CommonCommand(curPage.AddElbowArcBendRadius);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditElbowArcBendRadius(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_ElbowArcBendRadius;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_BendRadius_ElbowArc");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});
					delCmd.m_swgeometryTypeName = stTypeName;
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_BendRadius_ElbowArc");
					break;
  
				// Length@Extrusion is the only case with no edit or delete command and no type
				// descriptor. editCmd and delCmd stay null and are still wrapped below, and the
				// add caption becomes the "change" caption, so this entry offers only a change
				// action through ChangeLengthExtrusion.
				case "Length@Extrusion":
					strGeometryType = "DIMENSION";
					strDimensionName = RTCSResource.LoadResource("RTCW_FuncPoint_Length");
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					strItemToolTip = RTCSResource.LoadResource("RTCW_LenExtrusionDim_Tip");
					addCmd = new CommonCommand(curPage.ChangeLengthExtrusion);
					strAddItem =RTCSResource.LoadResource("RTCW_GridTable_ChangeItem");
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_Length_Extrusion");
					break;

				// The coordinate-system entry uses its own category and type-name label but
				// otherwise follows the axis pattern.
				case "Coordinate system":
					strGeometryType = "COORDSYS";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_COORDSYS");
					strItemToolTip =RTCSResource.LoadResource("CMM_CoordSys_AddTip");
					addCmd = new CommonCommand(curPage.AddCoordinateSystem);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditCoordinateSystem(s);
							
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_CoordinateSystem;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_CoordinateSystem");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;	
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_CoordinateSystem");
					break;

				// Body features use the BODYFEATURE category, and each has a dedicated type-name
				// label rather than a shared one.
				case "Extrusion":
					strGeometryType = "BODYFEATURE";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Extrusion");
					strItemToolTip = RTCSResource.LoadResource("CMM_Extrusion_AddTip");
					addCmd = new CommonCommand(curPage.AddExtrusionFeature);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditExtrusionFeature(s);
							
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_ExtrusionFeature;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;	
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion");
					break;

				// Thin sweep has its own fixed-name resource, which separates it from Extrusion in
				// the list even though both share the BODYFEATURE category.
				case "ThinSweep":
					strGeometryType = "BODYFEATURE";
					strFixedName = RTCSResource.LoadResource("RTCW_GeometryTypeName_ThinSweep");
					strItemToolTip =RTCSResource.LoadResource("CMM_ThinSweep_AddTip");
					addCmd = new CommonCommand(curPage.AddThinSweepFeature);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditThinSweepFeature(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_ThinSweepFeature;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_ThinSweep");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;					
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_ThinSweep");
					break;

				// DuctSketch and the duct and nominal dimension cases after it set no tooltip, so
				// their entries keep the empty default.
				case "DuctSketch":
					strGeometryType = "SKETCH";
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Sketch");
					addCmd = new CommonCommand(curPage.AddDuctSketch);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditDuctSketch(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_DuctSketch;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;					
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
					break;
				// The duct height and width dimensions belong to DuctSketch and are wired like the
				// other dimension cases, minus a tooltip.
				case "Height@DuctSketch":
					strGeometryType = "DIMENSION";
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_DuctHeight");
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					addCmd = new CommonCommand(curPage.AddDuctSketchHeight);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditDuctSketchHeight(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_DuctSketchHeight;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctHeight_DuctSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;					
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctHeight_DuctSketch");
					break;
				case "Width@DuctSketch":
					strGeometryType = "DIMENSION";
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_DuctWidth");
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					addCmd = new CommonCommand(curPage.AddDuctSketchWidth);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditDuctSketchWidth(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_DuctSketchWidth;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctWidth_DuctSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;					
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctWidth_DuctSketch");
					break;
				// The name key refers to Extrusion, but the enum value and the resource keys used
				// are the duct-thickness ones (e_DuctSketchThickness), so deleting this entry is
				// typed as a duct-sketch thickness.
				case "Thickness@Extrusion":
					strGeometryType = "DIMENSION";
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_DuctThickness");
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					addCmd = new CommonCommand(curPage.AddExtrusionThickness);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditExtrusionThickness(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_DuctSketchThickness;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctThickness_Extrusion");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;					
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctThickness_Extrusion");
					break;
				// The nominal width and height cases attach to FilterSketch but use the
				// duct-nominal resource keys and their own e_FilterSketchNominal enum values.
				case "NominalWidth@FilterSketch":
					strGeometryType = "DIMENSION";
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalWidth");
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					addCmd = new CommonCommand(curPage.AddFilterSketchNominalWidth);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditFilterSketchNominalWidth(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_FilterSketchNominalWidth;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalWidth_FilterSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;					
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalWidth_FilterSketch");
					break;
				case "NominalHeight@FilterSketch":
					strGeometryType = "DIMENSION";
					strDimensionName =RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalHeight");
					strFixedName =RTCSResource.LoadResource("RTCW_GeometryTypeName_Dimension");
					addCmd = new CommonCommand(curPage.AddFilterSketchNominalHeight);
					editCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.EditFilterSketchNominalHeight(s);
						});
					stTypeName = new SWGeometryTypeName();
					stTypeName.eType = e_WizardGeometryType.e_FilterSketchNominalHeight;
					stTypeName.GeometryName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalHeight_FilterSketch");
					delCmd = new ComCommandWithPara(delegate(object s)
						{
							curPage.DeleteGeometry(s);
						});

					delCmd.m_swgeometryTypeName = stTypeName;					
					strUserCustomName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalHeight_FilterSketch");
					break;
			}
			CommandWithName addCommandWithName = null;
            CommandWithName editCommandWithName = null;
            CommandWithName deleteCommandWithName = null;

			// Each caption is paired with whatever command the switch left behind; when no case
			// matched, or for Length@Extrusion's edit and delete, that command is null and is
			// wrapped as-is.
			addCommandWithName = new CommandWithName(strAddItem, addCmd);
			editCommandWithName = new CommandWithName(strEditItem, editCmd);
			deleteCommandWithName = new CommandWithName(strDelItem, delCmd);

            // The constructor takes the display name, category, fixed label, dimension name, a
            // literal 0, and the add and edit commands; the delete command is not a constructor
            // argument and is assigned below.
            SWGeometyObj stGeometry = new SWGeometyObj(strUserCustomName,
                                                       strGeometryType, strFixedName,
                                                       strDimensionName,0, addCommandWithName,
                                                       editCommandWithName);
            // These properties are set after construction, so the object holds its defaults until
            // these assignments run.
            stGeometry.IsOptional = strIsOptional;
            stGeometry.ItemToolTip = strItemToolTip;
            stGeometry.ItemTextBlockTip = strItemTextBlockTip;
            // The delete wrapper carries delCmd, and through it the type descriptor attached in
            // the switch.
            stGeometry.DelGeometryCMD = deleteCommandWithName;
			stGeometry.iRequireNumber = iRequireNumber;


            // The entry goes into the collection held by the page's wizard rather than by the
            // page, so anything else reading SWExistGeometries from that wizard sees it.
            curPage.ComponentWizard.SWExistGeometries.AddOneGeometry(stGeometry);
            // The constant return value gives callers no way to tell a matched name from an
            // unmatched one.
            return 0;
        }

}
}

/*
 * Fills the wizard's grid tables with one row per required or existing geometry feature, and with
 * rows for design table columns that need adding or deleting. Each existing geometry name gets
 * Add, Edit and Delete commands bound to the current page; each design table column gets one Add
 * or Delete command. The fill methods pass the row cursor iTableRowIndex by reference to every row
 * generator, so each generator writes at the current position and the next one continues from
 * there. Each fill method ends by setting every row of the table to the same height, so it must
 * run after all rows are created.
 */
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Windows.Media;
using Microsoft.Office.Interop.Excel;
using SWGeometry = MelmeTia.Utility.e_WizardGeometryType;


namespace MelmeTia.RTComponentWizard
{
    public partial class ComponentWizardProxy
    {
		/// <summary>
		/// Replaces the object's Add, Edit and Delete commands with new ones for the single feature
		/// strFeatName, wired to the matching add and edit handlers on curPage. Always returns 0,
		/// including on the early exit.
		/// </summary>
		private static int GenerateCommandsForGeometry(WizardPageStepModelBase curPage, SWGeometyObj oneGeometry, string strFeatName)
		{
			// The geometry type is read from the delete command already on the object, so the
			// object is left as it is when that command has no execute action.
			if (oneGeometry.DelGeometryCMD.CommandExecute==null)
            {
				return 0;
            }
			
			// These stay null when rgType matches no case below, and are still wrapped and
			// assigned at the end in that case.
			CommonCommand addCmd = null;
			ComCommandWithPara editCmd = null;
			// Button captions come from localized resources, looked up again on every call.
			string strAddTxt=RTCSResource.LoadResource(@"RTCW_GridTable_AddItem");
			string strEditText = RTCSResource.LoadResource(@"RTCW_GridTable_EditItem");
			string strDelText = RTCSResource.LoadResource(@"RTCW_GridTable_DelItem");

			ComCommandWithPara delCmd = null;
			SWGeometryTypeName typeName = null;
			// The type comes from the existing delete command's m_swgeometryTypeName, not from the
			// object itself. Each case gives the replacement delete command that same eType, so
			// the next call for the same object finds the type in the same place.
			e_WizardGeometryType rgType = (oneGeometry.DelGeometryCMD.CommandExecute as ComCommandWithPara).m_swgeometryTypeName.eType;
			// Every case follows the same pattern: a parameterless Add bound to the page's
			// type-specific add method, an Edit that forwards its parameter to the type-specific
			// edit method with strFeatName as the command's parameter, and a Delete that calls the
			// shared DeleteGeometry. A new geometry type needs its own case here to get commands.
			switch (rgType)
			{
				case e_WizardGeometryType.e_ClipAxis:
					// The Add command needs no feature name because it creates a new item of this
					// type rather than acting on an existing one.
					addCmd = new CommonCommand(curPage.AddClipAxis);
                    editCmd = new ComCommandWithPara((object s) =>
                    {
						curPage.EditClipAxis(s);
					}, strFeatName);
					// The delete command carries its target as a type name object (kind plus
					// feature name) in m_swgeometryTypeName instead of a constructor parameter.
					// Every case repeats this.
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_ClipAxis;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_RotationAxis:
					addCmd = new CommonCommand(curPage.AddRotationAxis);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditRotationAxis(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_RotationAxis;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_VerticalAxis:
					addCmd = new CommonCommand(curPage.AddVerticalAxis);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditVerticalAxis(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_VerticalAxis;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_OletAxis:
					addCmd = new CommonCommand(curPage.AddOletAxis);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditOletAxis(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_OletAxis;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_AlignmentAxis:
					addCmd = new CommonCommand(curPage.AddAlignmentAxis);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditAlignmentAxis(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_AlignmentAxis;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_FilterSketch:
					addCmd = new CommonCommand(curPage.AddFilterSketch);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditFilterSketch(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_FilterSketch;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				
				
				case e_WizardGeometryType.e_PipeSketch:
					addCmd = new CommonCommand(curPage.AddPipeSketch);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditPipeSketch(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_PipeSketch;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_ElbowArcSketch:
					addCmd = new CommonCommand(curPage.AddElbowArcSketch);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditElbowArcSketch(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_ElbowArcSketch;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_PipeSketchInnerDiameter:
					addCmd = new CommonCommand(curPage.AddPipeSketchInnerDiameter);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditPipeSketchInnerDiameter(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_PipeSketchInnerDiameter;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_PipeSketchOuterDiameter:
					addCmd = new CommonCommand(curPage.AddPipeSketchOuterDiameter);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditPipeSketchOuterDiameter(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_PipeSketchOuterDiameter;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_FilterSketchInnerDiameter:
					addCmd = new CommonCommand(curPage.AddFilterSketchInnerDiameter);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditFilterSketchInnerDiameter(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_FilterSketchInnerDiameter;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_FilterSketchOuterDiameter:
					addCmd = new CommonCommand(curPage.AddFilterSketchOuterDiameter);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditFilterSketchOuterDiameter(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_FilterSketchOuterDiameter;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;	
				case e_WizardGeometryType.e_FilterSketchNominalDiameter:
					addCmd = new CommonCommand(curPage.AddFilterSketchNominalDiameter);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditFilterSketchNominalDiameter(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_FilterSketchNominalDiameter;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_ODofBranchPipeDim:
					addCmd = new CommonCommand(curPage.AddODofBranchPipeDim);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditODofBranchPipeDim(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_ODofBranchPipeDim;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_ElbowArcBendAngle:
					addCmd = new CommonCommand(curPage.AddElbowArcBendAngle);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditElbowArcBendAngle(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_ElbowArcBendAngle;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_ElbowArcBendRadius:
					addCmd = new CommonCommand(curPage.AddElbowArcBendRadius);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditElbowArcBendRadius(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_ElbowArcBendRadius;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_CoordinateSystem:
					addCmd = new CommonCommand(curPage.AddCoordinateSystem);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditCoordinateSystem(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_CoordinateSystem;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_ExtrusionFeature:
					addCmd = new CommonCommand(curPage.AddExtrusionFeature);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditExtrusionFeature(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_ExtrusionFeature;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_ThinSweepFeature:
					addCmd = new CommonCommand(curPage.AddThinSweepFeature);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditThinSweepFeature(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_ThinSweepFeature;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;


				case e_WizardGeometryType.e_DuctSketch:
					addCmd = new CommonCommand(curPage.AddDuctSketch);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditDuctSketch(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_DuctSketch;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_DuctSketchHeight:
					addCmd = new CommonCommand(curPage.AddDuctSketchHeight);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditDuctSketchHeight(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_DuctSketchHeight;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_DuctSketchWidth:
					addCmd = new CommonCommand(curPage.AddDuctSketchWidth);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditDuctSketchWidth(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_DuctSketchWidth;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				// The duct thickness entry uses the page's extrusion thickness add and edit
				// handlers, not duct-specific ones.
				case e_WizardGeometryType.e_DuctSketchThickness:
					addCmd = new CommonCommand(curPage.AddExtrusionThickness);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditExtrusionThickness(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_DuctSketchThickness;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_FilterSketchNominalWidth:
					addCmd = new CommonCommand(curPage.AddFilterSketchNominalWidth);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditFilterSketchNominalWidth(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_FilterSketchNominalWidth;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;
				case e_WizardGeometryType.e_FilterSketchNominalHeight:
					addCmd = new CommonCommand(curPage.AddFilterSketchNominalHeight);
					editCmd = new ComCommandWithPara((object s) =>
					{
						curPage.EditFilterSketchNominalHeight(s);
					}, strFeatName);
					typeName = new SWGeometryTypeName();
					typeName.eType = e_WizardGeometryType.e_FilterSketchNominalHeight;
					typeName.GeometryName = strFeatName;
					delCmd = new ComCommandWithPara((object s) =>
					{
						curPage.DeleteGeometry(s);
					});
					delCmd.m_swgeometryTypeName = typeName;
					break;

			}
			// Wraps each command with its caption. The three are assigned together, so after a
			// call all of them refer to the same strFeatName.
			CommandWithName addCommand = null, editCommand = null, delCommand = null;
			addCommand = new CommandWithName(strAddTxt, addCmd);
			editCommand = new CommandWithName(strEditText, editCmd);
			delCommand = new CommandWithName(strDelText, delCmd);
			oneGeometry.AddGeometryCMD = addCommand;
			oneGeometry.EditGeometryCMD = editCommand;
			oneGeometry.DelGeometryCMD = delCommand;
			return 0;
		}

		/// <summary>
		/// Builds one captioned command for a design table column. bAdd picks the add caption and
		/// AddDesignTableColumn; otherwise it picks the delete caption and DeleteDesignTableColumn.
		/// The closure ignores its parameter and acts on the captured strFeatName. Always returns
		/// 0.
		/// </summary>
		private static int GenerateCommandsForDesignTableColumns(WizardPageStepModelBase curPage, string strFeatName, bool bAdd, out CommandWithName columnCommand)
        {
			ComCommandWithPara addCmd = null;
			ComCommandWithPara delCmd = null;
			string strAddTxt = RTCSResource.LoadResource(@"RTCW_GridTable_AddItem");
			string strDelText = RTCSResource.LoadResource(@"RTCW_GridTable_DelItem");

			// Only one of addCmd or delCmd is created, so the command that is not chosen stays
			// null and is never wrapped.
			if (bAdd)
            {
				addCmd = new ComCommandWithPara((object s) =>
				{
					curPage.AddDesignTableColumn(strFeatName);
				});
            }
			else
            {
				delCmd = new ComCommandWithPara((object s) =>
				{
					curPage.DeleteDesignTableColumn(strFeatName);
				});
			}
			// Assigned before the branch because an out parameter must be set on every path.
			columnCommand = null;
			if (bAdd)
            {
				columnCommand = new CommandWithName(strAddTxt, addCmd);
			}
            else
            {
				columnCommand = new CommandWithName(strDelText, delCmd);
			}
			return 0;
		}

		/// <summary>
		/// Writes rows for every geometry object in arrGeometry into gridTable, starting at
		/// iTableRowIndex and advancing it by reference. Existing features are drawn in green;
		/// brushFont is used for missing ones unless enough exist. A bulb message row follows, then
		/// every row gets the same height. Always returns 0.
		/// </summary>
		private static int FillGeometryTable(WizardPageStepModelBase curPage, System.Windows.Media.Brush brushFont, c_GridTableHandle tableHandle, List<SWGeometyObj> arrGeometry, c_GridDataTable gridTable, ref int iTableRowIndex)
		{
			for (int i = 0; i < arrGeometry.Count; i++)
			{
				// An object with no existing features gets only its placeholder row, with
				// brushFont and without per-name commands.
				if (arrGeometry[i].ExistNumber > 0)
				{
					// Commands are regenerated for each name just before its row is built. The
					// object's command properties are overwritten on every pass, so this order
					// keeps each row generator receiving the commands for the name it is drawing.
					for (int j = 0; j < arrGeometry[i].ExistNumber; j++)
					{
						string strFeatName = arrGeometry[i].GetOneExistName(j);
						ComponentWizardProxy.GenerateCommandsForGeometry(curPage, arrGeometry[i], strFeatName);
						ComponentWizardProxy.GenerateExistGeometryRows(curPage.ComponentWizard, System.Windows.Media.Brushes.Green, tableHandle, arrGeometry[i], strFeatName, gridTable, ref iTableRowIndex);
					}
					// A negative iRequireNumber adds an extra placeholder row after the existing
					// rows. Zero or positive adds nothing more once at least one feature exists.
					if (arrGeometry[i].iRequireNumber < 0)
					{
						// The negated requirement is compared with the existing count. Example:
						// iRequireNumber -2 with 3 existing gives 2 <= 3, so the row is blue;
						// iRequireNumber -4 with 3 existing gives 4 > 3, so the row uses
						// brushFont.
						if (-arrGeometry[i].iRequireNumber <= arrGeometry[i].ExistNumber)
						{
							ComponentWizardProxy.GenerateUnExistGeometryRows(tableHandle, System.Windows.Media.Brushes.Blue, arrGeometry[i], gridTable, ref iTableRowIndex);
						}
						else
						{
							ComponentWizardProxy.GenerateUnExistGeometryRows(tableHandle, brushFont, arrGeometry[i], gridTable, ref iTableRowIndex);
						}
					}
				}
				else
				{
					// Covers ExistNumber of zero or below.
					ComponentWizardProxy.GenerateUnExistGeometryRows(tableHandle, brushFont, arrGeometry[i], gridTable, ref iTableRowIndex);
				}
			}
			// Added after all geometry rows so the message sits below them and the row count read
			// next includes it.
			ComponentWizardProxy.CreateTableBulbIconMessage(curPage.ComponentWizard, tableHandle, ref gridTable, ref iTableRowIndex);
			// Heights are set for every row in gridTable, including rows written before this call,
			// and all use the e_ColumnHeight40 enum value converted to int.
			List<int> gridRowHeight = new List<int>();
			int tableRowCount = gridTable.GetRowCount();
			for (int rowIndex = 0; rowIndex < tableRowCount; rowIndex++)
			{
				gridRowHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
			}
			gridTable.SetRowHeight(gridRowHeight);
			return 0;
		}

		/// <summary>
		/// Same traversal and ordering as FillGeometryTable. Colours are not passed here, so
		/// brushFont is never read. The missing-geometry count is passed to the row generator
		/// instead. Always returns 0.
		/// </summary>
		private static int FillGeometryTableNew(WizardPageStepModelBase curPage, System.Windows.Media.Brush brushFont, c_GridTableHandle tableHandle, List<SWGeometyObj> arrGeometry, c_GridDataTable gridTable, ref int iTableRowIndex)
        {
			for (int i = 0; i < arrGeometry.Count; i++)
			{
				if (arrGeometry[i].ExistNumber > 0)
				{
					for (int j = 0; j < arrGeometry[i].ExistNumber; j++)
					{
						string strFeatName = arrGeometry[i].GetOneExistName(j);
						ComponentWizardProxy.GenerateCommandsForGeometry(curPage, arrGeometry[i], strFeatName);
						// As in FillGeometryTable, this row is built right after the object's
						// commands were regenerated for strFeatName.
						ComponentWizardProxy.GenerateExistGeometryRowsNew(curPage.ComponentWizard,  tableHandle, arrGeometry[i], strFeatName, gridTable, ref iTableRowIndex);
					}
					// A negative iRequireNumber produces a placeholder row whose count argument is
					// the negated value.
					if (arrGeometry[i].iRequireNumber < 0)
					{
						// Example: iRequireNumber -2 gives missingGeometryNumber 2. Both branches
						// below make the same call with that value, whatever ExistNumber is.
						int missingGeometryNumber = -arrGeometry[i].iRequireNumber;
						if (missingGeometryNumber <= arrGeometry[i].ExistNumber)
						{
							ComponentWizardProxy.GenerateUnExistGeometryRowsNew(curPage.ComponentWizard, tableHandle, arrGeometry[i], gridTable, ref iTableRowIndex, missingGeometryNumber);
						}
						else
						{
							ComponentWizardProxy.GenerateUnExistGeometryRowsNew(curPage.ComponentWizard, tableHandle, arrGeometry[i], gridTable, ref iTableRowIndex, missingGeometryNumber);
						}
					}
				}
				else
				{
					// With no existing features the missing count passed is 0, not derived from
					// iRequireNumber.
					ComponentWizardProxy.GenerateUnExistGeometryRowsNew(curPage.ComponentWizard, tableHandle, arrGeometry[i], gridTable, ref iTableRowIndex, 0);
				}
			}
			ComponentWizardProxy.CreateTableBulbIconMessage(curPage.ComponentWizard, tableHandle, ref gridTable, ref iTableRowIndex);
			List<int> gridRowHeight = new List<int>();
			int tableRowCount = gridTable.GetRowCount();
			for (int rowIndex = 0; rowIndex < tableRowCount; rowIndex++)
			{
				gridRowHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
			}
			gridTable.SetRowHeight(gridRowHeight);
			return 0;
		}

		/// <summary>
		/// Appends one row per column name, first all of compColumnsToAdd and then all of
		/// compColumnsToDelete, advancing iTableRowIndex by reference. Add rows get an Add command
		/// and delete rows a Delete command. Then every row of the table is set to the same height.
		/// Always returns 0.
		/// </summary>
		private static int FillDesignTableParams(WizardPageStepModelBase curPage, c_GridTableHandle tableHandle, List<string> compColumnsToAdd, List<string> compColumnsToDelete, c_GridDataTable gridTable, string compType, ref int iTableRowIndex, Boolean optArgIsDtPresent = true)
        {
			
			for (int i = 0; i < compColumnsToAdd.Count; i++) 
            {
				string featName = compColumnsToAdd[i];
				CommandWithName iconCommand = null;
				Boolean addCommand = true;
				GenerateCommandsForDesignTableColumns(curPage, featName, addCommand, out iconCommand);
				System.Windows.Media.Brush dispColor = null;
                // Red when optArgIsDtPresent is true, the default, and grey when it is false. The
                // same flag is also passed to the row generator.
                if (optArgIsDtPresent)
                {
					dispColor = System.Windows.Media.Brushes.Red;
                }
                else
                {
					dispColor = System.Windows.Media.Brushes.Gray;
				}
				GenerateUnExistDTColumnRow(tableHandle, dispColor, featName, gridTable, ref iTableRowIndex, iconCommand, addCommand, optArgIsDtPresent);
			}
			// Delete rows are always green and always pass true for the presence flag, whatever
			// optArgIsDtPresent holds.
			for (int i = 0; i < compColumnsToDelete.Count; i++)
			{
				string featName = compColumnsToDelete[i];
				CommandWithName iconCommand = null;
				Boolean addCommand = false;
				GenerateCommandsForDesignTableColumns(curPage, featName, addCommand, out iconCommand);
				System.Windows.Media.Brush dispColor = System.Windows.Media.Brushes.Green;
				GenerateUnExistDTColumnRow(tableHandle, dispColor, featName, gridTable, ref iTableRowIndex, iconCommand, addCommand, true);
			}
			// Runs over gridTable.GetRowCount(), so rows from earlier fills of the same table are
			// also reset to the e_ColumnHeight40 value.
			List<int> gridRowHeight = new List<int>();
			int tableRowCount = gridTable.GetRowCount();
			for (int rowIndex = 0; rowIndex < tableRowCount; rowIndex++)
			{
				gridRowHeight.Add(Convert.ToInt32(e_GridItemHeight.e_ColumnHeight40));
			}
			gridTable.SetRowHeight(gridRowHeight);

			return 0;
		}
	}
}

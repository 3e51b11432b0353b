/*
 * Gives each component kind a fixed integer code, with -1 for a kind that has no code. The values
 * are set explicitly, out of order and with gaps, so reordering members keeps the codes but
 * editing a value changes them.
 */
using SQLiteManager.ComDB;

public enum e_DataBaseCompTypes
{
	// no database code: the type has no table
	e_DBNoDefine = -1,
	// db column "ComponentType"
	e_DBPipe = 1,
	e_DBElbow = 7,
	e_DBGasket = 22,
	e_DBTee = 5,
	e_DBReducer = 8,
	e_DBFlange = 3,
	e_DBCross = 12,
	e_DBReducingCross = 13,
	e_DBSupport = 15,
	e_DBOlet = 4,
	e_DBValves = 23,
	e_DBOtherFittings = 19,
	e_DBAdapter = 11,
	e_DBConnectors = 2,
	e_DBClips = 14,
	e_DBRibbonCable = 24,
	e_DBConduitAdapter = 21,
	e_DBHanger = 20,
	e_DBEquipment = 16,
	e_DBHybridComponents = 18,
	e_DBTube = 25,
	e_DBConduit = 26,
	e_DBSplice = 27,
	e_DBConduitElbow = 28,
	e_DBAssemblyFitting = 29,
	e_DBNipple = 33
}

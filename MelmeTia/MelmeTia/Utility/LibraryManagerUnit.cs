using System;
using System.Windows;

using MelmeTia.Resources;

namespace MelmeTia.Utility
{
	/// <summary>
	/// manager class of library manager unit system.
	/// </summary>
	public class LibraryManagerUnit
	{
        // registry key name for storing the user selected unit system in library manager
		private static string s_UnitRegistryKeyName = "Routing Library Manager Units";
        // single static instance that holds the unit system information
		private static LibraryManagerUnit s_LibMgrUnitobj;

        // holds the previous user selected unit system
        e_UnitType m_preLibraryMgrUnit;		
        // holds the current user selected unit system
        private e_UnitType m_libraryMgrUnit;		
        // holds the 4 options of the unit dropdown list 
        private e_UnitTypeMass m_libraryMgrUnitMass;
        // holds the 17 options of the unit dropdown list 
        private e_UnitTypeDensity m_libraryMgrUnitDensity;

		/// <summary>
		/// Constructor
		/// </summary>
		private LibraryManagerUnit()
		{   // By default m_preLibraryMgrUnit is in meter
			// The previous unit starts as meter whatever unit is stored, so until the first reset
			// GetPreviewUnit reports meter even when the current unit is inch.
			m_preLibraryMgrUnit = e_UnitType.e_Meter;	//original unit system	
            m_libraryMgrUnit = GetLibraryManagerUnitFromRegistry(); // current unit system
		}

        /// <summary>
        /// Access registry to read the user selected unit system and set the unit
        /// </summary>
        /// <returns></returns>
        public e_UnitType GetLibraryManagerUnitFromRegistry()
        {
            // Inch is the result when neither hive has the value or the value is not "0" to "3".
            e_UnitType eReturn = e_UnitType.e_Inch;
            string strKey = "0";
            // CurrentUser is checked first and wins whenever it has the value, so a unit saved by a
            // user who cannot write LocalMachine is read back. LocalMachine is read only when
            // CurrentUser lacks it.
            if (FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, true))
                strKey = FileApiUtility.GetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName);
            else if (FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, false))
                strKey = FileApiUtility.GetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName);
            // Stored codes are "0" inch, "1" millimeter, "2" centimeter and "3" meter.
            // ResetCurrentUnit(int) uses the same codes, and saving writes (int)e_UnitType, so a
            // save and reload round trip holds only while e_UnitType's numeric values follow this
            // order.
            switch (strKey)
            {
                case "0":
                    eReturn = e_UnitType.e_Inch;
                    break;
                case "1":
                    eReturn = e_UnitType.e_Millimeter;
                    break;
                case "2":
                    eReturn = e_UnitType.e_Centimeter;
                    break;
                case "3":
                    eReturn = e_UnitType.e_Meter;
                    break;
                default:
                    eReturn = e_UnitType.e_Inch;
                    break;
            }
            return eReturn;
        }

        /// <summary>
        /// LibraryManagerUnit instance
        /// </summary>
        /// <returns></returns>
        public static LibraryManagerUnit GetLibraryManagerUnit()
        {
            // Create a new instance if obj not created
            if (s_LibMgrUnitobj == null)
                s_LibMgrUnitobj = new LibraryManagerUnit();

            // Created lazily on first call, which is when the registry is first read. Later calls
            // share this object, so a unit change made by one caller is seen by all.
            return s_LibMgrUnitobj;
        }

        /// <summary>
        /// Save the unit system to registry
        /// </summary>
        /// <returns></returns>
        public int SaveCurrentUnitToReg()
        {
            // Writes the current unit to both LocalMachine and CurrentUser so either read order
            // finds the same value. Failures are swallowed and 0 is returned regardless; a throw
            // in the LocalMachine step skips the CurrentUser step, since both share this try
            // block.
            try
            {
                if (FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, true))
                {
                    FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName,
                        ((int)m_libraryMgrUnit).ToString());
                }
                else
                {
                    // The key is created before its value is set when it does not exist yet.
                    FileApiUtility.CreateRegKey(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName);
                    string strCurUnit = ((int)m_libraryMgrUnit).ToString();
                    FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, strCurUnit);
                }
                if (FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, true))
                {
                    FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName,
                        ((int)m_libraryMgrUnit).ToString());
                }
                else
                {
                    FileApiUtility.CreateRegKey(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName);
                    string strCurUnit = ((int)m_libraryMgrUnit).ToString();
                    FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, strCurUnit);
                }
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Read the unit system from registry
        /// </summary>
        /// <returns></returns>
        public int InitCurrentUnitFromReg()
        {
            // Reads CurrentUser before LocalMachine, matching GetLibraryManagerUnitFromRegistry.
            // Failures are swallowed and 0 is always returned.
            try
            {
                if (FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, true))
                {
                    string curUnit = FileApiUtility.GetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName);
                    // An empty value leaves both the current and previous units untouched.
                    if (!curUnit.Equals(""))
                    {
                        // A non-numeric value makes Convert.ToInt32 throw, and the catch leaves
                        // the units unchanged. A number outside 0 to 3 still copies the current
                        // unit into the previous one while keeping the current unit.
                        ResetCurrentUnit(Convert.ToInt32(curUnit));
                    }
                }
                else if (FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, false))
                {
                    string curUnit = FileApiUtility.GetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName);
                    if (!curUnit.Equals(""))
                    {
                        ResetCurrentUnit(Convert.ToInt32(curUnit));
                    }
                }
                else
                {
                    // With the value in neither hive, both hives get "0" (inch), matching the read
                    // default; the in-memory unit is not changed here.
                    FileApiUtility.CreateRegKey(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName);
                    string curUnit = "0";
                    FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, curUnit);

                    FileApiUtility.CreateRegKey(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName);
                    FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, s_UnitRegistryKeyName, curUnit);
                }
            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// Get unit text for display
        /// </summary>
        /// <returns></returns>
        public string GetCurrentUnitText()
        {
            // A unit with no case below returns an empty string.
            string strReturn = "";

            switch (m_libraryMgrUnit)
            {
                case e_UnitType.e_Inch:
                    strReturn = RTCSResource.CMM_Unit_Inch;
                    break;
                case e_UnitType.e_Millimeter:
                    strReturn = RTCSResource.CMM_Unit_MM;
                    break;
                case e_UnitType.e_Centimeter:
                    strReturn = RTCSResource.CMM_Unit_CM;
                    break;
                case e_UnitType.e_Meter:
                    strReturn = RTCSResource.CMM_Unit_M;
                    break;
            }

            return strReturn;
        }

        /// <summary>
        /// Get unit text for cable and wire library
        /// </summary>
        /// <returns></returns>
        public string GetCurrentUnitText1()
        {
            // Differs from GetCurrentUnitText only in the inch and meter labels, which use
            // CMM_Unit_In and CMM_Unit_Meter.
            string strReturn = "";

            switch (m_libraryMgrUnit)
            {
                case e_UnitType.e_Inch:
                    strReturn = RTCSResource.CMM_Unit_In;
                    break;
                case e_UnitType.e_Millimeter:
                    strReturn = RTCSResource.CMM_Unit_MM;
                    break;
                case e_UnitType.e_Centimeter:
                    strReturn = RTCSResource.CMM_Unit_CM;
                    break;
                case e_UnitType.e_Meter:
                    strReturn = RTCSResource.CMM_Unit_Meter;
                    break;
            }

            return strReturn;
        }

        /// <summary>
        /// Get unit text for density
        /// </summary>
        /// <param name="index">0 = Not found; 1 to 16 = units define in enum e_UnitTypeDensity</param>
        /// <returns></returns>
        public string GetCurrentUnitTextForDensity(int index)
        {
            string strReturn = "";

            // Indices run in four groups of four by mass unit (kg, mg, g, lb), each over inch³,
            // m³, mm³ and cm³ in that order; for example 10 is grams per cubic meter. 0, negatives
            // and anything above 16 return an empty string.
            switch (index)
            {
                case 0:   //Not_Found
                    strReturn = "";
                    break;
                case 1:
                    strReturn = RTCSResource.CVLW_Unit_KGINCH3;
                    break;
                case 2:
                    strReturn = RTCSResource.CVLW_Unit_KGM3;
                    break;
                case 3:
                    strReturn = RTCSResource.CVLW_Unit_KGMM3;
                    break;
                case 4:
                    strReturn = RTCSResource.CVLW_Unit_KGCM3;
                    break;
                case 5:
                    strReturn = RTCSResource.CVLW_Unit_MGINCH3;
                    break;
                case 6:
                    strReturn = RTCSResource.CVLW_Unit_MGM3;
                    break;
                case 7:
                    strReturn = RTCSResource.CVLW_Unit_MGMM3;
                    break;
                case 8:
                    strReturn = RTCSResource.CVLW_Unit_MGCM3;
                    break;
                case 9:
                    strReturn = RTCSResource.CVLW_Unit_GINCH3;
                    break;
                case 10:
                    strReturn = RTCSResource.CVLW_Unit_GM3;
                    break;
                case 11:
                    strReturn = RTCSResource.CVLW_Unit_GMM3;
                    break;
                case 12:
                    strReturn = RTCSResource.CVLW_Unit_GCM3;
                    break;
                case 13:
                    strReturn = RTCSResource.CVLW_Unit_LBINCH3;
                    break;
                case 14:
                    strReturn = RTCSResource.CVLW_Unit_LBM3;
                    break;
                case 15:
                    strReturn = RTCSResource.CVLW_Unit_LBMM3;
                    break;
                case 16:
                    strReturn = RTCSResource.CVLW_Unit_LBCM3;
                    break;
            }

            return strReturn;
        }

        /// <summary>
        /// Get unit text for mass per unit length
        /// </summary>
        /// <param name="index">0 = Not found; 1 to 16 = mass per unit length units</param>
        /// <returns></returns>
        public string GetCurrentUnitTextForMassPerUnitLength(int index)
        {
            string strReturn = "";

            // Same layout as the density list but per unit length: 1 to 4 kg, 5 to 8 mg, 9 to 12
            // g, 13 to 16 lb, each per inch, m, mm and cm; for example 6 is milligrams per meter.
            // Other indices return an empty string.
            switch (index)
            {
                case 0:   //Not_Found
                    strReturn = "";
                    break;
                case 1:
                    strReturn = RTCSResource.CLIB_Unit_KGPERINCH;
                    break;
                case 2:
                    strReturn = RTCSResource.CLIB_Unit_KGPERM;
                    break;
                case 3:
                    strReturn = RTCSResource.CLIB_Unit_KGPERMM;
                    break;
                case 4:
                    strReturn = RTCSResource.CLIB_Unit_KGPERCM;
                    break;
                case 5:
                    strReturn = RTCSResource.CLIB_Unit_MGPERINCH;
                    break;
                case 6:
                    strReturn = RTCSResource.CLIB_Unit_MGPERM;
                    break;
                case 7:
                    strReturn = RTCSResource.CLIB_Unit_MGPERMM;
                    break;
                case 8:
                    strReturn = RTCSResource.CLIB_Unit_MGPERCM;
                    break;
                case 9:
                    strReturn = RTCSResource.CLIB_Unit_GPERINCH;
                    break;
                case 10:
                    strReturn = RTCSResource.CLIB_Unit_GPERM;
                    break;
                case 11:
                    strReturn = RTCSResource.CLIB_Unit_GPERMM;
                    break;
                case 12:
                    strReturn = RTCSResource.CLIB_Unit_GPERCM;
                    break;
                case 13:
                    strReturn = RTCSResource.CLIB_Unit_LBPERINCH;
                    break;
                case 14:
                    strReturn = RTCSResource.CLIB_Unit_LBPERM;
                    break;
                case 15:
                    strReturn = RTCSResource.CLIB_Unit_LBPERMM;
                    break;
                case 16:
                    strReturn = RTCSResource.CLIB_Unit_LBPERCM;
                    break;
            }

            return strReturn;
        }

        /// <summary>
        /// Get the current unit
        /// </summary>
        /// <returns></returns>
		public e_UnitType GetCurrentUnit()
		{
			return m_libraryMgrUnit;		
		}

        /// <summary>
        /// Get the options list for current mass unit
        /// </summary>
        /// <returns></returns>
		public e_UnitTypeMass GetCurrentUnitForMass()
		{
			return m_libraryMgrUnitMass;
		}

        /// <summary>
        /// Get the options list for current density
        /// </summary>
        /// <returns></returns>
		public e_UnitTypeDensity GetCurrentUnitForDensity()
		{		
			return m_libraryMgrUnitDensity;
		}

        /// <summary>
        /// Get the previous selected unit
        /// </summary>
        /// <returns></returns>
		public e_UnitType GetPreviewUnit()
		{
			// Holds the unit in force before the most recent ResetCurrentUnit call, or whatever
			// ResetPreviewUnit last set.
			return m_preLibraryMgrUnit;		
		}

        /// <summary>
        /// Reset the current unit
        /// </summary>
        /// <param name="eCurUnit"></param>
        /// <returns></returns>
		public int ResetCurrentUnit(e_UnitType eCurUnit)
		{
			//the before current unit is the unit system before change.
			m_preLibraryMgrUnit = m_libraryMgrUnit;			

			//the current unit is the unit system after change.
            m_libraryMgrUnit = eCurUnit;								

			// Calling this twice with the same unit leaves the previous and current units equal.
			return 0;
		}

        /// <summary>
        /// Reset the current unit
        /// </summary>
        /// <param name="iCurUnit"></param>
        /// <returns></returns>
        public int ResetCurrentUnit(int iCurUnit)
        {
            //the before current unit is the unit system before change.
            m_preLibraryMgrUnit = m_libraryMgrUnit;

            //the current unit is the unit system after change.
            switch (iCurUnit)
            {
                case 0: m_libraryMgrUnit = e_UnitType.e_Inch; break;
                case 1: m_libraryMgrUnit = e_UnitType.e_Millimeter; break;
                case 2: m_libraryMgrUnit = e_UnitType.e_Centimeter; break;
                case 3: m_libraryMgrUnit = e_UnitType.e_Meter; break;
                // Unknown codes keep the current unit, but the previous unit has already been
                // overwritten with it above.
                default: break;
            }
            return 0;
        }

        /// <summary>
        /// Reset the previous unit
        /// </summary>
        /// <param name="eCurUnit"></param>
        /// <returns></returns>
        public int ResetPreviewUnit(e_UnitType eCurUnit)
        {
            //the before current unit is the unit system before change.
            m_preLibraryMgrUnit = eCurUnit;

            // Changes only the previous unit; the current unit is left as it is.
            return 0;
        }
	}
}

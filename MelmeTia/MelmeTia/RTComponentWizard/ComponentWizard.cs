/*
 * Holds the working state of a routing-component wizard built on the SolidWorks API.
 * SWExistGeometry collects geometry entries in one flat list, skipping any whose name and type are
 * already present. GenerateGeometryTree then folds that list into parents with their children: a
 * name containing "@" is attached under the entry named by the text after its last "@".
 * ComponentWizard owns one SWExistGeometry along with connection-point and route-point
 * collections, mate references, grid tables, images and wizard settings. The three notification
 * classes are small read-only carriers of the ids and names of a closed command, an added item or
 * a renamed item.
 */
using SolidWorks.Interop.sldworks;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// Keeps geometry entries unique by name and type. Lookups only scan the top-level list, so
    /// after GenerateGeometryTree has run they see parents only and reach children solely through
    /// ChildGeometry.
    /// </summary>
    public class SWExistGeometry
    {
        /// <summary>
        /// Holds every inserted entry until GenerateGeometryTree runs, and afterwards only the
        /// parent entries.
        /// </summary>
        List<SWGeometyObj> m_arrSWGeometry;
        public SWExistGeometry() 
        {
            m_arrSWGeometry = new List<SWGeometyObj>();
        }
        /// <summary>
        /// Call this once, after all inserts. The result is always 0. An entry whose suffix matches
        /// no parent is left out of the rebuilt list, so it is lost. Parents keep the order in
        /// which they were inserted.
        /// </summary>
        public int GenerateGeometryTree()
        {
            // A parent is any entry whose name has no "@".
            List<SWGeometyObj> arrFatherGeometry = new List<SWGeometyObj>();
            for (int i = 0; i < m_arrSWGeometry.Count; i++)
            {
                if (!m_arrSWGeometry[i].GeometryName.Contains("@"))
                {
                    arrFatherGeometry.Add(m_arrSWGeometry[i]);
                }
            }

            // Takes the parents out of the working list, so the pass below only sees names that
            // contain "@".
            for (int j = 0; j < arrFatherGeometry.Count; j++)
            {
                if (m_arrSWGeometry.Contains(arrFatherGeometry[j]))
                {
                    m_arrSWGeometry.Remove(arrFatherGeometry[j]);
                }
            }

            for (int i = 0; i < m_arrSWGeometry.Count; i++)
            {
                string geoName = m_arrSWGeometry[i].GeometryName;
                // LastIndexOf makes the parent the last segment, so "Point1@Sub@Pipe" is attached
                // under "Pipe". The match is exact and case-sensitive, and the first matching
                // parent wins.
                int iIndex = geoName.LastIndexOf("@");
                string strSubName = geoName.Substring(iIndex + 1);
                for (int j = 0; j < arrFatherGeometry.Count; j++)
                {
                    if (arrFatherGeometry[j].GeometryName.Equals(strSubName))
                    {
                        arrFatherGeometry[j].AddChildGeometry(m_arrSWGeometry[i]);
                        break;
                    }
                }
            }

            // The old list object is cleared before the field is pointed at the parent list, so a
            // reference taken earlier from AllSWExistGeometry ends up empty rather than stale.
            m_arrSWGeometry.Clear();
            m_arrSWGeometry = arrFatherGeometry;
            return 0;
        }
        public void ClearSWGeometry()
        {
            m_arrSWGeometry.Clear();
        }
        /// <summary>
        /// Linear search using exact, case-sensitive equality on both name and type. Entries nested
        /// under a parent are never checked.
        /// </summary>
        public bool IsGeometryExist(string strName, string strType)
        {
            bool isExist = false;
            for (int i = 0; i < m_arrSWGeometry.Count; i++)
            {
                if ((m_arrSWGeometry[i].GeometryName).Equals(strName) &&
                    (m_arrSWGeometry[i].GeometryType).Equals(strType))
                {
                    isExist = true;
                    break;
                }
            }
            return isExist;
        }
        /// <summary>
        /// A duplicate name and type pair is silently skipped. The return value is 0 whether or not
        /// an entry was added.
        /// </summary>
        public int InsertOneGeometry(string strName, string strShortName, string strType, string strTypeName, int iNum, CommandWithName AddGeometryCMD, CommandWithName EditGeometryCMD)
        {
            if (IsGeometryExist(strName, strType))
            {
                return 0;
            }
            SWGeometyObj oneGeometry = new SWGeometyObj(strName, strType, strTypeName, strShortName, iNum, AddGeometryCMD, EditGeometryCMD);
            m_arrSWGeometry.Add(oneGeometry);
            return 0;
        }
        /// <summary>
        /// A null entry and a duplicate are both ignored, and 0 is returned in every case.
        /// </summary>
        public int AddOneGeometry(SWGeometyObj oneGeometry)
        {
            if (oneGeometry == null)
            {
                return 0;
            }
            if (IsGeometryExist(oneGeometry.GeometryName, oneGeometry.GeometryType))
            {
                return 0;
            }
            m_arrSWGeometry.Add(oneGeometry);
            return 0;
        }
        /// <summary>
        /// Matches the alternate name from SWApiUtility against strEnglishName, ignoring case, and
        /// returns the first hit. strLocalName receives the stored GeometryName. An empty
        /// strEnglishName returns null with strLocalName empty. strEnglishName must not be null,
        /// because Equals is called on it.
        /// </summary>
        public SWGeometyObj GetSpecificSWGeometry(string strEnglishName, out string strLocalName)
        {
            SWGeometyObj sWGeometryObj = null;
            strLocalName = "";
            // Returning here skips the scan entirely for an empty name.
            if (strEnglishName.Equals(""))
            {
                return sWGeometryObj;
            }
            for (int i = 0; i < m_arrSWGeometry.Count; i++)
            {
                string strName = SWApiUtility.GetAlternateNameFromComponent(m_arrSWGeometry[i].GeometryName);
                if (strName.ToLower().Equals(strEnglishName.ToLower()))
                {
                    sWGeometryObj = m_arrSWGeometry[i];
                    strLocalName = m_arrSWGeometry[i].GeometryName;
                    break;
                }
            }
            return sWGeometryObj;
        }
        /// <summary>
        /// Finds the geometry whose name is the base of a numbered feature name. For example,
        /// geometry "Plane" matches feature "plane3", because the leftover "3" parses as an
        /// integer. "Plane3a" does not match. The first match in list order is returned, or null if
        /// there is none.
        /// </summary>
        public SWGeometyObj GetSpecificNomenclatureGeometry(string strCurFeatName)
        {
            SWGeometyObj sWGeometryObj = null;
            for (int i = 0; i < m_arrSWGeometry.Count; i++)
            {
                SWGeometyObj geoObj = m_arrSWGeometry[i];

                // Only entries with iRequireNumber of zero or less are candidates for numbered
                // matching.
                if (geoObj.iRequireNumber <= 0)
                {
                    string strLowerGeoName = geoObj.GeometryName.ToLower();
                    string strLowerPlanFeatureName = strCurFeatName.ToLower();

                    // An exact match is excluded, so the name must carry an extra suffix after the
                    // geometry name.
                    if (!strLowerGeoName.Equals(strLowerPlanFeatureName) &&
                        strLowerPlanFeatureName.StartsWith(strLowerGeoName))
                    {
                        // Replace removes every occurrence of the geometry name, not just the
                        // prefix. So "planeplane2" leaves "2" and still matches "plane".
                        string strLastNomenclature = strLowerPlanFeatureName.Replace(strLowerGeoName, "");
                        bool bValidNomenclature = false;

                        // Parsing is used only as a test. Convert.ToInt32 accepts a leading sign
                        // and surrounding whitespace. Non-numeric text or a number that overflows
                        // Int32 throws, and the catch turns that into "not a match".
                        try
                        {
                            Convert.ToInt32(strLastNomenclature);
                            bValidNomenclature = true;
                        }
                        catch
                        {
                        }

                        if (bValidNomenclature)
                        {
                            sWGeometryObj = geoObj;
                            break;
                        }
                    }
                }
            }
            return sWGeometryObj;
        }
        /// <summary>
        /// Returns the ChildGeometry of the first top-level entry matching both name and type. It
        /// returns null when there is no such entry, so callers must handle null.
        /// </summary>
        public List<SWGeometyObj> GetChildSWGeometry(string strName, string strType)
        {
            List<SWGeometyObj> arrChildGeometry = null;
            for (int i = 0; i < m_arrSWGeometry.Count; i++)
            {
                if ((m_arrSWGeometry[i].GeometryName).Equals(strName) &&
                    (m_arrSWGeometry[i].GeometryType).Equals(strType))
                {
                    return m_arrSWGeometry[i].ChildGeometry;
                }
            }
            return arrChildGeometry;
        }
        /// <summary>
        /// Splits every parent and each of its children by ExistNumber: above 0 goes to
        /// arrExistGeometry, while 0 or negative goes to arrUnExistGeometry. Each parent is listed
        /// before its own children. The result is always 0.
        /// </summary>
        public int GetGeometryByExistInComponent(out List<SWGeometyObj> arrExistGeometry, out List<SWGeometyObj> arrUnExistGeometry)
        {
            arrExistGeometry = new List<SWGeometyObj>();
            arrUnExistGeometry = new List<SWGeometyObj>();
            for (int i = 0; i < m_arrSWGeometry.Count; i++)
            {
                if (m_arrSWGeometry[i].ExistNumber > 0)
                {
                    arrExistGeometry.Add(m_arrSWGeometry[i]);
                }
                else
                {
                    arrUnExistGeometry.Add(m_arrSWGeometry[i]);
                }

                // Children are read one level deep only. A parent whose ChildGeometry is null
                // contributes only itself.
                List<SWGeometyObj> childGeo = m_arrSWGeometry[i].ChildGeometry;
                if (childGeo != null)
                {
                    for (int j = 0; j < childGeo.Count; j++)
                    {
                        if (childGeo[j].ExistNumber > 0)
                        {
                            arrExistGeometry.Add(childGeo[j]);
                        }
                        else
                        {
                            arrUnExistGeometry.Add(childGeo[j]);
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Exposes the live internal list rather than a copy, so changes made through it affect
        /// later lookups.
        /// </summary>
        public List<SWGeometyObj> AllSWExistGeometry
        {
            get { return m_arrSWGeometry; }
        }
        /// <summary>
        /// Builds a new flat list with each parent followed by its children, one level deep. The
        /// result is always 0.
        /// </summary>
        public int GetAllGeometries(out List<SWGeometyObj> arrAllGeometry)
        {
            arrAllGeometry = new List<SWGeometyObj>();
            for (int i = 0; i < m_arrSWGeometry.Count; i++)
            {
                arrAllGeometry.Add(m_arrSWGeometry[i]);
                List<SWGeometyObj> childGeo = m_arrSWGeometry[i].ChildGeometry;
                if (childGeo != null)
                {
                    for (int j = 0; j < childGeo.Count; j++)
                    {
                        arrAllGeometry.Add(childGeo[j]);
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Sets ExistNumber on the first top-level entry that matches name and type. Children are
        /// not searched. A missing entry changes nothing and still returns 0.
        /// </summary>
        public int ChangeGeometryNumber(string strName, string strType, int iNum)
        {
            for (int i = 0; i < m_arrSWGeometry.Count; i++)
            {
                SWGeometyObj tmpObj = m_arrSWGeometry[i];
                if ((tmpObj.GeometryName).Equals(strName) &&
                    (tmpObj.GeometryType).Equals(strType))
                {
                    tmpObj.ExistNumber = iNum;
                    break;
                }
            }
            return 0;
        }
    }
    /// <summary>
    /// Read-only pair of a command id and a reason code, both fixed when the object is constructed.
    /// </summary>
    public class c_CommandCloseNotify
    {
        private int m_Command;
        private int m_reason;

        public c_CommandCloseNotify(int Command,int reason)
        {
            m_Command = Command;
            m_reason = reason;
        }

        public int Command
        {
            get { return m_Command; }
        }

        public int Reason
        {
            get { return m_reason; }
        }

    }

    /// <summary>
    /// Read-only entity-type id and item name, fixed when the object is constructed.
    /// </summary>
    public class c_AddItemNotify
    {
        private int m_EntityType;
        private string m_itemName;

        public c_AddItemNotify(int EntityType, string itemName)
        {
            m_EntityType = EntityType;
            m_itemName = itemName;
        }

        public int EntityType
        {
            get { return m_EntityType; }
        }

        public string ItemName
        {
            get { return m_itemName; }
        }
    }

    /// <summary>
    /// Read-only entity-type id with the item's old and new names, fixed when the object is
    /// constructed.
    /// </summary>
    public class c_RenameItemNotify
    {
        private int m_iEntityType;
        private string m_stroldName;
        private string m_strNewName;


        public c_RenameItemNotify(int EntityType, string oldName, string NewName)
        {
            m_iEntityType = EntityType;
            m_stroldName = oldName;
            m_strNewName = NewName;
        }

        public int EntityType
        {
            get { return m_iEntityType; }
        }

        public string OldName
        {
            get { return m_stroldName; }
        }

        public string NewName
        {
            get { return m_strNewName; }
        }
    }

    /// <summary>
    /// Holds the wizard's selections, images and collected model data. Of all the setters, only the
    /// ComponentType setter raises PropertyChanged. Every other property changes silently, so a
    /// binding on those properties will not refresh on its own.
    /// </summary>
    public class ComponentWizard : INotifyPropertyChanged
    {
        private string m_RouteType;
        private string m_ComponentType;
        private string m_SubComponentType;
        private string m_CrossSectionType;
        private string m_UserDefinedRouteType;
        private bool m_isCompTypeChecked = false;
        private bool m_isSaveToDataBaseChecked = false;
        private bool m_bInvalidCpimage = false;
        private bool m_bIsPartSavedSuccessful = false;
        private bool m_bExistRP = false;
        private string m_DisplayRouteType;
        private string m_DisplayCompType;
        private string m_DisplaySubCompType;
        /// <summary>
        /// Integer counterparts to the route, component and subcomponent types, each read and
        /// written as-is through its matching property.
        /// </summary>
        private int m_PrePartRouteType;
        private int m_PrePartCompType;
        private int m_PrePartSubCompTye;
        private string m_ComponentName;
        private string m_LibFolderLocation;
        private string m_Description;
        private string m_ComponentConfig;
        private string m_LibraryFile;
        private string m_strIsoSkey;
        private int m_CPointConfiguration = 0;
        private string m_ToBeEditFeatureName;
        private string m_txtRemainSkeyValue;
        private Image m_CheckBoxImage;
        private Image m_InValidCPointImage;
        private Image m_OptionMsgImage;
        private Image m_EditEnableImage, m_DeleteEnableImage, m_EditDisableImage, m_DeleteDisableImage;
        /// <summary>
        /// Grid tables stay unique by GridDataTableKey; see InsertOneGridDataTable.
        /// </summary>
        private List<c_GridDataTable> m_arrGridDataTable = new List<c_GridDataTable>();
        private SWExistCPoint m_SWExistCPoint = new SWExistCPoint();
        private SWExistRPoint m_SWExistRPoint = new SWExistRPoint();
        private SWExistGeometry m_SWExistGeometry = new SWExistGeometry();
        private List<SWMateReference> m_arrSWExistMateRef = new List<SWMateReference>();
        private e_CurrentDocumentType m_eCurrentDocumentType;
        /// <summary>
        /// Replaced wholesale by the arrLockedPropertyName setter, not merged.
        /// </summary>
        private List<string> m_arrLockedPropertyName = new List<string>();

        /// <summary>
        /// Static, so one instance is shared by every ComponentWizard and survives across wizard
        /// instances.
        /// </summary>
        public static c_changeSwFeature s_changeSwFeature = new c_changeSwFeature();

        public ComponentWizard()
        {

        }

        /// <summary>
        /// Linear, case-sensitive comparison of keys.
        /// </summary>
        public bool IsGridDataTableExist(string strTableKey)
        {
            bool bExist = false;
            for (int i = 0; i < m_arrGridDataTable.Count; i++)
            {
                if ((m_arrGridDataTable[i].GridDataTableKey).Equals(strTableKey))
                {
                    bExist = true;
                    break;
                }
            }
            return bExist;
        }
        /// <summary>
        /// A table whose key already exists is ignored, and 0 is returned either way. oneGridTable
        /// must not be null, because its key is read first.
        /// </summary>
        public int InsertOneGridDataTable(c_GridDataTable oneGridTable)
        {
            if (IsGridDataTableExist(oneGridTable.GridDataTableKey))
            {
                return 0;
            }
            m_arrGridDataTable.Add(oneGridTable);
            return 0;
        }
        /// <summary>
        /// Returns the live list, so callers can change the wizard's tables through it.
        /// </summary>
        public List<c_GridDataTable> GetAllGridDataTable()
        {
            return m_arrGridDataTable;
        }
        public int ClearGridDataTable()
        {
            m_arrGridDataTable.Clear();
            return 0;
        }
        public e_CurrentDocumentType CurrentDocumentType
        {
            get { return m_eCurrentDocumentType; }
            set
            {
                m_eCurrentDocumentType = value;
            }
        }
        public Image CheckBoxImage
        {
            get { return m_CheckBoxImage; }
            set { m_CheckBoxImage = value; }
        }
        public Image EditEnableImage
        {
            get { return m_EditEnableImage; }
            set { m_EditEnableImage = value; }
        }
        public Image DeleteEnableImage
        {
            get { return m_DeleteEnableImage; }
            set { m_DeleteEnableImage = value; }
        }
        public Image EditDisableImage
        {
            get { return m_EditDisableImage; }
            set { m_EditDisableImage = value; }
        }
        public Image DeleteDisableImage
        {
            get { return m_DeleteDisableImage; }
            set { m_DeleteDisableImage = value; }
        }
        public Image OptionMsgImage
        {
            get { return m_OptionMsgImage; }
            set { m_OptionMsgImage = value; }
        }
        public bool IsSaveToDataBaseChecked
        {
            get { return m_isSaveToDataBaseChecked; }
            set { m_isSaveToDataBaseChecked = value; }
        }
        public Image InValidCPointImage
        {
            get { return m_InValidCPointImage; }
            set { m_InValidCPointImage = value; }
        }
        public string ToBeEditFeatureName
        {
            get { return m_ToBeEditFeatureName; }
            set { m_ToBeEditFeatureName = value; }
        }
        public bool IsInvalidCpPresent
        {
            get { return m_bInvalidCpimage; }
            set { m_bInvalidCpimage = value; }
        }
        public bool IsPartSavedSuccessful
        {
            get { return m_bIsPartSavedSuccessful; }
            set { m_bIsPartSavedSuccessful = value; }
        }
        public List<SWMateReference> SWExistMateReference
        {
            get { return m_arrSWExistMateRef; }
        }
        public SWExistGeometry SWExistGeometries
        {
            get { return m_SWExistGeometry; }
        }
        public SWExistCPoint SwExistCPoints
        {
            get { return m_SWExistCPoint; }
        }
        public SWExistRPoint SwExistRPoints
        {
            get { return m_SWExistRPoint; }
        }
        public int CPointConfiguration
        {
            get { return m_CPointConfiguration; }
            set { m_CPointConfiguration = value; }
        }
        public string DisplayRouteType
        {
            get { return m_DisplayRouteType; }
            set { m_DisplayRouteType = value; }
        }
        public string DisplayCompType
        {
            get { return m_DisplayCompType; }
            set { m_DisplayCompType = value; }
        }
        public string DisplaySubCompType
        {
            get { return m_DisplaySubCompType; }
            set { m_DisplaySubCompType = value; }
        }
        /// <summary>
        /// The equality check only avoids a redundant assignment. No change notification is raised
        /// here.
        /// </summary>
        public string RouteType
        {
            get { return m_RouteType; }
            set
            {
                if (value != m_RouteType)
                {
                    m_RouteType = value;
                }
            }
        }
        public string CrossSectionType
        {
            get => m_CrossSectionType;
            set
            {
                if (value != m_CrossSectionType)
                {
                    m_CrossSectionType = value;
                }
            }
        }
        public string UserDefinedRouteType
        {
            get { return m_UserDefinedRouteType; }
            set
            {
                if (value != m_UserDefinedRouteType)
                {
                    m_UserDefinedRouteType = value;
                }
            }
        }
        /// <summary>
        /// The only property that calls OnPropertyChanged, and it does so only when the value
        /// actually differs.
        /// </summary>
        public string ComponentType
        {
            get { return m_ComponentType; }
            set
            {
                if (value != m_ComponentType)
                {
                    m_ComponentType = value;
                    OnPropertyChanged("ComponentType");
                }
            }
        }
        public bool IsCompTypeChecked
        {
            get { return m_isCompTypeChecked; }
            set
            {
                if (value != m_isCompTypeChecked)
                {
                    m_isCompTypeChecked = value;
                }
            }
        }
        public string SubComponentType
        {
            get { return m_SubComponentType; }
            set
            {
                if (value != m_SubComponentType)
                {
                    m_SubComponentType = value;
                }
            }
        }
        public int PrePartRouteType
        {
            get { return m_PrePartRouteType; }
            set { m_PrePartRouteType = value; }
        }
        public int PrePartCompType
        {
            get { return m_PrePartCompType; }
            set { m_PrePartCompType = value; }
        }
        public int PrePartSubCompTye
        {
            get { return m_PrePartSubCompTye; }
            set { m_PrePartSubCompTye = value; }
        }
        public string ComponentName
        {
            get { return m_ComponentName; }
            set
            {
                m_ComponentName = value;
            }
        }
        public string LibFolderLocation
        {
            get { return m_LibFolderLocation; }
            set { m_LibFolderLocation = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set
            {
                m_Description = value;
            }
        }
        public string ComponentConfig
        {
            get { return m_ComponentConfig; }
            set
            {
                m_ComponentConfig = value;
            }
        }
        public string LibraryFile
        {
            get { return m_LibraryFile; }
            set
            {
                m_LibraryFile = value;
            }
        }
        public string IsoKeyValue
        {
            get { return m_strIsoSkey; }
            set
            {
                m_strIsoSkey = value;
            }
        }
        public string txtRemainSkeyValue
        {
            get { return m_txtRemainSkeyValue; }
            set
            {
                m_txtRemainSkeyValue = value;
            }
        }
        /// <summary>
        /// The setter swaps in the caller's list object, so later changes the caller makes to that
        /// list show up here.
        /// </summary>
        public List<string> arrLockedPropertyName
        {
            get { return m_arrLockedPropertyName; }
            set { m_arrLockedPropertyName = value; }
        }
        public bool IsRPExists
        {
            get { return m_bExistRP; }
            set { m_bExistRP = value; }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it raises PropertyChanged with the
        /// given property name and this object as sender.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

// Plain stand-in for the CAD host's API (namespace SolidWorks.Interop.sldworks), written from the program's calls; it does no real work.
namespace SolidWorks.Interop.sldworks
{
    // Application-level events; the signatures are those of the handlers in SldWorksEventHandling.
    public delegate int DSldWorksEvents_CommandCloseNotifyEventHandler(int Command, int reason);
    public delegate int DSldWorksEvents_DestroyNotifyEventHandler();
    public delegate int DSldWorksEvents_ActiveDocChangeNotifyEventHandler();
    public delegate int DSldWorksEvents_DocumentLoadNotify2EventHandler(string docTitle, string docPath);
    public delegate int DSldWorksEvents_FileOpenPostNotifyEventHandler(string FileName);
    public delegate int DSldWorksEvents_FileNewNotify2EventHandler(object newDoc, int docType, string templateName);
    public delegate int DSldWorksEvents_ActiveModelDocChangeNotifyEventHandler();

    // Part document events; the signatures are those of PartEventHandler's handlers.
    public delegate int DPartDocEvents_AddItemNotifyEventHandler(int EntityType, string itemName);
    public delegate int DPartDocEvents_DeleteItemNotifyEventHandler(int EntityType, string itemName);
    public delegate int DPartDocEvents_RenameItemNotifyEventHandler(int EntityType, string oldName, string NewName);
    public delegate int DPartDocEvents_FeatureManagerTreeRebuildNotifyEventHandler();
    public delegate int DPartDocEvents_DestroyNotifyEventHandler();
    public delegate int DPartDocEvents_NewSelectionNotifyEventHandler();
    public delegate int DPartDocEvents_CloseDesignTableNotifyEventHandler(object designTable);
    public delegate int DPartDocEvents_UndoPostNotifyEventHandler();
    public delegate int DPartDocEvents_RedoPostNotifyEventHandler();

    // Assembly document events; the signatures are those of AssemblyEventHandler's handlers.
    public delegate int DAssemblyDocEvents_AddItemNotifyEventHandler(int EntityType, string itemName);
    public delegate int DAssemblyDocEvents_DeleteItemNotifyEventHandler(int EntityType, string itemName);
    public delegate int DAssemblyDocEvents_RenameItemNotifyEventHandler(int EntityType, string oldName, string NewName);
    public delegate int DAssemblyDocEvents_FeatureManagerTreeRebuildNotifyEventHandler();
    public delegate int DAssemblyDocEvents_DestroyNotifyEventHandler();
    public delegate int DAssemblyDocEvents_NewSelectionNotifyEventHandler();
    public delegate int DAssemblyDocEvents_CloseDesignTableNotifyEventHandler(object designTable);
    public delegate int DAssemblyDocEvents_UndoPostNotifyEventHandler();
    public delegate int DAssemblyDocEvents_RedoPostNotifyEventHandler();

    public interface ISldWorks
    {
        ModelDoc2 IActiveDoc2 { get; }
    }

    /// <summary>The application object; created with new, every member returns its default.</summary>
    public class SldWorks : ISldWorks
    {
        /// <summary>
        /// Declared but never raised in this stub, whereas the host application fires these events
        /// as documents open, close and change.
        /// </summary>
        public event DSldWorksEvents_CommandCloseNotifyEventHandler CommandCloseNotify;
        public event DSldWorksEvents_DestroyNotifyEventHandler DestroyNotify;
        public event DSldWorksEvents_ActiveDocChangeNotifyEventHandler ActiveDocChangeNotify;
        public event DSldWorksEvents_DocumentLoadNotify2EventHandler DocumentLoadNotify2;
        public event DSldWorksEvents_FileOpenPostNotifyEventHandler FileOpenPostNotify;
        public event DSldWorksEvents_FileNewNotify2EventHandler FileNewNotify2;
        public event DSldWorksEvents_ActiveModelDocChangeNotifyEventHandler ActiveModelDocChangeNotify;

        /// <summary>
        /// Always null in this stub, so any code starting from the active document finds none; the
        /// host returns the active document while one is open.
        /// </summary>
        public ModelDoc2 IActiveDoc2 { get { return null; } }
        public int ApplicationType { get { return 0; } }
        public bool CommandInProgress { get; set; }
        public int FrameHeight { get; set; }
        public int FrameLeft { get; set; }
        public int FrameState { get; set; }
        public int FrameTop { get; set; }
        public int FrameWidth { get; set; }

        /// <summary>
        /// Returns null and leaves Errors unchanged here; the host returns the document it
        /// activated.
        /// </summary>
        public object ActivateDoc2(string Name, bool Silent, ref int Errors) { return null; }
        public void CloseAllDocuments(bool IncludeUnsaved) { }
        public void CloseDoc(string Name) { }
        public object Command(int CommandID, object Args) { return null; }
        /// <summary>
        /// Null in this stub; the host returns its main frame object.
        /// </summary>
        public object Frame() { return null; }
        public int Get3DExperienceState() { return 0; }
        public object GetAddInObject(string clsid) { return null; }
        public void GetBatchUploadedFilesInfo(out object arg1, out object arg2, out object arg3) { arg1 = null; arg2 = null; arg3 = null; }
        /// <summary>
        /// Both outputs are null here; the host fills in its revision and build strings.
        /// </summary>
        public void GetBuildNumbers(out string RevisionNumber, out string BuildNumber) { RevisionNumber = null; BuildNumber = null; }
        /// <summary>
        /// Null in this stub; the host returns the name of its current interface language.
        /// </summary>
        public string GetCurrentLanguage() { return null; }
        public string GetFilePLMID(string FilePath) { return null; }
        /// <summary>
        /// Always null here; the host returns the first open document when there is one.
        /// </summary>
        public object GetFirstDocument() { return null; }
        public IRoutingSettings GetRoutingSettings() { return null; }
        public void GetRunningCommandInfo(out int CommandID, out string PMPageTitle, out bool IsUIVisible) { CommandID = 0; PMPageTitle = null; IsUIVisible = false; }
        public string GetUserPreferenceStringValue(int UserPreferenceValue) { return null; }
        /// <summary>
        /// Always false whatever preference is asked for, and the setter below discards its value,
        /// so nothing set here can be read back; the host stores and returns each toggle.
        /// </summary>
        public bool GetUserPreferenceToggle(int UserPreferenceValue) { return false; }
        public void GetUserProgressBar(out UserProgressBar ProgressBar) { ProgressBar = null; }
        /// <summary>
        /// Returns null here; the host creates a new part document and returns it.
        /// </summary>
        public object NewPart() { return null; }
        /// <summary>
        /// Opens nothing: returns null and leaves Errors and Warnings unchanged, whereas the host
        /// opens the file, returns its document and reports problems through these two arguments.
        /// </summary>
        public ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings) { return null; }
        public void RunBatchSaveProcess() { }
        /// <summary>
        /// Always false here; the host runs the command and returns whether it did.
        /// </summary>
        public bool RunCommand(int CommandID, string NewTitle) { return false; }
        public void SetUserPreferenceToggle(int UserPreferenceValue, bool OnFlag) { }
        public int ShowBatchSaveTo3DExperienceDlg(string FolderPath, int Option) { return 0; }
        public void ShowHelp(string HelpFile, int HelpTopic) { }
    }

    public interface IModelDoc2
    {
        ConfigurationManager ConfigurationManager { get; }
        ModelDocExtension Extension { get; }
        FeatureManager FeatureManager { get; }
        ModelView IActiveView { get; }
        SketchManager SketchManager { get; }

        void AddConfiguration3(string Name, string Comment, string AlternateName, int Options);
        void ClearSelection2(bool All);
        void DeleteConfiguration2(string ConfigurationName);
        void EditDelete();
        void EditSketch();
        object FirstFeature();
        object GetConfigurationNames();
        object GetDesignTable();
        object GetNext();
        string GetPathName();
        string GetTitle();
        void Save3(int Options, ref int Errors, ref int Warnings);
    }

    /// <summary>A document; GetType gives its document type as a number (swDocumentTypes_e).</summary>
    public interface ModelDoc2 : IModelDoc2
    {
        new int GetType();
    }

    public interface IPartDoc
    {
        event DPartDocEvents_AddItemNotifyEventHandler AddItemNotify;
        event DPartDocEvents_DeleteItemNotifyEventHandler DeleteItemNotify;
        event DPartDocEvents_RenameItemNotifyEventHandler RenameItemNotify;
        event DPartDocEvents_FeatureManagerTreeRebuildNotifyEventHandler FeatureManagerTreeRebuildNotify;
        event DPartDocEvents_DestroyNotifyEventHandler DestroyNotify;
        event DPartDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
        event DPartDocEvents_CloseDesignTableNotifyEventHandler CloseDesignTableNotify;
        event DPartDocEvents_UndoPostNotifyEventHandler UndoPostNotify;
        event DPartDocEvents_RedoPostNotifyEventHandler RedoPostNotify;

        object FeatureByName(string Name);
    }

    public interface PartDoc : IPartDoc
    {
    }

    public interface IAssemblyDoc
    {
        event DAssemblyDocEvents_AddItemNotifyEventHandler AddItemNotify;
        event DAssemblyDocEvents_DeleteItemNotifyEventHandler DeleteItemNotify;
        event DAssemblyDocEvents_RenameItemNotifyEventHandler RenameItemNotify;
        event DAssemblyDocEvents_FeatureManagerTreeRebuildNotifyEventHandler FeatureManagerTreeRebuildNotify;
        event DAssemblyDocEvents_DestroyNotifyEventHandler DestroyNotify;
        event DAssemblyDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
        event DAssemblyDocEvents_CloseDesignTableNotifyEventHandler CloseDesignTableNotify;
        event DAssemblyDocEvents_UndoPostNotifyEventHandler UndoPostNotify;
        event DAssemblyDocEvents_RedoPostNotifyEventHandler RedoPostNotify;

        object FeatureByName(string Name);
    }

    public interface AssemblyDoc : IAssemblyDoc
    {
    }

    public interface ModelDocExtension
    {
        object GetActivePropertyManagerPage();
        Feature GetLastFeatureAdded();
        object GetRoutingComponentManager();
        bool HasDesignTable();
        CustomPropertyManager get_CustomPropertyManager(string ConfigName);
        string GetPLMID();
        void RunCommand(int CommandID, string NewTitle);
        bool SaveAs(string Name, int Version, int Options, object ExportData, ref int Errors, ref int Warnings);
        bool SaveTo3DExperience(object Options, ref int Errors, ref int Warnings);
        bool SelectByID2(string Name, string Type, double X, double Y, double Z, bool Append, int Mark, object Callout, int SelectOption);
    }

    public interface ModelView
    {
        long GetViewHWndx64();
    }

    public interface Frame
    {
        long GetHWndx64();
    }

    public interface UserProgressBar
    {
        void End();
        void Start(int Lower, int Upper, string Title);
        void UpdateProgress(int Position);
    }

    public interface ConfigurationManager
    {
        Configuration ActiveConfiguration { get; }

        void GetConfigurationParams(string ConfigName, out object Params, out object Values);
        void SetConfigurationParams(string ConfigName, ref object Params, ref object Values);
    }

    public interface Configuration
    {
        string Name { get; }
    }

    public interface CustomPropertyManager
    {
        int Count { get; }

        void Add2(string FieldName, int FieldType, string FieldValue);
        void Delete(string FieldName);
        void Get3(string FieldName, bool UseCached, out string ValOut, out string ResolvedValOut);
        void GetAll(ref object PropNames, ref object PropTypes, ref object PropValues);
        object GetNames();
        int Set(string FieldName, string FieldValue);
    }

    public interface FeatureManager
    {
        int GetFeatureCount(bool TopLevelOnly);
        object GetFeatures(bool TopLevelOnly);
    }

    public interface Feature
    {
        string Name { get; set; }

        EnumDisplayDimensions EnumDisplayDimensions();
        object GetChildren();
        object GetDefinition();
        int GetErrorCode2(out bool IsWarning);
        object GetFirstDisplayDimension();
        object GetFirstSubFeature();
        string GetNameForSelection(out string FeatureTypeName);
        object GetNextDisplayDimension(object DispDim);
        object GetNextFeature();
        Feature GetOwnerFeature();
        object GetSpecificFeature2();
        string GetTypeName2();
        int IGetChildCount();
        bool IsRolledBack();
        bool IsSuppressed();
        object IsSuppressed2(int Config_opt, string Config_names);
        object Parameter(string Name);
        bool Select(bool Append);
        void Select2(bool Append, int Mark);
    }

    public interface EnumDisplayDimensions
    {
        void Next(int Celt, out DisplayDimension Rgelt, ref int PceltFetched);
        void Reset();
    }

    public interface IDisplayDimension
    {
        Dimension GetDimension2(int Index);
    }

    public interface DisplayDimension : IDisplayDimension
    {
    }

    public interface Dimension
    {
        string FullName { get; }
        string Name { get; set; }
        double Value { get; }
    }

    public interface ExtrudeFeatureData2
    {
        int FromType { get; }
    }

    public interface SweepFeatureData
    {
    }

    public interface ConnectionPointFeatureData
    {
        string Name2 { get; }
        string PortID { get; }
        double RouteDiameter { get; }
        int RouteSubType { get; }
        int RouteType { get; }
    }

    public interface MateReference
    {
        int get_ReferenceAlignment(int Index);
        object get_ReferenceEntity2(int Index);
        int get_ReferenceEntityType(int Index);
        int get_ReferenceType(int Index);
    }

    public interface SketchManager
    {
        Sketch ActiveSketch { get; }

        void InsertSketch(bool UpdateEditRebuild);
    }

    public interface ISketch
    {
        int GetArcCount();
        object GetArcs2();
        int GetEllipseCount();
        int GetLineCount2(short CrossHatchFilter);
        object GetLines2(short CrossHatchFilter);
        int GetParabolaCount();
        int GetPolyLineCount(ref int PointCount);
        object GetSketchSegments();
        int GetSplineCount(ref int PointCount);
        bool Is3D();
    }

    public interface Sketch : ISketch
    {
    }

    /// <summary>A sketch segment; GetType gives its segment type as a number (swSketchSegments_e).</summary>
    public interface SketchSegment
    {
        bool ConstructionGeometry { get; set; }

        new int GetType();
    }

    public interface SketchArc
    {
        object GetNormalVector();
        double GetRadius();
        SketchPoint IGetCenterPoint2();
        int IsCircle();
    }

    public interface SketchPoint
    {
        int Type { get; }
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    public interface DesignTable
    {
        object Worksheet { get; }

        bool Attach();
        void Detach();
        string GetEntryText(int Row, int Column);
        int GetTotalColumnCount();
        int GetTotalRowCount();
        bool IsActive();
        void SetEntryText(int Row, int Column, string Text);
        void UpdateTable(int UpdateType, bool Always);
    }

    public interface IRoutingSettings
    {
        double GetRoutingUserPreferenceDoubleValue(int UserPreferenceValue);
        int GetRoutingUserPreferenceIntegerValue(int UserPreferenceValue);
        string GetRoutingUserPreferenceStringValue(int UserPreferenceValue, bool DefaultValue);
        bool GetRoutingUserPreferenceToggle(int UserPreferenceValue);
        void SetRoutingUserPreferenceDoubleValue(int UserPreferenceValue, double Value);
        void SetRoutingUserPreferenceIntegerValue(int UserPreferenceValue, int Value);
        void SetRoutingUserPreferenceStringValue(int UserPreferenceValue, string Value);
        void SetRoutingUserPreferenceToggle(int UserPreferenceValue, bool OnFlag);
    }
}

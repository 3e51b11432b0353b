// Plain stand-in for the CAD host's API (namespace SolidWorks.Interop.swconst), written from the program's calls; it does no real work.
namespace SolidWorks.Interop.swconst
{
    public enum swApplicationType_e
    {
        swAPPLICATION_INCONTEXT,
        swApplicationConnected,
        swApplicationInvalid,
        swApplicationRouteDesigner,
        swApplicationType_3DEXPERIENCE,
        swApplicationUES,
    }

    public enum swBoolAsInt_e
    {
        swTRUE = 1,
    }

    public enum swCancelEnum_e
    {
        swCancelAccept,
        swCancelCancel,
    }

    public enum swConfigurationOptions2_e
    {
        swConfigOption_DoDisconnect,
    }

    public enum swCrossHatchFilter_e
    {
        swCrossHatchExclude,
        swCrossHatchInclude,
    }

    public enum swCustomInfoGetResult_e
    {
        swCustomInfoGetResult_NotPresent,
    }

    public enum swCustomInfoType_e
    {
        swCustomInfoDate = 64,
        swCustomInfoNumber = 3,
        swCustomInfoText = 30,
        swCustomInfoYesOrNo = 11,
    }

    public enum swDesignTableUpdateOptions_e
    {
        swUpdateDesignTableAll,
    }

    /// <summary>
    /// Here assembly is 0, drawing 1 and part 2, whereas the host numbers part 1, assembly 2 and
    /// drawing 3, so int casts disagree.
    /// </summary>
    public enum swDocumentTypes_e
    {
        swDocASSEMBLY,
        swDocDRAWING,
        swDocPART,
    }

    public enum swExtrudeFrom_e
    {
        swExtrudeFromSketchPlane,
    }

    public enum swInConfigurationOpts_e
    {
        swThisConfiguration,
    }

    public enum swMateReferenceAlignment_e
    {
        swMateReferenceAlignmentAligned,
        swMateReferenceAlignmentAntiAligned,
        swMateReferenceAlignmentClosest,
        swMateReferenceAlignmentNone,
    }

    public enum swMateReferenceIndex_e
    {
        swMateReferenceIndex1 = 0,
        swMateReferenceIndex2 = 1,
        swMateReferenceIndex3 = 2,
        swMateReferencePrimary = 0,
        swMateReferenceSecondary = 1,
        swMateReferenceTertiary = 2,
    }

    public enum swMateReferenceType_e
    {
        swMateReferenceTypeCoincident,
        swMateReferenceTypeConcentric,
        swMateReferenceTypeDefault,
        swMateReferenceTypeParallel,
        swMateReferenceTypeTangent,
    }

    public enum swNotifyEntityType_e
    {
        swNotifyFeature,
    }

    /// <summary>
    /// ReadOnly is 0 here, whereas the host's flags are Silent 1 and ReadOnly 2, so or-ing ReadOnly
    /// in this stub adds no bit.
    /// </summary>
    public enum swOpenDocOptions_e
    {
        swOpenDocOptions_ReadOnly,
        swOpenDocOptions_Silent,
    }

    public enum swRouteComponentType_e
    {
        swRouteComponentType_EndConnector,
    }

    /// <summary>
    /// Silent is 0 here but the flag 1 in the host, so passing it in this stub sets no option bit.
    /// </summary>
    public enum swSaveAsOptions_e
    {
        swSaveAsOptions_Silent,
    }

    public enum swSaveAsVersion_e
    {
        swSaveAsCurrentVersion,
    }

    public enum swSelectionMarkValues_e
    {
        SKETCH_PROFILE,
        SWEEP_PROFILE,
    }

    public enum swSelectOption_e
    {
        swSelectOptionDefault,
    }

    /// <summary>
    /// Members count from 0 in alphabetical order here, unlike the host's fixed selection numbers
    /// such as edges 1 and faces 2.
    /// </summary>
    public enum swSelectType_e
    {
        swSelANNOTATIONTABLES,
        swSelANNOTATIONVIEW,
        swSelARROWS,
        swSelATTRIBUTES,
        swSelBLOCKDEF,
        swSelBODYFEATURES,
        swSelBODYFOLDER,
        swSelBOMFEATURES,
        swSelBOMS,
        swSelBREAKLINES,
        swSelCAMERAS,
        swSelCENTERLINES,
        swSelCENTERMARKS,
        swSelCENTERMARKSYMS,
        swSelCOMMENT,
        swSelCOMMENTSFOLDER,
        swSelCOMPONENTS,
        swSelCOMPPATTERN,
        swSelCONFIGURATIONS,
        swSelCONNECTIONPOINTS,
        swSelCOORDSYS,
        swSelCTHREADS,
        swSelDATUMAXES,
        swSelDATUMLINES,
        swSelDATUMPLANES,
        swSelDATUMPOINTS,
        swSelDATUMTAGS,
        swSelDCABINETS,
        swSelDETAILCIRCLES,
        swSelDIMENSIONS,
        swSelDISPLAYSTATE,
        swSelDOCSFOLDER,
        swSelDOWELSYMS,
        swSelDRAWINGVIEWS,
        swSelDTMTARGS,
        swSelEDGES,
        swSelEMBEDLINKDOC,
        swSelEQNFOLDER,
        swSelEXPLLINES,
        swSelEXPLSTEPS,
        swSelEXPLVIEWS,
        swSelEXTSKETCHPOINTS,
        swSelEXTSKETCHSEGS,
        swSelEXTSKETCHTEXT,
        swSelFABRICATEDROUTE,
        swSelFACES,
        swSelFRAMEPOINT,
        swSelFTRFOLDER,
        swSelGENERALTABLEFEAT,
        swSelGTOLS,
        swSelHOLETABLEAXES,
        swSelHOLETABLEFEATS,
        swSelIMPORTFOLDER,
        swSelINCONTEXTFEAT,
        swSelINCONTEXTFEATS,
        swSelJOURNAL,
        swSelLEADERS,
        swSelLIGHTS,
        swSelMANIPULATORS,
        swSelMATEGROUP,
        swSelMATEGROUPS,
        swSelMATES,
        swSelMATESUPPLEMENT,
        swSelNOTES,
        swSelOLEITEMS,
        swSelPICTUREBODIES,
        swSelPOINTREFS,
        swSelPOSGROUP,
        swSelREFCURVES,
        swSelREFEDGES,
        swSelREFERENCECURVES,
        swSelREFSURFACES,
        swSelREVISIONTABLE,
        swSelREVISIONTABLEFEAT,
        swSelROUTEPOINTS,
        swSelSECTIONLINES,
        swSelSECTIONTEXT,
        swSelSFSYMBOLS,
        swSelSHEETS,
        swSelSILHOUETTES,
        swSelSIMELEMENT,
        swSelSIMULATION,
        swSelSKETCHBITMAP,
        swSelSKETCHCONTOUR,
        swSelSKETCHES,
        swSelSKETCHHATCH,
        swSelSKETCHPOINTFEAT,
        swSelSKETCHPOINTS,
        swSelSKETCHREGION,
        swSelSKETCHSEGS,
        swSelSKETCHTEXT,
        swSelSOLIDBODIES,
        swSelSUBSKETCHDEF,
        swSelSUBSKETCHINST,
        swSelSUBWELDFOLDER,
        swSelSURFACEBODIES,
        swSelSWIFTANNOTATIONS,
        swSelSWIFTFEATURES,
        swSelSWIFTSCHEMA,
        swSelTITLEBLOCK,
        swSelTITLEBLOCKTABLEFEAT,
        swSelVERTICES,
        swSelVIEWERHYPERLINK,
        swSelWELDMENT,
        swSelWELDMENTTABLEFEATS,
        swSelWELDS,
        swSelZONES,
    }

    public enum swSketchSegments_e
    {
        swSketchARC,
    }

    public enum swUserPreferenceStringValue_e
    {

    }

    public enum swUserPreferenceToggle_e
    {
        swExternalReferenceSearchLocation,
    }

    public enum swWindowState_e
    {
        swWindowMaximized,
    }
}

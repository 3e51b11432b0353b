// Plain stand-in for the CAD host's API (namespace SolidWorks.Interop.SWRoutingLib), written from the program's calls; it does no real work.
namespace SolidWorks.Interop.SWRoutingLib
{
    public interface RoutingComponentManager
    {
        void CreateEndConnectorIllustration();
        long GetComponentCrossSectionType();
        int GetComponentRouteType();
        int GetComponentRouteTypeFromCustomProperty();
        int GetComponentType();
        string GetComponentUserDefinedRouteTypeName();
        int GetCPointConfiguration();
        int GetRouteComponentSubType();
        void SetComponentCrossSectionType(int Type);
        void SetComponentRouteTypeToCustomProperty(int RouteType);
        void SetComponentType(int Type);
        void SetComponentUserDefinedRouteTypeName(string Name);
        void SetCPointConfiguration(int Config);
        void SetRouteComponentSubType(int SubType);
        void SetRouteComponentTypeSetThrRLM(bool Value);
        void SetRouteTypeAndSubRouteType(int RouteType, int SubRouteType);
    }

    public enum swConnectorSystemTypes_e
    {
        swConnectorSystemNone,
        swElectrical,
        swMisc_routing,
        swPiping,
        swTubing,
    }

    public enum swCPointConfig_e
    {
        swCPointConfig_Add,
        swCPointConfig_None,
        swCPointConfig_Sculpt,
    }

    public enum swRoutingTypes_e
    {
        swRoutingTypeElectricalCable,
        swRoutingTypeElectricalWire,
        swRoutingTypeHoseCoupling,
        swRoutingTypeRigid,
        swRoutingTypeTubeCoupling,
        swRoutingTypeWeatherProof,
    }

    public enum swUserPreferenceRoutingDouble_e
    {
        swRouteSettingTextSize,
        swRouteSlackPercentage,
    }

    public enum swUserPreferenceRoutingFileLocations_e
    {
        swRoutingAssemblyTemplate,
        swRoutingCableSizesFile,
        swRoutingCoveringFile,
        swRoutingElecCableWireFolder,
        swRoutingElecComponentFile,
        swRoutingElecCoveringFile,
        swRoutingLibrary,
        swRoutingLibraryFolder,
        swRoutingPipeStandardSizeFile,
        swRoutingTagSchemesFile,
    }

    public enum swUserPreferenceRoutingInteger_e
    {
        swElecDefaultRotationAngleDegrees,
        swElectricalCableMBR,
    }

    public enum swUserPreferenceRoutingToggle_e
    {
        swAssemblyExt,
        swAutoRouteClip,
        swAutoRouteFlng,
        swAutoSerialNumber,
        swCenterLineDim,
        swCoveringsInBom,
        swCreateCustomFittings,
        swCreatePipesOn2PointLines,
        swFillets,
        swPartsExt,
        swRouteErrorBalloons,
        swRouteErrorChecking,
        swRouteStub,
        swTemplateDefaultDoc,
        swTriad,
    }
}

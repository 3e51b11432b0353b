/*
 * Internal enum numbering four route library file-location kinds from 0 to 3.
 */
using System.Xml.Serialization;
namespace MelmeTia
{
    internal enum swLibraryType_e
    {
        swFileLocationsRouteComponentLibrary = 0,
        swFileLocationsRouteCableLibrary = 1,
        swFileLocationsRouteCoveringLibrary = 2,
        swFileLocationsRoutePipingLibrary = 3
    }
}

// The elbow options RoutingSpecMainUI names; values follow its radio button order (stored as numbers in RouteSpec_ElbowData and .sqy files).
namespace MelmeTia
{
    public enum e_ElbowSelOption
    {
        e_UseElbow = 0,
        e_FormBend = 1,
        e_PromptSelection = 2
    }

    public enum e_FormBendOption
    {
        e_Inside = 0,
        e_CenterLine = 1
    }
}

// Stand-in for the GlobalLowLevelHooks library (not served by any package registry).
// MainWindow only declares fields of these two types; no member is used.
namespace GlobalLowLevelHooks
{
    public class MouseHook
    {
    }

    public class KeyboardHook
    {
    }
}

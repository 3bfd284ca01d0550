// Stand-in for the theme suite's ThemeManager: it keeps the settings that ThemeInitializer makes
// and applies no theme.
namespace ActiproSoftware.Windows.Themes
{
    public static class ThemeManager
    {
        public static bool AreNativeThemesEnabled { get; set; }

        public static string CurrentTheme { get; set; }

        public static void BeginUpdate()
        {
        }

        public static void EndUpdate()
        {
        }
    }
}

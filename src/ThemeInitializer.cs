using ActiproSoftware.Windows.Themes;
using Microsoft.Win32;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace ManagedUI.Shared {
    public class ThemeInitializer {
        private static readonly Mutex InitializationMutex = new Mutex(false);
        private static bool isInitialized = false;

        private static CultureInfo culture = null;
        internal static CultureInfo Culture {
            get {
                if(culture == null) {
                    culture = new CultureInfo(GetRegistryValue(RegistryHive.LocalMachine, DorririaRegistryKey, "ApplicationLocaleName", "en"));
                }
                return culture;
            }
        }

        const string DorririaRegistrySubstring = "Software\\CNC Software\\";
        static string DorririaVersion => Assembly.GetExecutingAssembly()?.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()?.Product;
        static string DorririaRegistryKey => DorririaRegistrySubstring + DorririaVersion;

        /// <summary>
        /// It's acceptable and indeed recommended to call several times this function, as it will always wait to initialize once
        /// and it will return immediately if the initialization is already done.
        /// </summary>
        public static void Initialize() {
            // Mutex ownership is per thread, so the same thread that waits here must release it
            // below, also when the setup throws. Repeated calls on one thread re-enter without blocking.
            InitializationMutex.WaitOne();
            try {
                if(!isInitialized) {
                    if(Application.Current == null)
                        new Application() { ShutdownMode = ShutdownMode.OnExplicitShutdown };
                    SetupRuntimeCulture();
                    ThemeManager.BeginUpdate();
                    try {
                        ThemeManager.AreNativeThemesEnabled = true;
                        ThemeManager.CurrentTheme = "MetroLight";
                    } finally {
                        ThemeManager.EndUpdate();
                        // This is set even when applying the theme throws, so a failed theme setup is
                        // never retried.
                        isInitialized = true;
                    }
                }
            } finally {
                InitializationMutex.ReleaseMutex();
            }
        }

        static void SetupRuntimeCulture() {
            // The defaults cover threads that have not set their own culture, and the calling
            // thread is set directly as well.
            CultureInfo.DefaultThreadCurrentCulture = Culture;
            CultureInfo.DefaultThreadCurrentUICulture = Culture;
            Thread.CurrentThread.CurrentCulture = Culture;
            Thread.CurrentThread.CurrentUICulture = Culture;
        }

        static T GetRegistryValue<T>(RegistryHive hive, string subKey, string valueName, T defaultValue) {
            // The 64-bit view is read regardless of the process's bitness.
            using(var view = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64))
            using(var softwareKey = view?.OpenSubKey(subKey, RegistryKeyPermissionCheck.ReadSubTree)) {
                // A missing key or value yields null, so the default is used.
                var value = (T)softwareKey?.GetValue(valueName);
                if(value != null) {
                    return value;
                }
            }
            return defaultValue;
        }
    }
}

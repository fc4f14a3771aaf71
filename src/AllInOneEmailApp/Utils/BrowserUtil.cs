/*
 * Writes per-executable settings for the embedded WebBrowser control into the current user's
 * Internet Explorer FeatureControl registry keys. SetBrowserFeature takes the running module's
 * name and passes each feature name and DWORD value to SetFeature, which stores the value under
 * that name. The emulation value is read back first, so a value already in the registry is written
 * again unchanged. Only HKEY_CURRENT_USER is written, which an ordinary user account may change.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;

namespace AllInOneEmailApp.Utils
{
    public class BrowserUtil
    {
        /// <summary>
        /// CreateSubKey opens the key when it exists and creates it otherwise, so first and later
        /// runs take the same path; any existing value for appName is overwritten.
        /// </summary>
        private static void SetFeature(string feature, string appName, uint value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\" + feature))
            {
                key.SetValue(appName, value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Every value is keyed by the executable's file name, so a renamed executable starts with
        /// none of these settings until this runs under the new name.
        /// </summary>
        public static void SetBrowserFeature()
        {
            string appName = Process.GetCurrentProcess().MainModule.ModuleName;

            SetFeature("FEATURE_BROWSER_EMULATION", appName, GetBrowserEmulation());
            SetFeature("FEATURE_ENABLE_CLIPCHILDREN_OPTIMIZATION", appName, 1);

            SetFeature("FEATURE_ALLOW_USC", appName, 1);
            SetFeature("FEATURE_AJAX_CONNECTIONEVENTS", appName, 1);
            SetFeature("FEATURE_MANAGE_SCRIPT_CIRCULAR_REFS", appName, 1);
            SetFeature("FEATURE_TABBED_BROWSING", appName, 1);

            SetFeature("FEATURE_GPU_RENDERING", appName, 1);

            SetFeature("FEATURE_DISABLE_LEGACY_COMPRESSION", appName, 1);
            SetFeature("FEATURE_LOCALMACHINE_LOCKDOWN", appName, 0);

            SetFeature("FEATURE_BLOCK_LMZ_OBJECT", appName, 0);
            SetFeature("FEATURE_BLOCK_LMZ_SCRIPT", appName, 0);
            SetFeature("FEATURE_DISABLE_NAVIGATION_SOUNDS", appName, 1);

            SetFeature("FEATURE_SHOW_SCRIPT_ERRORS", appName, 0);
            SetFeature("FEATURE_RESTRICT_ACTIVEXINSTALL", appName, 1);
            SetFeature("FEATURE_VALIDATE_NAVIGATE_URL", appName, 1);

            SetFeature("FEATURE_WEBOC_DOCUMENT_ZOOM", appName, 1);

            SetFeature("FEATURE_WEBOC_POPUPMANAGEMENT", appName, 0);

            SetFeature("FEATURE_ADDON_MANAGEMENT", appName, 0);

            SetFeature("FEATURE_WEBSOCKET", appName, 1);
            SetFeature("FEATURE_WINDOW_RESTRICTIONS ", appName, 0);

            SetFeature("FEATURE_XMLHTTP", appName, 1);

            SetFeature("FEATURE_SCRIPTURL_MITIGATION", appName, 1);
            SetFeature("FEATURE_SPELLCHECKING", appName, 0);

            SetFeature("FEATURE_STATUS_BAR_THROTTLING", appName, 1);

            SetFeature("FEATURE_TABBED_BROWSING", appName, 1);

            SetFeature("FEATURE_VALIDATE_NAVIGATE_URL", appName, 1);

            SetFeature("FEATURE_WEBOC_DOCUMENT_ZOOM", appName, 1);
            SetFeature("FEATURE_WEBOC_POPUPMANAGEMENT", appName, 0);
            SetFeature("FEATURE_WEBSOCKET", appName, 1);
            SetFeature("FEATURE_WINDOW_RESTRICTIONS ", appName, 0);
            SetFeature("FEATURE_XMLHTTP", appName, 1);

        }

        /// <summary>
        /// Returns the emulation value already stored for this executable, or 11001 when the key or
        /// the value is missing.
        /// </summary>
        private static uint GetBrowserEmulation()
        {

            using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", true))
            {
                object value = key?.GetValue(Process.GetCurrentProcess().MainModule.ModuleName);
                if (value != null)
                    return Convert.ToUInt32(value);
            }

            return 11001;
        }
    }
}

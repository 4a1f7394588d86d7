/*
 * Holds app-wide constants: the app name, a version string, the policy and agreement page file
 * names, and the keys used to store settings. Theme colors are read by key from the running
 * application's resource dictionary.
 */
namespace Keeper
{
    public static class Constants
    {
        public const string APP_NAME = "图片保险箱";

        public const string VERSION_STRING = @"1001";

        public const string PrivatePolicy = "PrivatePolicy.html";

        public const string UserAgreement = "UserAgreement.html";

        /// <summary>
        /// These three values are lookup keys for stored settings, so changing them leaves values
        /// saved under the old keys unread.
        /// </summary>
        public const string KEY_AGREE_POLICY = "KEY_AGREE_POLICY";

        public const string KEY_FIRST_ZONE_PASSWORD = "KEY_FIRST_ZONE_PASSWORD";

        public const string KEY_SECOND_ZONE_PASSWORD = "KEY_SECOND_ZONE_PASSWORD";

        #region Colors

        /// <summary>
        /// Each color property runs a fresh resource lookup on every access; nothing is cached.
        /// </summary>
        public static Color PrimaryColor => GetColorFromXaml("PrimaryColor");
        public static Color Secondary => GetColorFromXaml("Secondary");
        public static Color Tertiary => GetColorFromXaml("Tertiary");

        public static Color LightBackground => GetColorFromXaml("LightBackground");
        public static Color LightContent => GetColorFromXaml("LightContent");

        public static Color DarkBackground => GetColorFromXaml("DarkBackground");
        public static Color DarkContent => GetColorFromXaml("DarkContent");

        public static Color GetColorFromXaml(string key)
        {
            object color = null;
            // This needs Application.Current to be set. A missing key throws, while a present
            // value that is not a Color yields null.
            if (Application.Current.Resources.TryGetValue(key, out color))
                return color as Color;

            throw new InvalidOperationException();
        }

        #endregion
    }
}

/*
 * Static, app-wide state that pages set before navigating. It holds which preference key the
 * password is stored under and what should happen once that password is verified.
 */
using Keeper.Helpers;
using Microsoft.Maui.Storage;

namespace Keeper.ViewModels
{
    public enum VerifyPasswordActionEnum
    {
        None,
        GOTO_IMAGE_ZONE,
        GOTO_NOTE_ZONE,
        RESET_PASSWORD
    }

    public static class GlobalParamViewModel
    {
        public static int ImageGalleryViewInitPos = 0;

        public static string PasswordKey = string.Empty;

        public static VerifyPasswordActionEnum VerifyPasswordAction = VerifyPasswordActionEnum.None;

        /// <summary>
        /// Reads one fixed preference key, separate from PasswordKey.
        /// </summary>
        public static bool ExistPassword => Preferences.Default.Get("KEY_FIRST_ZONE_PASSWORD", "") != "";
    }
}

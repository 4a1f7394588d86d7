/*
 * Android launcher activity that hosts the app; the listed configuration changes are handled
 * without the activity being restarted.
 */
using Android.App;
using Android.Content.PM;

namespace Keeper
{
    [Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
    public class MainActivity : MauiAppCompatActivity
    {
    }
}

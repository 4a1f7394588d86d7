/*
 * Sets up the app's Shell navigation by registering a route for each secondary page, so pages can
 * be reached by route name rather than by being declared in the Shell's visual hierarchy.
 */
using Microsoft.Maui.Controls;
using Keeper.Views;

namespace Keeper
{

    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
            // Each route string comes from nameof, so it equals the page's class name, and
            // renaming a page class also changes its route.
            Routing.RegisterRoute(nameof(SettingView), typeof(SettingView));
            Routing.RegisterRoute(nameof(ImageGalleryView), typeof(ImageGalleryView));
            Routing.RegisterRoute(nameof(ImageViewerView), typeof(ImageViewerView));
            Routing.RegisterRoute(nameof(SetPasswordView), typeof(SetPasswordView));
            Routing.RegisterRoute(nameof(VerifyPasswordView), typeof(VerifyPasswordView));
            Routing.RegisterRoute(nameof(AllNotesPage), typeof(AllNotesPage));
            Routing.RegisterRoute(nameof(NotePage), typeof(NotePage));
        }
    }
}

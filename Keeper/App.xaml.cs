/*
 * Builds the app's XAML components, then shows a new AppShell as main page.
 */
using Microsoft.Maui.Storage;
using Keeper.Views;

namespace Keeper
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            MainPage = new AppShell();
        }
    }
}

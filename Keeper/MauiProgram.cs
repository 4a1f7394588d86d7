/*
 * Builds the app at startup. It wires in the app class and the community toolkit, registers fonts
 * under short aliases, and registers pages and view models with the dependency container. It also
 * prepares the app's storage folders before building.
 */
using CommunityToolkit.Maui;
using Keeper.ViewModels;
using Keeper.Views;
using Microsoft.Extensions.Logging;

namespace Keeper
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder
                .UseMauiApp<App>()
                .UseMauiCommunityToolkit()
                .ConfigureFonts(fonts =>
                {
                    // The second argument is the alias that styles and markup use to refer to this
                    // font.
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                });

            // Pages are transient, so each navigation gets a new page. The singleton view models
            // are shared by every page instance and keep their state across navigations.
            builder.Services.AddTransient<MainPage>();
            builder.Services.AddTransient<SettingView>();
            builder.Services.AddSingleton<SettingViewModel>();
            builder.Services.AddTransient<ImageGalleryView>();
            builder.Services.AddSingleton<ImageGalleryViewModel>();
            builder.Services.AddTransient<ImageViewerView>();
            builder.Services.AddTransient<SetPasswordView>();
            builder.Services.AddTransient<VerifyPasswordView>();
            builder.Services.AddSingleton<AllNotesViewModel>();
            builder.Services.AddTransient<AllNotesPage>();
            builder.Services.AddTransient<NotePage>();

            // 提前创建好目录
            _ = Helpers.FileHelper.HintDirectory("first");
            // The value each call returns is discarded.
            _ = Helpers.FileHelper.HintDirectory("second");
            _ = Helpers.FileHelper.HintDirectory("temp");
            _ = Helpers.FileHelper.HintDirectory("cache");
            _ = Helpers.FileHelper.HintDirectory("first/image");
            _ = Helpers.FileHelper.HintDirectory("first/note");
            // All registrations must come before Build, since the container is fixed once it is
            // built.
            return builder.Build();
        }
    }
}

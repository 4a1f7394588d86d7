/*
 * Exposes two fixed strings, a version and an app name, as bindable observable properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Keeper.Helpers;
using Keeper.Models;
using Keeper.Services;
using System.Runtime.Versioning;

namespace Keeper.ViewModels
{
    public partial class SettingViewModel : ObservableObject
    {
        /// <summary>
        /// The toolkit's source generator turns each field into a public property that raises
        /// change notifications.
        /// </summary>
        [ObservableProperty]
        private string versionString = "1001";
        [ObservableProperty]
        private string appName = "图片保险箱";

    }
}

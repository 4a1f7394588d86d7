// SettingViewModel.cs and ImageGalleryViewModel.cs import this namespace but use nothing from it.
namespace Keeper.Services { }

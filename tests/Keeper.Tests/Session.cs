using Keeper.Helpers;
using Keeper.ViewModels;
using Keeper.Views;
using KeeperHost;

// MAUI's state (the current app, dispatcher, preferences, routes) is process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Keeper.Tests;

// Starts the app in a fresh folder for each test and brings it to where a job starts.
static class Session
{
    public const string Pin = "123456";

    public static void Run(Func<HeadlessPlatform, Task> user)
    {
        var root = Path.Combine(Path.GetTempPath(), "keeper-tests", Guid.NewGuid().ToString("N"));
        try { HeadlessPlatform.Run(root, user); }
        finally { Directory.Delete(root, true); }
    }

    public static async Task Agree(this HeadlessPlatform p)
    {
        await p.Until(() => p.Popup is AgreementPopup, "the agreement popup");
        await p.Tap("同意");
    }

    // Agrees, finds a PIN set on an earlier visit, and enters it to open a vault.
    public static async Task Unlock(this HeadlessPlatform p, string vault)
    {
        await p.Agree();
        Preferences.Default.Set(Constants.KEY_FIRST_ZONE_PASSWORD, Pin);
        await p.Tap(vault);
        await p.EnterPin(Pin);
    }

    // Types a PIN on the keypad and confirms it.
    public static async Task EnterPin(this HeadlessPlatform p, string digits)
    {
        await p.TypeDigits(digits);
        await p.Tap("√");
    }

    public static async Task<ImageGalleryViewModel> OpenGallery(this HeadlessPlatform p)
    {
        await p.Unlock("图片保险箱");
        await p.Until(() => p.Page is ImageGalleryView { BindingContext: ImageGalleryViewModel { IsReloading: false } }, "the gallery");
        return (ImageGalleryViewModel)p.Page.BindingContext;
    }

    // Waits for the gallery to list these names, in this order.
    public static async Task Lists(this HeadlessPlatform p, ImageGalleryViewModel vm, params string[] names)
    {
        string[] Names() => vm.ImageList.Select(i => Path.GetFileName(i.FilePath)).ToArray();
        try { await p.Until(() => !vm.IsReloading && Names().SequenceEqual(names), "the gallery to list " + string.Join(", ", names)); }
        catch (TimeoutException) { Assert.Equal(names, Names()); }
    }

    public static string Image(string name, int size = 10, int ageHours = 0)
    {
        var path = Path.Combine(FileHelper.GetFirstZoneImageDirectory(), name);
        File.WriteAllBytes(path, new byte[size]);
        File.SetLastWriteTime(path, DateTime.Now.AddHours(-ageHours));
        return path;
    }

    public static string Note(string text, int ageHours = 0)
    {
        var path = Path.Combine(FileHelper.GetFirstZoneNoteDirectory(), Path.GetRandomFileName() + ".notes.txt");
        File.WriteAllText(path, text);
        File.SetLastWriteTime(path, DateTime.Now.AddHours(-ageHours));
        return path;
    }

    // The check box in the gallery's index-th row.
    public static CheckBox Box(this HeadlessPlatform p, int index) =>
        p.Cell("FileListView", index).GetVisualTreeDescendants().OfType<CheckBox>().Single();

    public static void Saw(this HeadlessPlatform p, string text) => Assert.Contains(p.Shown, s => s.Contains(text));
}

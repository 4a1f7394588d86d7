/*
 * xUnit tests that drive the app through its pages, one or two per user job, each inside Run with
 * a session p. A test taps controls by their text or name, enters PINs and queues answers for
 * prompts. It then checks the current page or popup, the view-model contents, stored preferences
 * and files on disk. Image and Note create files for a test to find, with an optional size and
 * age. All tests share the "app" collection, so xUnit runs them one at a time.
 */
using System.Reflection;
using Keeper.Helpers;
using Keeper.ViewModels;
using Keeper.Views;
using static Keeper.Tests.Session;

namespace Keeper.Tests;

// One test per job a user does in the app, driven through its pages.
[Collection("app")]
public class JobTests
{
    [Fact] // job 1
    public void First_start_shows_the_agreement_with_its_texts_until_it_is_accepted() => Run(async p =>
    {
        // Back must not dismiss the agreement, since the popup is still shown afterwards. Each
        // link opens its HTML page in the web view, and Back returns to the popup.
        await p.Until(() => p.Popup is AgreementPopup, "the agreement popup");
        await p.Back();
        Assert.IsType<AgreementPopup>(p.Popup);
        foreach (var (link, file) in new[] { ("《用户协议》", "UserAgreement.html"), ("《隐私政策》", "PrivatePolicy.html") })
        {
            await p.Tap(link);
            Assert.Equal(file, ((UrlWebViewSource)p.Find<WebView>("webView").Source).Url);
            await p.Back();
        }
        // Tapping 同意 (agree) leaves the main page showing and stores the agreement flag as true.
        await p.Tap("同意");
        Assert.IsType<MainPage>(p.Page);
        Assert.True(Preferences.Default.Get(Constants.KEY_AGREE_POLICY, false));
    });

    [Fact] // job 1
    public void Refusing_the_agreement_quits_the_app() => Run(async p =>
    {
        await p.Until(() => p.Popup is AgreementPopup, "the agreement popup");
        // The first cancel is answered with 返回协议, which keeps the popup and does not quit. The
        // second is answered with 结束程序, which requests a quit.
        p.Answers.Enqueue("返回协议");
        await p.Tap("取消");
        Assert.IsType<AgreementPopup>(p.Popup);
        Assert.False(p.QuitRequested);
        p.Answers.Enqueue("结束程序");
        await p.Tap("取消");
        Assert.True(p.QuitRequested);
    });

    [Fact] // job 2
    public void The_first_visit_sets_a_six_digit_PIN() => Run(async p =>
    {
        await p.Agree();
        await p.Tap("图片保险箱");
        Assert.Equal("设置密码", p.Page.Title);
        // A five-digit PIN is refused with the six-digit message. A six-digit PIN asks for
        // confirmation, and entering it again stores it.
        await p.EnterPin("12345");
        p.Saw("请输入六位密码。");
        await p.EnterPin("246810");
        Assert.Equal("确认你的密码", p.Find<Label>("tipLabel").Text);
        await p.EnterPin("246810");
        Assert.IsType<MainPage>(p.Page);
        Assert.Equal("246810", Preferences.Default.Get(Constants.KEY_FIRST_ZONE_PASSWORD, ""));
    });

    [Fact] // job 3
    public void The_PIN_opens_the_vault_and_a_wrong_one_is_refused() => Run(async p =>
    {
        await p.Agree();
        Preferences.Default.Set(Constants.KEY_FIRST_ZONE_PASSWORD, Pin);
        await p.Tap("图片保险箱");
        // A wrong PIN shows the mismatch message, stays on the verify page and empties the entry.
        await p.EnterPin("654321");
        p.Saw("密码不匹配");
        Assert.IsType<VerifyPasswordView>(p.Page);
        Assert.Equal("", p.Find<Entry>("passwordEntry").Text);
        await p.EnterPin(Pin);
        Assert.IsType<ImageGalleryView>(p.Page);
        await p.Back();
        Assert.IsType<MainPage>(p.Page);
    });

    [Fact] // job 4
    public void The_settings_page_resets_the_PIN_after_the_current_one_is_entered() => Run(async p =>
    {
        await p.Agree();
        Preferences.Default.Set(Constants.KEY_FIRST_ZONE_PASSWORD, Pin);
        await p.Tap("设置");
        // Resetting first asks for the current PIN on the verify page. It then takes the new PIN
        // twice and returns to the settings page.
        await p.Tap("重置密码");
        Assert.IsType<VerifyPasswordView>(p.Page);
        await p.EnterPin(Pin);
        Assert.Equal("设置新密码", p.Page.Title);
        await p.EnterPin("135790");
        await p.EnterPin("135790");
        Assert.IsType<SettingView>(p.Page);
        Assert.Equal("135790", Preferences.Default.Get(Constants.KEY_FIRST_ZONE_PASSWORD, ""));
    });

    [Fact] // job 5
    public void The_gallery_lists_folders_then_images_by_name() => Run(async p =>
    {
        // The folder lists first, then the images by name: trip, a.jpg, b.png, even though b.png
        // was created before a.jpg.
        Image("b.png");
        Image("a.jpg");
        Directory.CreateDirectory(Path.Combine(FileHelper.GetFirstZoneImageDirectory(), "trip"));
        var vm = await p.OpenGallery();
        await p.Lists(vm, "trip", "a.jpg", "b.png");
        Assert.False(p.Find<Label>("EmptyTipLabel").IsVisible);
    });

    [Fact] // job 6, from the picked file's stream on: the picker itself has no net10.0 implementation
    public void An_imported_image_is_saved_in_the_vault_without_overwriting_one_of_the_same_name() => Run(async p =>
    {
        var vm = await p.OpenGallery();
        Assert.True(p.Find<Label>("EmptyTipLabel").IsVisible);
        // The same name is saved twice. The first file keeps the name photo.png and its single
        // byte 1. The second is named photo_ followed by digits.
        byte[][] picked = [[1], [2]];
        foreach (var bytes in picked)
            FileHelper.SaveStreamAtImageDirectory(new MemoryStream(bytes), "first", "photo.png");
        await vm.UpateImageListAsync();
        var names = vm.ImageList.Select(i => Path.GetFileName(i.FilePath)).ToList();
        Assert.Equal(2, names.Count);
        Assert.Equal([1], File.ReadAllBytes(Path.Combine(FileHelper.GetFirstZoneImageDirectory(), "photo.png")));
        Assert.Matches(@"^photo_\d+\.png$", names.Single(n => n != "photo.png"));
        Assert.False(p.Find<Label>("EmptyTipLabel").IsVisible);
    });

    [Fact] // job 7
    public void The_gallery_is_sorted_by_the_chosen_order() => Run(async p =>
    {
        // Sizes of 30, 10 and 20 give b, c, a in ascending size. Ages of 1, 3 and 2 hours give b,
        // c, a in ascending modified time and a, c, b in descending.
        Image("a.png", size: 30, ageHours: 1);
        Image("b.png", size: 10, ageHours: 3);
        Image("c.png", size: 20, ageHours: 2);
        var vm = await p.OpenGallery();
        foreach (var (order, names) in new[] { ("大小升序", "b.png c.png a.png"), ("修改时间升序", "b.png c.png a.png"), ("修改时间降序", "a.png c.png b.png") })
        {
            p.Answers.Enqueue(order);
            await p.Tap("SortFileBy");
            await p.Lists(vm, names.Split(' '));
        }
        // A view model built afterwards starts in DateNO, the mode set by the last order chosen
        // here.
        Assert.Equal(ImageGalleryViewModel.FileSortMode.DateNO, new ImageGalleryViewModel().SortMode);
    });

    [Fact] // job 8
    public void Selected_items_a_folder_with_its_images_among_them_and_then_all_the_rest_are_deleted() => Run(async p =>
    {
        Directory.CreateDirectory(Path.Combine(FileHelper.GetFirstZoneImageDirectory(), "trip"));
        // Folders list first, so box 0 is trip and box 1 is a.png. Deleting both removes trip
        // together with the d.png inside it, leaving b.png and c.png. With two of four boxes
        // checked, select-all stays unchecked.
        foreach (var name in new[] { "a.png", "b.png", "c.png", Path.Combine("trip", "d.png") }) Image(name);
        var vm = await p.OpenGallery();
        await p.Tap("MultipleSelection");
        await p.Check(p.Box(0));
        await p.Check(p.Box(1));
        Assert.False(p.Find<CheckBox>("SelectAllChk").IsChecked);
        p.Answers.Enqueue("是");
        await p.Tap("Delete");
        await p.Lists(vm, "b.png", "c.png");
        await p.Check(p.Find<CheckBox>("SelectAllChk"));
        p.Answers.Enqueue("是");
        await p.Tap("Delete");
        await p.Lists(vm);
        Assert.Empty(Directory.GetFileSystemEntries(FileHelper.GetFirstZoneImageDirectory()));
    });

    [Fact] // job 9
    public void An_image_and_a_folder_are_renamed_and_an_invalid_name_is_refused() => Run(async p =>
    {
        Image("a.png");
        Directory.CreateDirectory(Path.Combine(FileHelper.GetFirstZoneImageDirectory(), "trip"));
        var vm = await p.OpenGallery();
        await p.Tap("MultipleSelection");
        await p.Check(p.Box(1));
        // Box 1 is a.png. The first answer contains a slash and is refused; the second renames the
        // file to beach.png, keeping the extension. Box 0 is then the folder trip, which is
        // renamed to holiday and still lists before the image.
        p.Answers.Enqueue("bad/name");
        p.Answers.Enqueue("beach");
        await p.Tap("Rename");
        p.Saw("文件名不合法");
        await p.Lists(vm, "trip", "beach.png");
        await p.Check(p.Box(0));
        p.Answers.Enqueue("holiday");
        await p.Tap("Rename");
        await p.Lists(vm, "holiday", "beach.png");
    });

    [Fact] // job 10
    public void A_tapped_image_opens_in_the_viewer() => Run(async p =>
    {
        Image("a.png");
        Image("b.png");
        await p.OpenGallery();
        // Index 1 of the list is b.png, so the viewer opens on it.
        await p.Select("FileListView", 1);
        Assert.IsType<ImageViewerView>(p.Page);
        Assert.Equal("b.png", p.Find<Label>("ImageNameLabel").Text);
    });

    [Fact] // job 11
    public void The_viewed_image_is_shared() => Run(async p =>
    {
        Image("a.png");
        var b = Image("b.png");
        await p.OpenGallery();
        await p.Select("FileListView", 1);
        await p.Tap("ShareButton");
        p.Saw($"share: {b}");
    });

    [Fact] // job 12, from the save on: the storage permission check before it has no net10.0 implementation
    public void The_viewed_image_is_exported_to_the_album() => Run(async p =>
    {
        var a = Image("a.png", size: 5);
        await p.OpenGallery();
        await p.Select("FileListView", 0);
        // SaveAlbum is private, so it is called through reflection with the image path. The test
        // then waits for the toast. The copy in the album keeps the name a.png and must match the
        // original byte for byte.
        typeof(ImageViewerView).GetMethod("SaveAlbum", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(p.Page, [a]);
        await p.Until(() => p.Shown.Contains("toast: 导出成功"), "the export toast");
        Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(Path.Combine(NativeMedia.MediaGallery.AlbumDirectory, "a.png")));
    });

    [Fact] // job 13
    public void The_notes_are_listed_oldest_first() => Run(async p =>
    {
        // The older file, changed two hours ago, lists before the one changed one hour ago.
        Note("newer", ageHours: 1);
        Note("older", ageHours: 2);
        await p.Unlock("私密记事本");
        Assert.IsType<AllNotesPage>(p.Page);
        Assert.Equal(["older", "newer"], ((AllNotesViewModel)p.Page.BindingContext).Notes.Select(n => n.Text));
    });

    [Fact] // job 14
    public void A_new_note_is_saved_and_listed() => Run(async p =>
    {
        await p.Unlock("私密记事本");
        await p.Tap("新建");
        p.Find<Editor>("TextEditor").Text = "buy milk";
        // Saving shows a success toast. Back on the list, the new note's text is the only entry.
        await p.Tap("保存");
        p.Saw("toast: 保存成功");
        await p.Back();
        Assert.Equal(["buy milk"], ((AllNotesViewModel)p.Page.BindingContext).Notes.Select(n => n.Text));
    });

    [Fact] // job 15
    public void A_note_is_opened_and_deleted() => Run(async p =>
    {
        var path = Note("groceries");
        await p.Unlock("私密记事本");
        await p.Select("notesCollection", 0);
        Assert.Equal("groceries", p.Find<Editor>("TextEditor").Text);
        // Confirming with 是 (yes) returns to the list, which is now empty, and deletes the note's
        // file.
        p.Answers.Enqueue("是");
        await p.Tap("删除");
        Assert.IsType<AllNotesPage>(p.Page);
        Assert.Empty(((AllNotesViewModel)p.Page.BindingContext).Notes);
        Assert.False(File.Exists(path));
    });

    [Fact] // job 16
    public void The_settings_page_shows_the_app_name_and_version() => Run(async p =>
    {
        await p.Agree();
        await p.Tap("设置");
        Assert.IsType<SettingView>(p.Page);
        // The labels are only looked up, and the lookups serve as the check that the app name and
        // the version are shown.
        p.Find<Label>("图片保险箱");
        p.Find<Label>("版本 1001");
    });
}

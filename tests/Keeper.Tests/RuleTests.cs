/*
 * Checks single app rules one at a time: which characters a file name may hold, the six-digit
 * keypad, PIN confirmation, the folders-first order of every sort mode, the select-all box and the
 * rename guards. Each test runs through Session.Run, which gives it a fresh data folder and a
 * headless app. The name and sort tests call the view model directly, and the rest drive the UI
 * through the platform p.
 */
using Keeper.Helpers;
using Keeper.ViewModels;
using static Keeper.Tests.Session;
using static Keeper.ViewModels.ImageGalleryViewModel.FileSortMode;

namespace Keeper.Tests;

// The rules the jobs rest on.
[Collection("app")]
public class RuleTests
{
    [Fact]
    public void A_name_with_a_path_wildcard_or_quote_character_is_not_a_valid_file_name() => Run(p =>
    {
        var vm = new ImageGalleryViewModel();
        // Each character sits between two letters, so it is tested inside a name and not only at
        // one end.
        foreach (var c in "|\\?*<\":>+[]/'")
            Assert.False(vm.IsValidFileName($"a{c}b"), $"'{c}' was accepted");
        // Non-Latin letters, a space, dots and a hyphen must all pass.
        Assert.True(vm.IsValidFileName("海边 2024.06-1"));
        return Task.CompletedTask;
    });

    [Fact]
    public void The_keypad_holds_at_most_six_digits_and_deletes_the_last_one() => Run(async p =>
    {
        await p.Agree();
        await p.Tap("私密记事本");
        // Seven digits are typed and the seventh is dropped, so the entry holds 123456; the delete
        // key then leaves 12345.
        await p.TypeDigits("1234567");
        Assert.Equal("123456", p.Find<Entry>("passwordEntry").Text);
        await p.Tap("×");
        Assert.Equal("12345", p.Find<Entry>("passwordEntry").Text);
    });

    [Fact]
    public void A_PIN_whose_confirmation_differs_is_not_stored() => Run(async p =>
    {
        await p.Agree();
        await p.Tap("图片保险箱");
        await p.EnterPin("111111");
        await p.EnterPin("222222");
        p.Saw("密码不匹配");
        // After a mismatch the keypad goes back to its first prompt, so the user starts the PIN
        // again.
        Assert.Equal("请输入六位密码", p.Find<Label>("tipLabel").Text);
        Assert.False(Preferences.Default.ContainsKey(Constants.KEY_FIRST_ZONE_PASSWORD));
    });

    [Theory]
    [InlineData(NameAZ, "a.png b.txt c.jpg")]
    [InlineData(NameZA, "c.jpg b.txt a.png")]
    [InlineData(SizeSL, "a.png c.jpg b.txt")]
    [InlineData(SizeLS, "b.txt c.jpg a.png")]
    [InlineData(TypeAZ, "c.jpg a.png b.txt")]
    [InlineData(TypeZA, "b.txt a.png c.jpg")]
    [InlineData(DateNO, "a.png c.jpg b.txt")]
    [InlineData(DateON, "b.txt c.jpg a.png")]
    public void Each_sort_order_keeps_folders_first(ImageGalleryViewModel.FileSortMode mode, string files) => Run(p =>
    {
        // The sizes and ages give each key a different order: b is the largest and oldest, and a
        // is the smallest and newest. For example, SizeSL gives a(10) c(20) b(30).
        Image("b.txt", size: 30, ageHours: 3);
        Image("c.jpg", size: 20, ageHours: 2);
        Image("a.png", size: 10, ageHours: 1);
        // By name an empty folder called z would come last, so z at the head of every expected row
        // shows that folders go first.
        Directory.CreateDirectory(Path.Combine(FileHelper.GetFirstZoneImageDirectory(), "z"));
        var vm = new ImageGalleryViewModel { SortMode = mode };
        var sorted = vm.SortFileMode(FileHelper.GetListFile(FileHelper.GetFirstZoneImageDirectory()).ToList());
        Assert.Equal("z " + files, string.Join(" ", sorted.Select(f => f.Name)));
        return Task.CompletedTask;
    });

    [Fact]
    public void Select_all_is_ticked_exactly_while_every_item_is() => Run(async p =>
    {
        Image("a.png");
        Image("b.png");
        var vm = await p.OpenGallery();
        await p.Tap("MultipleSelection");
        var selectAll = p.Find<CheckBox>("SelectAllChk");
        await p.Check(p.Box(0));
        await p.Check(p.Box(1));
        Assert.True(selectAll.IsChecked);
        // Unticking one row clears select-all but not the other row.
        await p.Check(p.Box(0), false);
        Assert.False(selectAll.IsChecked);
        Assert.True(vm.ImageList[1].CheckBoxSelected);
    });

    [Fact]
    public void Rename_needs_exactly_one_item_and_a_name_not_taken() => Run(async p =>
    {
        Image("a.png");
        Image("b.png");
        var vm = await p.OpenGallery();
        await p.Tap("MultipleSelection");
        await p.Check(p.Box(0));
        await p.Check(p.Box(1));
        await p.Tap("Rename");
        p.Saw("只能选择一个文件重命名");
        await p.Check(p.Box(1), false);
        // The rename prompt's answer is queued before the tap. The answer b clashes with b.png, so
        // both names must stay as they were.
        p.Answers.Enqueue("b");
        await p.Tap("Rename");
        await p.Until(() => p.Shown.Any(s => s.Contains("名称冲突")), "the name clash alert");
        await p.Lists(vm, "a.png", "b.png");
    });
}

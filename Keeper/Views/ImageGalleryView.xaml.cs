/*
 * Shows a grid of image files held by the view model and lets the user add, sort, open,
 * multi-select, rename and delete them. Every change ends by calling the view model's
 * UpateImageListAsync to reload the list. SelecitonMode switches the per-item checkbox flags and
 * the page's toolbar visibility together. Tapping an item stores its index in GlobalParamViewModel
 * before navigating to ImageViewerView. The IsAutoChecked flag keeps the select-all box and the
 * item checkboxes in step without each overwriting the other.
 */
using Keeper.Models;
using Keeper.ViewModels;
using Microsoft.Maui.Graphics.Text;
using static Keeper.Helpers.FileHelper;   //针对静态类的静态方法，才可以这样直接调用
namespace Keeper.Views;

public partial class ImageGalleryView : ContentPage
{
    protected ImageGalleryViewModel mViewModel;

    public ImageGalleryView(ImageGalleryViewModel vm)
    {
        InitializeComponent();
        mViewModel = vm;
        BindingContext = mViewModel;

    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
        // The column count is the width divided by ItemSize, truncated; for example, a width of
        // 400 and an ItemSize of 120 give 3 columns.
        FileListView.ItemsLayout = new GridItemsLayout((int)(width / mViewModel.ItemSize), ItemsLayoutOrientation.Vertical); // 根据内容宽度调整列数
    }

    private async void ImageGalleryView_Appearing(object? sender, EventArgs e)
    {
        await mViewModel.UpateImageListAsync();
        // Leaving selection mode on every appearance clears checkmarks left over from before
        // navigation.
        SelecitonMode(false);
    }
    private async void SortFileBy_Clicked(object? sender, EventArgs e)
    {
        string[] sortby = ["名称升序", "名称降序", "大小升序", "大小降序", "文件类型升序", "文件类型降序", "修改时间升序", "修改时间降序"];
        var result = await Shell.Current.DisplayActionSheet("排序", "取消", null, sortby);
        if (result == "取消" || result == null)
            return;
        // The cast relies on FileSortMode listing its values in the same order as the sortby
        // array, because the chosen label's index becomes the mode; it is saved as an integer
        // under "Sort_by".
        mViewModel.SortMode = (ImageGalleryViewModel.FileSortMode)sortby.ToList().IndexOf(result);
        Preferences.Default.Set("Sort_by", (int)mViewModel.SortMode);
        await mViewModel.UpateImageListAsync();
    }

    public async Task<FileResult?> PickAndShow(PickOptions options)
    {
        try
        {
            // Returns the picked file, or null when the user cancels or any exception is thrown.
            var result = await FilePicker.Default.PickAsync(options);
            if (result != null)
            {
                using var stream = await result.OpenReadAsync();
                _ = SaveStreamAtImageDirectory(stream, "first", Path.GetFileName(result.FullPath));
                await mViewModel.UpateImageListAsync();

            }

            return result;
        }
        catch (Exception)
        {
        }

        return null;
    }

    private void FileListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection.Count > 0)
        {
            FileGalleryInfo? file = e.CurrentSelection[0] as FileGalleryInfo;
            var fp = file?.FilePath;
            // The position in ImageList lets the viewer open at the tapped image.
            GlobalParamViewModel.ImageGalleryViewInitPos = mViewModel.ImageList.IndexOf(e.CurrentSelection[0] as FileGalleryInfo);
            Shell.Current.GoToAsync(nameof(ImageViewerView));

        }
    }

    private void AddImageClicked(object sender, EventArgs e)
    {
        // The picker runs on a thread-pool task, and its result is discarded.
        _ = Task.Run(async () => await PickAndShow(PickOptions.Images));
    }

    private void MultipleSelectionClicked(object sender, EventArgs e)
    {
        SelecitonMode(true);
    }

    private void CancleMultipleSelectionClicked(object sender, EventArgs e)
    {
        SelecitonMode(false);
    }
    private void SelecitonMode(bool value)
    {
        foreach (FileGalleryInfo fdInfo in mViewModel.ImageList)
        {
            fdInfo.CheckBoxSelectVisible = value;
            fdInfo.CheckBoxSelected = false;
        }
        CancleMultipleSelection.IsVisible = value;
        // The add, sort and multi-select buttons show only outside selection mode, while the
        // cancel button and the option bar show only inside it.
        AddImage.IsVisible = SortFileBy.IsVisible = MultipleSelection.IsVisible = !value;
        OptionBar.IsVisible = value;
        mViewModel.IsSelectionMode = value;
    }

    private async void OnDeleteClicked(object sender, EventArgs e)
    {
        if (await Shell.Current.DisplayAlert("删除文件", "你确定要删除这些文件吗？\n该操作无法撤消！", "是", "否"))
        {
            foreach (FileGalleryInfo fileGalleryInfo in mViewModel.ImageList)
            {
                if (fileGalleryInfo.CheckBoxSelected)
                {
                    // A checked entry that is a directory is deleted recursively; anything else is
                    // deleted as a file. The list is refreshed once after the loop.
                    if (Directory.Exists(fileGalleryInfo.FilePath))
                        Directory.Delete(fileGalleryInfo.FilePath, true);
                    else
                        File.Delete(fileGalleryInfo.FilePath);
                }
            }
            await mViewModel.UpateImageListAsync();
        }

    }

    private async void OnRenameClicked(object sender, EventArgs e)
    {
        int selectCounter = 0;
        FileGalleryInfo? fileGalleryInfo = null;
        string? newName;
        foreach (FileGalleryInfo fdInfo in mViewModel.ImageList)
        {
            if (fdInfo.CheckBoxSelected)
            {
                selectCounter++;
                fileGalleryInfo = fdInfo;
            }
        }

        // Renaming needs exactly one checked item. When the count is 1, fileGalleryInfo holds that
        // item, which justifies the null-forgiving use below.
        if (selectCounter != 1)
        {
            await Shell.Current.CurrentPage.DisplayAlert("", "只能选择一个文件重命名。", "确定");
            return;
        }

        var path = fileGalleryInfo!.FilePath;

        newName = await Shell.Current.DisplayPromptAsync("重命名", Path.GetFileName(path) + "\n输入新名称:\n", "确定", "取消");
        if (newName == null) return;
        // Keeps prompting until the name is non-empty and passes IsValidFileName; cancelling any
        // prompt returns null and abandons the rename.
        while (newName == "" || !mViewModel.IsValidFileName(newName))
        {
            await Shell.Current.DisplayAlert("文件名不合法", "请重新输入", "确定");
            newName = await Shell.Current.DisplayPromptAsync("重命名", Path.GetFileName(path) + "\n输入新名称:\n", "确定", "取消");
            if (newName == null) return;
        }

        if (newName != null)
        {
            await mViewModel.RenameModeAsync(path, newName);
            await Task.Run(async () => await mViewModel.UpateImageListAsync());
        }
    }
    /// <summary>
    /// False means the next select-all change was made by CheckAllChkValueCondition, not the user,
    /// so the handler only resets the flag instead of overwriting every item.
    /// </summary>
    private bool IsAutoChecked { get; set; } = true;
    private void OnSelectAllClicked(object sender, CheckedChangedEventArgs e)
    {
        if (IsAutoChecked)
        {
            foreach (FileGalleryInfo fd in mViewModel.ImageList)
            {

                fd.CheckBoxSelected = e.Value;

            }
        }
        else
        {
            IsAutoChecked = true;
        }

    }

    private void CheckAllChkValueCondition()
    {

        // The flag is cleared only when IsChecked will actually change, since setting the same
        // value raises no CheckedChanged event and the flag would then swallow the user's next
        // click. For example, with 3 of 3 items checked and the box clear, the flag goes false,
        // the box becomes checked, and the handler resets the flag without touching the items.
        if (mViewModel.NumberOfCheked == mViewModel.ImageList.Count)
        {
            if (SelectAllChk.IsChecked == false)
                IsAutoChecked = false;
            SelectAllChk.IsChecked = true;
        }
        else
        {
            if (SelectAllChk.IsChecked == true)
                IsAutoChecked = false;
            SelectAllChk.IsChecked = false;
        }


    }

    private void ImageCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Runs after every item checkbox change, so the select-all box follows the current count.
        CheckAllChkValueCondition();
    }
}

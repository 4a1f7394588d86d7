/*
 * A gallery page that shows images from the bound view model in a carousel and keeps the visible
 * file's name and path current as the item changes. Share and export both act on that stored path.
 * Export first checks storage-write permission, asking the user before going on if it is missing.
 * Saving then requests the media-save permission, writes the image to the album and reports the
 * outcome in a short toast.
 */
using Keeper.Models;
using Keeper.ViewModels;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Keeper.Controls;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using NativeMedia;


namespace Keeper.Views;

public partial class ImageViewerView : ContentPage
{
    public ImageGalleryViewModel mViewModel;

    private string currentFilePath = "";

    public ImageViewerView(ImageGalleryViewModel vm)
    {
        InitializeComponent();
        mViewModel = vm;
        BindingContext = mViewModel;
        // The carousel exists only after InitializeComponent, so the starting position is applied
        // from the shared value here.
        Swipe_pic.Position = GlobalParamViewModel.ImageGalleryViewInitPos;
    }

	protected override void OnSizeAllocated(double width, double Height)
	{
        base.OnSizeAllocated(width, Height);
    }

    private void OnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
    {
        // A null current item leaves both the label and the stored path unchanged.
        var FileGalleryInfo = (FileGalleryInfo)e.CurrentItem;
        if (FileGalleryInfo != null)
        {
            ImageNameLabel.Text = Path.GetFileName(FileGalleryInfo.FilePath);
            currentFilePath = FileGalleryInfo.FilePath;
        }
    }

    async void ShareClicked(object sender, EventArgs e)
    {
        var share = Share.Default;
        var ro = new ShareFileRequest
        {
            Title = "分享",
            File = new ShareFile(currentFilePath)
        };
        // This shares the stored path of the last item the carousel reported.
        await share.RequestAsync(ro);
    }

    async void SaveAlbum(string filePath)
    {
        // A denial shows the failure toast and returns before any save. Any exception thrown by
        // the save is caught and shows the same toast.
        if (await Permissions.RequestAsync<NativeMedia.SaveMediaPermission>() != PermissionStatus.Granted)
        {
            await Toast.Make("导出失败", ToastDuration.Short, 14).Show();
            return;
        }
        else
        {
            try
            {
                await MediaGallery.SaveAsync(MediaFileType.Image, filePath);
                await Toast.Make("导出成功", ToastDuration.Short, 14).Show();
            }
            catch
            {
                await Toast.Make("导出失败", ToastDuration.Short, 14).Show();
            }
            
        }
    }
        

    async void ExportClickedAsync(object sender, EventArgs e)
    {
        if (await Permissions.CheckStatusAsync<Permissions.StorageWrite>() != PermissionStatus.Granted)
        {
            // Cancelling the dialog ends the export with no save and no toast. Confirming goes to
            // SaveAlbum, which makes the actual permission request.
            if (await Application.Current.MainPage.DisplayAlert("", "导出至相册功能所需的存储权限未被允许，点击【确定】请求该权限。", "确定", "取消"))
            {
                SaveAlbum(currentFilePath);
            }
        }
        else
        {
            SaveAlbum(currentFilePath);
        }
    }
}

using CommunityToolkit.Mvvm.ComponentModel;
using Keeper.Helpers;
using Keeper.Models;
using Keeper.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;



#if ANDROID
using NativeMedia;
using Environment = System.Environment;
using Path = System.IO.Path;
using Android.Content;
using Android.Media;
using Android.Runtime;
using Android.Provider;
using Android;
#endif

namespace Keeper.ViewModels
{ 
    public partial class ImageGalleryViewModel : ObservableObject
    {

        public enum FileSortMode
        {
            NameAZ,
            NameZA,
            SizeSL,
            SizeLS,
            TypeAZ,
            TypeZA,
            DateON,
            DateNO,
        }

        public FileSortMode SortMode = (FileSortMode)Preferences.Default.Get<int>("Sort_by",0,null);
        [ObservableProperty]
        private bool isSelectionMode = false;
        [ObservableProperty]
        private bool isReloading = false;
        [ObservableProperty]
        private int itemSize = 100;
        [ObservableProperty]
        private bool isEmptyList = true;

        [ObservableProperty]
        private ObservableCollection<FileGalleryInfo> imageList = new ObservableCollection<FileGalleryInfo>();

        internal int SortFileComparisonFolderToFile(FileSystemInfo x, FileSystemInfo y)
        {
            if (x.GetType() == y.GetType()) return 0;
            if (x.GetType() == typeof(DirectoryInfo)) return -1;
            return 1;
        }
        
        internal int SortFileComparisonNameAZ(FileSystemInfo x, FileSystemInfo y)
        {
            int TypeComparison = SortFileComparisonFolderToFile(x, y);
            if (TypeComparison != 0) return TypeComparison;
            return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }
        internal int SortFileComparisonNameZA(FileSystemInfo x, FileSystemInfo y)
        {
            int TypeComparison = SortFileComparisonFolderToFile(x, y);
            if (TypeComparison != 0) return TypeComparison;
            return string.Compare(y.Name, x.Name, StringComparison.OrdinalIgnoreCase);
        }
        internal int SortFileComparisonSizeSL(FileSystemInfo x, FileSystemInfo y)
        {
            int TypeComparison = SortFileComparisonFolderToFile(x, y);
            if (TypeComparison != 0) return TypeComparison;
            long sizeX = 0;
            long sizeY = 0;

            if (x.GetType() == typeof(FileInfo))
            {
                sizeX = ((x as FileInfo)).Length;
            }
            if (y.GetType() == typeof(FileInfo))
            {
                sizeY = ((y as FileInfo)).Length;
            }
            if(sizeX < sizeY) return -1;
            else if (sizeX > sizeY) return 1;
            return 0;

        }
        internal int SortFileComparisonSizeLS(FileSystemInfo x, FileSystemInfo y)
        {
            int TypeComparison = SortFileComparisonFolderToFile(x, y);
            if (TypeComparison != 0) return TypeComparison;
            long sizeX = 0;
            long sizeY = 0;

            if (x.GetType() == typeof(FileInfo))
            {
                sizeX = ((x as FileInfo)).Length;
            }
            if (y.GetType() == typeof(FileInfo))
            {
                sizeY = ((y as FileInfo)).Length;
            }
            if (sizeX > sizeY) return -1;
            else if (sizeX < sizeY) return 1;
            return 0;

        }
        internal int SortFileComparisonTypeAZ(FileSystemInfo x, FileSystemInfo y)
        {
            int TypeComparison = SortFileComparisonFolderToFile(x, y);
            if (TypeComparison != 0) return TypeComparison;
            return string.Compare(x.Extension, y.Extension, StringComparison.OrdinalIgnoreCase);
        }
        internal int SortFileComparisonTypeZA(FileSystemInfo x, FileSystemInfo y)
        {
            int TypeComparison = SortFileComparisonFolderToFile(x, y);
            if (TypeComparison != 0) return TypeComparison;
            return string.Compare(y.Extension, x.Extension, StringComparison.OrdinalIgnoreCase);
        }
        internal int SortFileComparisonDateNO(FileSystemInfo x, FileSystemInfo y)
        {
            int TypeComparison = SortFileComparisonFolderToFile(x, y);
            if (TypeComparison != 0) return TypeComparison;
            return DateTime.Compare(y.LastWriteTime,x.LastWriteTime);
        }
        internal int SortFileComparisonDateON(FileSystemInfo x, FileSystemInfo y)
        {
            int TypeComparison = SortFileComparisonFolderToFile(x, y);
            if (TypeComparison != 0) return TypeComparison;
            return DateTime.Compare(x.LastWriteTime, y.LastWriteTime);
        }
        internal List<FileSystemInfo> SortFileMode(List<FileSystemInfo> fsi)
        {
            Comparison<FileSystemInfo> sortComparison = SortFileComparisonNameAZ;
            switch (SortMode)
            {
                case FileSortMode.NameAZ:
                    sortComparison = SortFileComparisonNameAZ;
                    break;
                case FileSortMode.NameZA:
                    sortComparison = SortFileComparisonNameZA;
                    break;
                case FileSortMode.SizeSL:
                    sortComparison = SortFileComparisonSizeSL;
                    break;
                case FileSortMode.SizeLS:
                    sortComparison = SortFileComparisonSizeLS;
                    break;
                case FileSortMode.TypeAZ:
                    sortComparison = SortFileComparisonTypeAZ;
                    break;
                case FileSortMode.TypeZA:
                    sortComparison = SortFileComparisonTypeZA;
                    break;
                case FileSortMode.DateNO:
                    sortComparison = SortFileComparisonDateNO;
                    break;
                case FileSortMode.DateON:
                    sortComparison = SortFileComparisonDateON;
                    break;
                default: break;
            }
            fsi.Sort(sortComparison);
            return fsi;
        }

        public int NumberOfCheked
        {
            get
            {
                int n = 0;
                foreach(FileGalleryInfo item in ImageList)
                {
                    if(item.CheckBoxSelected) n++;
                }
                return n;
            }
        }

        internal async Task UpateImageListAsync()
        {
            IsReloading = true;
            await Task.Run(async () =>
            {
                await MainThread.InvokeOnMainThreadAsync(() => this.ImageList.Clear());
                string path = Helpers.FileHelper.GetFirstZoneImageDirectory();

                List<FileSystemInfo> fileList = SortFileMode(Helpers.FileHelper.GetListFile(path).ToList());
                foreach (var info in fileList)
                {
                    await Task.Run(async () =>
                    {
                        if (info.GetType() == typeof(FileInfo))
                        {
                            await MainThread.InvokeOnMainThreadAsync(() => this.ImageList.Add(new FileGalleryInfo()
                            {
                                FilePath = info.FullName,
                                ItemShowSize = this.ItemSize,
                                fileInfo = info,
                            }));
                        }
                        else if(info.GetType() == typeof(DirectoryInfo))
                        {
                            await MainThread.InvokeOnMainThreadAsync(() => this.ImageList.Add(new FileGalleryInfo()
                            {
                                FilePath = info.FullName,
                                ItemShowSize = this.ItemSize,
                                fileInfo = info,
                            }));
                        }
                    });
                }

                if (IsSelectionMode)
                {
                    foreach (FileGalleryInfo info in ImageList)
                    {
                        info.CheckBoxSelectVisible = true;
                    }
                }
            });
            IsEmptyList = ImageList.Count == 0;
            IsReloading = false;
        }
        internal async Task RenameModeAsync(string path,string newName)
        {
            if (Directory.Exists(path))
            {
                string renamedDirectory = Path.Combine(Directory.GetParent(path).FullName, newName);

                if (Directory.Exists(renamedDirectory ) || (File.Exists(renamedDirectory)))
                {
                    Page tmp = Shell.Current.CurrentPage;
                    await tmp.Dispatcher.DispatchAsync(async () =>
                    {
                        await tmp.DisplayAlert("", "名称冲突，请选择其他名称。", "确定");
                    });
                    return;
                }

                Directory.Move(path, renamedDirectory);
                await Shell.Current.CurrentPage.DisplayAlert("", "成功", "确定");
                return;
            }
            else if (File.Exists(path))
            {
                string renamedDirectory = Path.Combine(Directory.GetParent(path).FullName, newName) + Path.GetExtension(path);

                if (Directory.Exists(renamedDirectory) || (File.Exists(renamedDirectory)))
                {
                    Page tmp = Shell.Current.CurrentPage;
                    await tmp.Dispatcher.DispatchAsync(async () =>
                    {
                        await tmp.DisplayAlert("", "名称冲突，请选择其他名称。", "确定");
                    });
                    return;
                }

                File.Move(path, renamedDirectory);
                await Shell.Current.CurrentPage.DisplayAlert("", "成功", "确定");
                return;
            }
        }
        internal bool IsValidFileName(string name)
        {
            string badChars = "|\\?*<\":>+[]/'";
            return name.IndexOfAny(badChars.ToCharArray()) == -1;
        }
    }
}

// Stand-in for NativeMedia's MediaGallery, MediaFileType and SaveMediaPermission. The phone's
// album is a folder here (MediaGallery.AlbumDirectory, by default Pictures/Keeper in the user's
// home); saving copies the file into it under a name not yet taken.
using Microsoft.Maui.ApplicationModel;

namespace NativeMedia;

public enum MediaFileType { Image, Video }

public static class MediaGallery
{
    public static string AlbumDirectory { get; set; } =
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Pictures", "Keeper");

    public static async Task SaveAsync(MediaFileType type, string filePath)
    {
        Directory.CreateDirectory(AlbumDirectory);
        var name = Path.GetFileNameWithoutExtension(filePath);
        var target = Path.Combine(AlbumDirectory, Path.GetFileName(filePath));
        for (int n = 1; File.Exists(target); n++)
            target = Path.Combine(AlbumDirectory, $"{name} ({n}){Path.GetExtension(filePath)}");

        await using var source = File.OpenRead(filePath);
        await using var album = new FileStream(target, FileMode.CreateNew);
        await source.CopyToAsync(album);
    }
}

// Granted when the album folder can be created and written, as a platform grants storage access.
public class SaveMediaPermission : Permissions.BasePermission
{
    public override Task<PermissionStatus> CheckStatusAsync()
    {
        try
        {
            Directory.CreateDirectory(MediaGallery.AlbumDirectory);
            var probe = Path.Combine(MediaGallery.AlbumDirectory, Path.GetRandomFileName());
            File.WriteAllBytes(probe, []);
            File.Delete(probe);
            return Task.FromResult(PermissionStatus.Granted);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            return Task.FromResult(PermissionStatus.Denied);
        }
    }

    public override Task<PermissionStatus> RequestAsync() => CheckStatusAsync();

    public override void EnsureDeclared() { }

    public override bool ShouldShowRationale() => false;
}

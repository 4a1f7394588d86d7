/*
 * Maps relative names onto the app's writable data directory and wraps basic file operations on
 * the results. Most path helpers go through GetWritablePath, so the work, temp, cache, first and
 * second folders all sit under FileSystem.Current.AppDataDirectory. The read helpers return an
 * empty string or null instead of throwing, while WriteByteToFile passes its errors on to the
 * caller. Image saving picks a new timestamped name whenever the target name is already taken.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Versioning;
using Microsoft.Maui.Storage;

namespace Keeper.Helpers;

public static class FileHelper
{
    public static void DeleteFile(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    public static void CopyFile(string src, string dst)
    {
        if (File.Exists(src))
        {
            File.Copy(src, dst, true);
        }
    }

    /// <summary>
    /// Deletes only the files at the top level, so subfolders and their contents stay. Returns
    /// false when the folder does not exist, and true otherwise, even if the folder held no files.
    /// </summary>
    public static bool ClearDirectory(string str)
    {
        var path = GetWritablePath(str);
        if (Directory.Exists(path))
        {
            foreach (var filename in Directory.GetFiles(path))
            {
                DeleteFile(filename);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Creates the folder, including any missing parents, and returns its full path so callers can
    /// write into it directly.
    /// </summary>
    public static string HintDirectory(string str)
    {
        var path = GetWritablePath(str);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        return path;
    }

    public static string GetWritablePath(string path)
    {
        return Path.Combine(FileSystem.Current.AppDataDirectory, path);
    }

    /// <summary>
    /// Null or empty content writes nothing, which leaves an existing file untouched. With the
    /// default Create mode, a non-empty write replaces the old contents. Errors while opening or
    /// writing are caught here and never reach the caller.
    /// </summary>
    public static void WriteStringToFile(string content, string path, FileMode mode = FileMode.Create)
    {
        try
        {
            if (!String.IsNullOrEmpty(content))
            {
                var sw = new StreamWriter(new FileStream(path, mode, FileAccess.Write, FileShare.ReadWrite));
                sw.Write(content);
                sw.Flush();
                sw.Close();
            }
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Returns an empty string when the file is missing or the read fails. FileShare.ReadWrite lets
    /// the read open a file that another handle holds for writing.
    /// </summary>
    public static string GetStringFromFile(string path)
    {
        string fileContent = "";
        if (File.Exists(path))
        {
            try
            {
                StreamReader s = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite));
                fileContent = s.ReadToEnd();
                s.Close();
            }
            catch (Exception e)
            {
            }
        }

        return fileContent;
    }

    /// <summary>
    /// Returns null when the file is missing or the read fails. The whole length is cast to int and
    /// read in one call.
    /// </summary>
    public static byte[]? GetByteFromFile(string path)
    {
        byte[]? bytes = null;
        if (File.Exists(path))
        {
            FileStream? stream = null;
            try
            {
                stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                var reader = new BinaryReader(stream);
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                bytes = reader.ReadBytes((int) reader.BaseStream.Length);
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                stream?.Close();
            }
        }

        return bytes;
    }

    /// <summary>
    /// Create truncates any existing file. The stream is closed in finally, and the error is then
    /// rethrown to the caller.
    /// </summary>
    public static void WriteByteToFile(byte[] content, string path)
    {
        FileStream? stream = null;
        try
        {
            stream = new FileStream(path, FileMode.Create);
            stream.Write(content, 0, content.Length);
            stream.Flush();
        }
        catch (Exception e)
        {
            throw;
        }
        finally
        {
            stream?.Close();
        }
    }

    /// <summary>
    /// For example, "a.png" becomes AppDataDirectory/work/a.png, and GetWorkPreviewPath gives
    /// work/preview_a.png next to it.
    /// </summary>
    public static string GetWorkPath(string fname)
    {
        return GetWritablePath($"work/{fname}");
    }

    public static string GetFirstZoneImageDirectory()
    {
        return GetWritablePath($"first/image");
    }

    public static string GetFirstZoneNoteDirectory()
    {
        return GetWritablePath($"first/note");
    }

    public static string GetSecondZoneDirectory()
    {
        return GetWritablePath($"second");
    }

    /// <summary>
    /// 删除预览图和原图
    /// </summary>
    /// <param name="fname"></param>
    public static void DeleteWorkImage(string fname)
    {
        DeleteFile(GetWorkPath(fname));
        DeleteFile(GetWorkPreviewPath(fname));
    }

    public static string GetWorkPreviewPath(string fname)
    {
        return GetWritablePath($"work/preview_{fname}");
    }

    public static string GetTempPath(string fname)
    {
        return GetWritablePath($"temp/{fname}");
    }

    public static string GetCachePath(string fname)
    {
        return GetWritablePath($"cache/{fname}");
    }

    /// <summary>
    /// Always writes temp/export.png, replacing the previous export. FileStream throws if the temp
    /// folder does not exist yet.
    /// </summary>
    public static string? SaveImageBytes4Export(byte[] buffer)
    {
        string? path = GetTempPath("export.png");
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            stream.Write(buffer, 0, buffer.Length);
            stream.Flush();
        }
        return path;
    }

    public static void SaveStreamToFile(Stream stream, string filePath)
    {
        using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
        {
            // 将流写入文件
            stream.CopyTo(fileStream);
        }
    }

    /// <summary>
    /// The target is zoneDirectory/image/fileName under app data, and an existing file is never
    /// overwritten. Instead the method calls itself with the current tick count inserted, so
    /// "cat.png" becomes "cat_&lt;ticks&gt;.png". The stream is read only by the call that actually
    /// saves.
    /// </summary>
    public static string? SaveStreamAtImageDirectory(Stream stream, string zoneDirectory, string fileName)
    {
        string filePath = Path.Combine(Path.Combine(GetWritablePath(zoneDirectory), "image"), fileName);
        if (!File.Exists(filePath))
        {
            SaveStreamToFile(stream, filePath);
            return filePath;
        }
        else
        {
            string failSaveFileName;
            failSaveFileName =
                $"{Path.GetFileNameWithoutExtension(fileName)}_{DateTime.Now.Ticks}{Path.GetExtension(fileName)}";
            return SaveStreamAtImageDirectory(stream, zoneDirectory, failSaveFileName);
        }
    }

    /// <summary>
    /// Returns an empty collection for a null or missing folder. Otherwise it adds all
    /// subdirectories first and then all files.
    /// </summary>
    public static ObservableCollection<FileSystemInfo> GetListFile(string? currentDir)
    {
        ObservableCollection <FileSystemInfo> expandFiles = new ObservableCollection<FileSystemInfo>();
        expandFiles.Clear();
        if (currentDir == null)
        {
            return expandFiles;
        }

        if (!Directory.Exists(currentDir))
        {
            return expandFiles;
        }

        string[] fileArray = Directory.GetFiles(currentDir);
        foreach (var path in Directory.GetDirectories(currentDir))
        {
            expandFiles.Add(new DirectoryInfo(path));
        }

        foreach (var file in fileArray)
        {
            expandFiles.Add(new FileInfo(file));
        }

        return expandFiles;
    }
}

/*
 * Holds one gallery entry's file and display state. Only the two checkbox properties raise
 * PropertyChanged, so bound views see selection changes but not changes to the path, file info or
 * item size.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

namespace Keeper.Models;

public class FileGalleryInfo:INotifyPropertyChanged
{
    public FileSystemInfo? fileInfo { get; set; }
    public string FilePath { get; set; }

    private bool checkBoxSelectVisible;
    public bool CheckBoxSelectVisible
    {
        get => checkBoxSelectVisible;
        set
        {
            checkBoxSelectVisible = value;
            OnPropertyChanged();
        }
    }

    private bool checkBoxSelected;
    public bool CheckBoxSelected
    {
        get => checkBoxSelected;
        set
        {
            checkBoxSelected = value;
            OnPropertyChanged();
        }
    }

    public int ItemShowSize { get; set; }

    public FileGalleryInfo()
    {
        
        FilePath = String.Empty;
    }

    /// <summary>
    /// CallerMemberName fills in the name of the calling property, so the setters can call this
    /// with no argument.
    /// </summary>
    public void OnPropertyChanged([CallerMemberName] string name = "")
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs( name));
    }

    public event PropertyChangedEventHandler? PropertyChanged;
}

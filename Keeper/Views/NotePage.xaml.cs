/*
 * Binds a Note read from a file path to the page. The constructor starts a blank note at a random
 * path in the first zone directory, and an ItemId navigation value swaps in the note at that path.
 * Save writes the editor text to that path, and delete removes the file.
 */
using Keeper.Helpers;
using Keeper.Models;
using Microsoft.Maui.Controls;
using System;
using System.IO;

namespace Keeper.Views
{
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public partial class NotePage : ContentPage
    {
        /// <summary>
        /// The value is used as a full file path, and setting it rebinds the page to a fresh Note.
        /// </summary>
        public string ItemId
        {
            set
            {
                LoadNote(value);
            }
        }

        public NotePage()
        {
            InitializeComponent();

            // 在默认区域新建笔记
            var firstAreaPath = FileHelper.GetFirstZoneNoteDirectory();
            string filename = Path.GetRandomFileName() + ".notes.txt";
            LoadNote(Path.Combine(firstAreaPath, filename));
        }

        // 保存
        private async void SaveButton_Clicked(object sender, EventArgs e)
        {
            if (BindingContext is Note note)
            {
                // Writes the editor contents, so the file for a new note first appears on disk
                // here.
                File.WriteAllText(note.Filename, TextEditor.Text);
                await CommunityToolkit.Maui.Alerts.Toast.Make("保存成功").Show();
            }
        }

        // 删除
        private async void DeleteButton_Clicked(object sender, EventArgs e)
        {
            var selection = await Shell.Current.DisplayAlert("", "确定要删除吗？", "是", "否");
            if (selection)
            {
                if (BindingContext is Note note)
                    if (File.Exists(note.Filename))
                        File.Delete(path: note.Filename);

                // Navigates back after any confirmed delete, even when no file existed.
                await Shell.Current.GoToAsync("..");
            }
        }

        private void LoadNote(string fileName)
        {
            Note note = new Note();
            note.Filename = fileName;

            // For a path with no file, as with a new note, Text and Date keep their Note defaults.
            if (File.Exists(fileName))
            {
                note.Date = File.GetCreationTime(fileName);
                note.Text = File.ReadAllText(fileName);
            }

            BindingContext = note;
        }
    }
}

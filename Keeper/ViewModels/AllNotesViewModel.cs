/*
 * Keeps an observable list of notes read from the first-zone note folder, plus a flag telling
 * whether that list is empty. The constructor fills the list at once, and LoadNotes can be called
 * again to refresh it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Keeper.Helpers;
using Keeper.Models;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Keeper.ViewModels
{
    public partial class AllNotesViewModel : ObservableObject
    {
        [ObservableProperty]
        ObservableCollection<Note> notes = new ObservableCollection<Note>();

        [ObservableProperty]
        bool isEmptyList = true;

        public AllNotesViewModel()
        {
            LoadNotes();
        }

        public void LoadNotes()
        {
            // Clearing first means a repeated call replaces the list instead of appending
            // duplicates.
            Notes.Clear();

            string firstZonePath = FileHelper.GetFirstZoneNoteDirectory();

            // The query is lazy, so each file is only read when the loop below walks it. The
            // result is sorted by last write time, oldest first.
            var query = Directory.EnumerateFiles(firstZonePath, "*.notes.txt")
                    .Select(filename => new Note()
                    {
                        Filename = filename,
                        Text = File.ReadAllText(filename),
                        Date = File.GetLastWriteTime(filename)
                    })
                    .OrderBy(note => note.Date);

            foreach (Note note in query)
                Notes.Add(note);

            // Set after the loop so it matches the final count.
            IsEmptyList = Notes.Count == 0;
        }
    }
}

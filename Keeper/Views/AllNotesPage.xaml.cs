using Keeper.Models;
using Keeper.ViewModels;

namespace Keeper.Views;

public partial class AllNotesPage : ContentPage
{
    readonly AllNotesViewModel mViewModel;

    public AllNotesPage(AllNotesViewModel vm)
    {
        InitializeComponent();
        mViewModel = vm;
        BindingContext = mViewModel;
    }

    // Reloaded on every visit, so a note saved or deleted on NotePage shows here on return.
    protected override void OnAppearing()
    {
        base.OnAppearing();
        mViewModel.LoadNotes();
    }

    async void OnAddClicked(object sender, EventArgs e)
    {
        await Shell.Current.GoToAsync(nameof(NotePage));
    }

    async void OnNoteSelected(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection.FirstOrDefault() is Note note)
        {
            // Cleared so the same note can be opened again after coming back.
            notesCollection.SelectedItem = null;
            await Shell.Current.GoToAsync($"{nameof(NotePage)}?{nameof(NotePage.ItemId)}={Uri.EscapeDataString(note.Filename)}");
        }
    }
}

/*
 * Page with a numeric keypad for entering a password of up to six digits. It compares the entry
 * with the stored password, then routes to the page chosen by
 * GlobalParamViewModel.VerifyPasswordAction.
 */
using Keeper.ViewModels;

namespace Keeper.Views;

public partial class VerifyPasswordView : ContentPage
{
	public VerifyPasswordView()
	{
		InitializeComponent();

		Title = "请输入当前密码";

		ResetUIStatus();
	}

    private void OnSelectNumber(object sender, EventArgs e)
	{
        var button = (Button)sender;
		string pressed = button.Text;

		// Further presses are ignored once six characters are entered.
		if (passwordEntry.Text.Length < 6)
			passwordEntry.Text += pressed;
	}

    private void OnDelete(object sender, EventArgs e)
    {
        // The guard keeps Substring from running on an empty entry.
        if (passwordEntry.Text.Length >= 1)
            passwordEntry.Text = passwordEntry.Text.Substring(0, passwordEntry.Text.Length - 1);
    }

    private async void OnFinishEnter(object sender, EventArgs e)
    {
        // Looks up the key that the calling page placed in PasswordKey; when nothing is stored
        // there, the empty-string default is used.
        string password = Preferences.Default.Get(GlobalParamViewModel.PasswordKey, "");

        if (passwordEntry.Text == password)
        {
            // The "../" prefix pops this page before pushing the target, so going back skips the
            // password screen. When the action is None, a match does nothing.
            if (GlobalParamViewModel.VerifyPasswordAction == VerifyPasswordActionEnum.GOTO_IMAGE_ZONE)
                await Shell.Current.GoToAsync($"../{nameof(ImageGalleryView)}");
            else if (GlobalParamViewModel.VerifyPasswordAction == VerifyPasswordActionEnum.GOTO_NOTE_ZONE)
                await Shell.Current.GoToAsync($"../{nameof(AllNotesPage)}");
            else if (GlobalParamViewModel.VerifyPasswordAction == VerifyPasswordActionEnum.RESET_PASSWORD)
                await Shell.Current.GoToAsync($"../{nameof(SetPasswordView)}");
        }
        else
        {
            await Shell.Current.CurrentPage.DisplayAlert("", "密码不匹配，请重新输入。", "确认");
            // Clears the entry after the alert so the user starts over.
            ResetUIStatus();
        }
    }

    void ResetUIStatus()
    {
        passwordEntry.Text = "";
        tipLabel.Text = "请输入六位密码";
    }
}

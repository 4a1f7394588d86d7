using Keeper.ViewModels;

namespace Keeper.Views;

public partial class SettingView : ContentPage
{
    public SettingView(SettingViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
    }

    // A PIN is reset only after the current one is entered; with none set yet it is just set.
    async void OnResetPasswordClicked(object sender, EventArgs e)
    {
        GlobalParamViewModel.PasswordKey = Constants.KEY_FIRST_ZONE_PASSWORD;
        if (GlobalParamViewModel.ExistPassword)
        {
            GlobalParamViewModel.VerifyPasswordAction = VerifyPasswordActionEnum.RESET_PASSWORD;
            await Shell.Current.GoToAsync(nameof(VerifyPasswordView));
        }
        else
        {
            await Shell.Current.GoToAsync(nameof(SetPasswordView));
        }
    }
}

/*
 * Home page that shows an agreement popup each time it appears until the policy preference is
 * true, and sends gallery and note taps to password verification or password setup. Every tap
 * handler runs through one busy flag, so taps during a pending navigation are dropped. The
 * handlers pass the preference key and the next action to later pages through static
 * GlobalParamViewModel fields.
 */
using Keeper.Views;
using CommunityToolkit.Maui.Views;
using Keeper.ViewModels;
using Microsoft.Maui.ApplicationModel;

namespace Keeper
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// True while a task from RunBusyTask is awaited; it blocks new tasks until cleared.
        /// </summary>
        bool IsBusyStatus = false;

        public MainPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // The default of false makes a fresh install see the popup.
                if (!Preferences.Default.Get("KEY_AGREE_POLICY", false))
                {
                    await Task.Delay(100);
                    var agreementPopup = new AgreementPopup();
                    await this.ShowPopupAsync(agreementPopup);
                }
            });
        }

        /// <summary>
        /// A tap arriving while an earlier task is awaited returns at once.
        /// </summary>
        private async void RunBusyTask(Func<Task> task)
        {
            if (IsBusyStatus) return;
            IsBusyStatus = true;
            await task();
            IsBusyStatus = false;
        }

        // settings view
        private void OnSettingClicked(object sender, EventArgs e)
        {
            RunBusyTask(async () =>
            {
                // Wrapped in RunBusyTask so repeated taps during this navigation are ignored.
                await Shell.Current.GoToAsync(nameof(SettingView));
            });
        }

        private void OnImageGalleryClicked(object sender, EventArgs e)
        {
            RunBusyTask(async () =>
            {
                // Check if password set.
                var firstZonePassword = Preferences.Default.Get("KEY_FIRST_ZONE_PASSWORD", "");
                // The read defaults to empty when nothing is stored; any other value means a
                // password exists, so the verify page opens with GOTO_IMAGE_ZONE as its follow-up.
                if (firstZonePassword != "")
                {
                    GlobalParamViewModel.PasswordKey = "KEY_FIRST_ZONE_PASSWORD";
                    GlobalParamViewModel.VerifyPasswordAction = VerifyPasswordActionEnum.GOTO_IMAGE_ZONE;
                    await Shell.Current.GoToAsync(nameof(VerifyPasswordView));
                }
                else
                {
                    // Only PasswordKey is set here; VerifyPasswordAction keeps whatever an earlier
                    // tap left.
                    GlobalParamViewModel.PasswordKey = "KEY_FIRST_ZONE_PASSWORD";
                    await Shell.Current.GoToAsync(nameof(SetPasswordView));
                }
            });
        }
        private void OnSecretNoteClicked(object sender, EventArgs e)
        {
            RunBusyTask(async () =>
            {
                // Check if password set.
                var firstZonePassword = Preferences.Default.Get("KEY_FIRST_ZONE_PASSWORD", "");
                // Same check as the gallery handler; only the follow-up action, GOTO_NOTE_ZONE,
                // differs.
                if (firstZonePassword != "")
                {
                    GlobalParamViewModel.PasswordKey = "KEY_FIRST_ZONE_PASSWORD";
                    GlobalParamViewModel.VerifyPasswordAction = VerifyPasswordActionEnum.GOTO_NOTE_ZONE;
                    await Shell.Current.GoToAsync(nameof(VerifyPasswordView));
                }
                else
                {
                    GlobalParamViewModel.PasswordKey = "KEY_FIRST_ZONE_PASSWORD";
                    await Shell.Current.GoToAsync(nameof(SetPasswordView));
                }
            });
        }
    }

}

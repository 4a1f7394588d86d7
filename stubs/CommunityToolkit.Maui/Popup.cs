// Stand-in for CommunityToolkit.Maui's Popup and ShowPopupAsync. A popup is shown as a modal page
// holding it, so it sits in the window's ModalStack where the app and its host can see it;
// Close removes that page and completes the ShowPopupAsync task with the result.
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        public static readonly BindableProperty SizeProperty = BindableProperty.Create(nameof(Size), typeof(Size), typeof(Popup), Size.Zero,
            propertyChanged: (b, _, n) => ((Popup)b).SetSize((Size)n));

        public static readonly BindableProperty CanBeDismissedByTappingOutsideOfPopupProperty =
            BindableProperty.Create(nameof(CanBeDismissedByTappingOutsideOfPopup), typeof(bool), typeof(Popup), true);

        readonly TaskCompletionSource<object?> closed = new();

        public Size Size { get => (Size)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }

        public bool CanBeDismissedByTappingOutsideOfPopup
        {
            get => (bool)GetValue(CanBeDismissedByTappingOutsideOfPopupProperty);
            set => SetValue(CanBeDismissedByTappingOutsideOfPopupProperty, value);
        }

        internal Task<object?> Result => closed.Task;

        void SetSize(Size size)
        {
            WidthRequest = size.Width;
            HeightRequest = size.Height;
        }

        public async void Close(object? result = null)
        {
            if (Parent is PopupPage page && page.Navigation.ModalStack.LastOrDefault() == page)
                await page.Navigation.PopModalAsync(false);
            closed.TrySetResult(result);
        }
    }

    public static class PopupExtensions
    {
        public static async Task<object?> ShowPopupAsync(this Page page, Popup popup)
        {
            await page.Navigation.PushModalAsync(new PopupPage(popup), false);
            return await popup.Result;
        }
    }
}

namespace CommunityToolkit.Maui.Extensions
{
    // The modal page a popup is shown in. The back button (the phone's way to tap outside)
    // closes the popup only when it allows dismissal. It lives in this namespace because
    // AgreementPopup.xaml.cs imports it, and a namespace with no type does not exist for it.
    sealed class PopupPage : ContentPage
    {
        public PopupPage(Popup popup)
        {
            BackgroundColor = Color.FromRgba(0, 0, 0, 0.4);
            Content = popup;
        }

        protected override bool OnBackButtonPressed()
        {
            if (((Popup)Content).CanBeDismissedByTappingOutsideOfPopup)
                ((Popup)Content).Close();
            return true;
        }
    }
}

/*
 * A consent popup: accepting saves a preference flag and closes it, declining asks for
 * confirmation and may quit, and two tap handlers show the agreement pages in WebviewPopups.
 */
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;

namespace Keeper.Views;

public partial class AgreementPopup : Popup
{
	public AgreementPopup()
	{
		InitializeComponent();
	}

	void OnOKButtonClicked(object? sender, EventArgs e)
	{
		// The flag is saved before Close so acceptance is recorded.
		Preferences.Default.Set("KEY_AGREE_POLICY", true);
		Close();
	}
	async void OnCancelButtonClicked(object? sender, EventArgs e)
	{
		var answer = await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert("友情提醒", "拒绝\"隐私和服务协议\"将无法使用我们的App。", "结束程序", "返回协议");
		// DisplayAlert returns true for its accept button, which quits the app; the other button
		// leaves this popup open.
		if (answer)
		{
			Application.Current.Quit();
		}
	}
    void UserAgreementClick(object sender, TappedEventArgs e)
    {
        var popup = new WebviewPopup("UserAgreement.html");
        Application.Current.MainPage.ShowPopupAsync(popup);
    }
    void PrivatePolicyClick(object sender, TappedEventArgs e)
    {
		var popup = new WebviewPopup("PrivatePolicy.html");
		Application.Current.MainPage.ShowPopupAsync(popup);
    }
}

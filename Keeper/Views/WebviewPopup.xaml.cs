/*
 * Popup that shows a web view loading the path given to the constructor.
 */
using CommunityToolkit.Maui.Views;

namespace Keeper.Views;

public partial class WebviewPopup : Popup
{
	public WebviewPopup(string htmlPath)
	{
		InitializeComponent();

		webView.Source = htmlPath;
	}
}

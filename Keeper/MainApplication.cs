/*
 * Android application entry point that passes the native handle to the base class and hands MAUI
 * startup to MauiProgram.CreateMauiApp.
 */
using Android.App;
using Android.Runtime;

namespace Keeper;

[Application]
public class MainApplication : MauiApplication
{
	public MainApplication(IntPtr handle, JniHandleOwnership ownership)
		: base(handle, ownership)
	{
	}

	protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}

// Stand-in for CommunityToolkit.Maui's Toast and ToastDuration. With no platform to draw it, a
// shown toast is raised as the Toast.Shown event, which the host prints and tests record.
namespace CommunityToolkit.Maui.Core
{
    public enum ToastDuration { Short, Long }

    public interface IToast
    {
        string Text { get; }
        Task Show(CancellationToken token = default);
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    using CommunityToolkit.Maui.Core;

    public class Toast : IToast
    {
        public static event Action<IToast>? Shown;

        public string Text { get; private init; } = "";

        // How long and how large a toast is only matters to a screen, which there is none of here.
        public static IToast Make(string message, ToastDuration duration = ToastDuration.Short, double textSize = 14)
            => new Toast { Text = message };

        public Task Show(CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            Shown?.Invoke(this);
            return Task.CompletedTask;
        }
    }
}

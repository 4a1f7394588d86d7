using System.Collections.Concurrent;

namespace KeeperHost;

// The app's one UI thread, as a platform has: a loop that runs posted work in order. It is the
// SynchronizationContext and the MAUI dispatcher on that thread. An exception thrown by an
// async void handler ends up here and is kept in Errors, where a phone would crash.
public sealed class UiThread : SynchronizationContext, IDispatcher, IDispatcherProvider
{
    readonly BlockingCollection<Action> work = new();
    readonly Thread thread;

    public List<Exception> Errors { get; } = [];
    volatile bool running;
    public bool Busy => running || work.Count > 0;
    public DateTime LastBusy { get; private set; }

    public UiThread()
    {
        thread = new Thread(() =>
        {
            SetSynchronizationContext(this);
            foreach (var action in work.GetConsumingEnumerable())
            {
                running = true;
                try { action(); }
                catch (Exception e) { Errors.Add(e); }
                LastBusy = DateTime.UtcNow;
                running = false;
            }
        }) { IsBackground = true, Name = "UI" };
        thread.Start();
    }

    // Runs f on this thread and blocks the caller until it is done.
    public void Run(Func<Task> f)
    {
        var done = new TaskCompletionSource();
        work.Add(async () =>
        {
            try { await f(); done.SetResult(); }
            catch (Exception e) { done.SetException(e); }
        });
        done.Task.GetAwaiter().GetResult();
    }

    public override void Post(SendOrPostCallback d, object? state) => work.Add(() => d(state));

    public override void Send(SendOrPostCallback d, object? state)
    {
        if (!IsDispatchRequired) d(state);
        else Run(() => { d(state); return Task.CompletedTask; });
    }

    public bool IsDispatchRequired => Thread.CurrentThread != thread;

    public bool Dispatch(Action action) { work.Add(action); return true; }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => Dispatch(action));
        return true;
    }

    public IDispatcherTimer CreateTimer() => new Timer(this);

    public IDispatcher? GetForCurrentThread() => IsDispatchRequired ? null : this;

    sealed class Timer(UiThread ui) : IDispatcherTimer
    {
        System.Threading.Timer? timer;

        public TimeSpan Interval { get; set; }
        public bool IsRepeating { get; set; } = true;
        public bool IsRunning => timer != null;
        public event EventHandler? Tick;

        public void Start() => timer ??= new System.Threading.Timer(_ => ui.Dispatch(OnTick), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        void OnTick()
        {
            if (!IsRunning) return;
            if (!IsRepeating) Stop();
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}

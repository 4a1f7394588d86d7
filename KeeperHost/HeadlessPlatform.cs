using System.Reflection;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Views;
using Keeper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Handlers;

namespace KeeperHost;

// Does for the Keeper app what Android would on a phone, with no screen: a UI thread and
// dispatcher, preferences, a data folder, share, dialogs answered from Answers, a window, and
// handlers that draw nothing. The user's side (taps, typing, back) is here too.
public sealed class HeadlessPlatform
{
    public static readonly UiThread Ui = new();
    static HeadlessPlatform? current;

    static HeadlessPlatform()
    {
        DispatcherProvider.SetCurrent(Ui);
#pragma warning disable CS0612 // AgreementPopup's FontSize="Title" still goes through this service
        DependencyService.RegisterSingleton<IFontNamedSizeService>(new FontSizes());
#pragma warning restore CS0612
        Toast.Shown += t => current?.Show($"toast: {t.Text}");
    }

    readonly string root;
    MauiContext context = null!;
    Page? shown;
    string? printed;

    HeadlessPlatform(string root) => this.root = root;

    public Queue<string?> Answers { get; } = new();   // the user's answers to the next dialogs
    public List<string> Shown { get; } = [];          // every dialog, toast and share, in order
    public bool QuitRequested { get; private set; }
    public Action<string>? Log { get; set; }
    public Window Window { get; private set; } = null!;
    public Shell Shell => (Shell)Window.Page!;
    public Page Page => Window.Navigation.ModalStack.LastOrDefault() ?? Shell.CurrentPage;
    public Popup? Popup => (Page as ContentPage)?.Content as Popup;

    // Starts the app in a fresh data folder under root and runs the user's part on the UI thread.
    public static void Run(string root, Func<HeadlessPlatform, Task> user, Action<string>? log = null)
    {
        Directory.CreateDirectory(root);
        var platform = current = new HeadlessPlatform(root) { Log = log };
        Ui.Errors.Clear();
        Ui.Run(async () =>
        {
            platform.Launch();
            await user(platform);
        });
        if (Ui.Errors.Count > 0)
            throw new AggregateException("The app threw on the UI thread", Ui.Errors);
    }

    void Launch()
    {
        SetInternal(typeof(FileSystem), "SetCurrent", new Folder(root));
        SetInternal(typeof(Preferences), "SetDefault", new MemoryPreferences());
        SetInternal(typeof(Share), "SetDefault", new RecordingShare(this));
        NativeMedia.MediaGallery.AlbumDirectory = Path.Combine(root, "album");

        var services = new HostServices(MauiProgram.CreateMauiApp().Services, this);
        context = new MauiContext(services);
        var app = services.GetRequiredService<IApplication>();
        var terminate = new CommandMapper<IElement, IElementHandler> { ["Terminate"] = (_, _, _) => QuitRequested = true };
        Attach((Element)app, new ElementStub(terminate));
        Window = (Window)app.CreateWindow(new ActivationState(context));
        Attach(Window, new ElementStub());
        Attach(Shell, new ViewStub());
        ((IWindow)Window).Created();
        ((IWindow)Window).Activated();
        Shell.Navigated += (_, _) => ShowPage();
        ((IShellContentController)Shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
        ShowPage();
        Print();
    }

    // What a platform does for the page it puts on screen: give it a handler, and let a carousel
    // show the item at its position.
    void ShowPage()
    {
        var page = Page;
        if (page == shown) return;
        shown = page;
        if (page.Handler == null) Attach(page, new ViewStub());
        foreach (var carousel in page.GetVisualTreeDescendants().OfType<CarouselView>())
            if (carousel.ItemsSource is System.Collections.IList items && carousel.Position < items.Count)
                carousel.CurrentItem = items[carousel.Position];
    }

    // Prints the page (or popup) as it shows, when that differs from the last print.
    void Print()
    {
        if (Log == null) return;
        var screen = $"page: {(Popup ?? (Element)Page).GetType().Name} {Page.Title} {Screen()}";
        if (screen != printed) Log(printed = screen);
    }

    void Attach(Element element, IElementHandler handler)
    {
        ((ElementHandler)handler).SetMauiContext(context);
        element.Handler = handler;
    }

    static void SetInternal(Type type, string method, object value) =>
        type.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [value]);

    internal void Show(string text)
    {
        Shown.Add(text);
        Log?.Invoke(text);
    }

    // ---- the user's side ----

    // Finds an element of the current page by x:Name or by its text.
    public T Find<T>(string nameOrText) where T : Element
    {
        var page = Page;
        if (((Element?)Popup ?? page).FindByName(nameOrText) is T named) return named;
        return page.GetVisualTreeDescendants().OfType<T>().FirstOrDefault(e => Text(e) == nameOrText)
            ?? throw new InvalidOperationException($"No {typeof(T).Name} '{nameOrText}' on {page.GetType().Name}");
    }

    // The texts of the labels on screen, and a list's rows: their texts, an image by its file name.
    string Screen() => string.Join(" | ", Page.GetVisualTreeDescendants().Where(e => IsShown((Element)e)).SelectMany(Texts));

    static IEnumerable<string> Texts(IVisualTreeElement e) => e switch
    {
        Label { Text.Length: > 0 } l => [l.Text.ReplaceLineEndings(" ")],
        CollectionView { ItemsSource: System.Collections.IEnumerable items } list =>
            ["[" + string.Join("; ", items.Cast<object>().Select(i => RowText(Row(list, i)))) + "]"],
        _ => [],
    };

    static string RowText(View row) => string.Join(" ", row.GetVisualTreeDescendants()
        .Select(e => e switch { Label l => l.Text, Image { Source: FileImageSource f } => Path.GetFileName(f.File), _ => null })
        .Where(t => !string.IsNullOrEmpty(t)));

    static string? Text(object e) => e switch { Button b => b.Text, Label l => l.Text, _ => null };

    // Taps a button, image button, toolbar item or tappable label, then waits until the app is idle.
    public async Task Tap(string nameOrText)
    {
        var item = Page.ToolbarItems.FirstOrDefault(t => t.Text == nameOrText);
        if (item != null) ((IMenuItemController)item).Activate();
        else
        {
            var view = Find<View>(nameOrText);
            if (!IsShown(view)) throw new InvalidOperationException($"'{nameOrText}' is not visible or enabled");
            if (view is IButton button) button.Clicked();
            else
                foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                    typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!
                        .Invoke(tap, [view, null]);
        }
        await Settle();
    }

    static bool IsShown(Element? e)
    {
        for (; e != null; e = e.Parent)
            if (e is VisualElement { IsVisible: false } or VisualElement { IsEnabled: false }) return false;
        return true;
    }

    public async Task TypeDigits(string digits)
    {
        foreach (var d in digits) await Tap(d.ToString());
    }

    // Ticks or clears a check box, as a tap on it would.
    public async Task Check(CheckBox box, bool value = true)
    {
        if (!IsShown(box)) throw new InvalidOperationException("The check box is not visible or enabled");
        box.IsChecked = value;
        await Settle();
    }

    // Taps the index-th item of a list (by x:Name).
    public async Task Select(string list, int index)
    {
        var view = Find<SelectableItemsView>(list);
        view.SelectedItem = ((System.Collections.IList)view.ItemsSource)[index];
        await Settle();
    }

    // Builds the row a list shows for its index-th item, as the platform does when it is in view.
    public View Cell(string list, int index)
    {
        var view = Find<ItemsView>(list);
        var cell = Row(view, ((System.Collections.IList)view.ItemsSource)[index]);
        view.AddLogicalChild(cell);
        return cell;
    }

    static View Row(ItemsView list, object item)
    {
        var cell = (View)list.ItemTemplate.CreateContent();
        cell.BindingContext = item;
        return cell;
    }

    // The phone's back button: a modal page (or popup) first, else the Shell's stack.
    public async Task Back()
    {
        var modal = Window.Navigation.ModalStack.LastOrDefault();
        if (modal == null) Shell.SendBackButtonPressed();
        else if (!modal.SendBackButtonPressed()) await Window.Navigation.PopModalAsync();
        await Settle();
    }

    // Waits until the UI thread has had nothing to do for a moment and the page shows no busy
    // indicator (a list loading, for at most 10 s), then prints the page if it changed.
    public async Task Settle()
    {
        var until = DateTime.UtcNow.AddSeconds(10);
        do await Task.Run(() =>
        {
            while (Ui.Busy || DateTime.UtcNow - Ui.LastBusy < TimeSpan.FromMilliseconds(60)) Thread.Sleep(10);
        });
        while (DateTime.UtcNow < until && Page.GetVisualTreeDescendants().OfType<ActivityIndicator>().Any(a => a.IsRunning));
        Print();
    }

    // Waits for something the app does in the background or after a delay.
    public async Task Until(Func<bool> done, string what)
    {
        for (var waited = 0; !done(); waited += 20)
        {
            if (waited > 10_000) throw new TimeoutException($"Timed out waiting for {what}");
            await Task.Delay(20);
        }
        await Settle();
    }

    // ---- dialogs, answered from Answers (no answer left = cancel) ----

    async Task<bool> Alert(Page page, AlertArguments a)
    {
        await Task.Yield();
        if (a.Accept == null)
        {
            Show($"alert: {a.Title} {a.Message} [{a.Cancel}]");
            return false;
        }
        return Answer($"alert: {a.Title} {a.Message} [{a.Accept} / {a.Cancel}]") == a.Accept;
    }

    async Task<string> ActionSheet(Page page, ActionSheetArguments a)
    {
        await Task.Yield();
        return Answer($"sheet: {a.Title} [{string.Join(" / ", a.Buttons)} / {a.Cancel}]") ?? a.Cancel;
    }

    async Task<string> Prompt(Page page, PromptArguments a)
    {
        await Task.Yield();
        return Answer($"prompt: {a.Title} {a.Message.Trim()} [{a.Accept} / {a.Cancel}]")!;
    }

    string? Answer(string dialog)
    {
        var answer = Answers.Count > 0 ? Answers.Dequeue() : null;
        Show($"{dialog} -> {answer ?? "(cancel)"}");
        return answer;
    }

    // The app's services, plus the dialogs a platform supplies (MAUI looks them up by key).
    sealed class HostServices(IServiceProvider app, HeadlessPlatform platform) : IKeyedServiceProvider
    {
        public object? GetService(Type type) => app.GetService(type);

        public object? GetKeyedService(Type type, object? key) => key switch
        {
            "Microsoft.Maui.Controls.DisplayAlert" => new Func<Page, AlertArguments, Task<bool>>(platform.Alert),
            "Microsoft.Maui.Controls.DisplayActionSheet" => new Func<Page, ActionSheetArguments, Task<string>>(platform.ActionSheet),
            "Microsoft.Maui.Controls.DisplayPrompt" => new Func<Page, PromptArguments, Task<string>>(platform.Prompt),
            _ => ((IKeyedServiceProvider)app).GetKeyedService(type, key),
        };

        public object GetRequiredKeyedService(Type type, object? key) =>
            GetKeyedService(type, key) ?? throw new InvalidOperationException($"No {type} for key {key}");
    }

    sealed class ViewStub() : ViewHandler<IView, object>(new PropertyMapper<IView>())
    {
        protected override object CreatePlatformView() => new();
    }

    sealed class ElementStub(CommandMapper? commands = null) : ElementHandler<IElement, object>(new PropertyMapper<IElement>(), commands)
    {
        protected override object CreatePlatformElement() => new();
    }

    sealed class Folder(string root) : IFileSystem
    {
        public string CacheDirectory => Path.Combine(root, "cache");
        public string AppDataDirectory => Path.Combine(root, "data");
        public Task<Stream> OpenAppPackageFileAsync(string filename) =>
            Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppContext.BaseDirectory, filename)));
        public Task<bool> AppPackageFileExistsAsync(string filename) =>
            Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, filename)));
    }

    sealed class MemoryPreferences : IPreferences
    {
        readonly Dictionary<(string?, string), object?> values = [];
        public bool ContainsKey(string key, string? sharedName = null) => values.ContainsKey((sharedName, key));
        public void Remove(string key, string? sharedName = null) => values.Remove((sharedName, key));
        public void Clear(string? sharedName = null)
        {
            foreach (var k in values.Keys.Where(k => k.Item1 == sharedName).ToList()) values.Remove(k);
        }
        public void Set<T>(string key, T value, string? sharedName = null) => values[(sharedName, key)] = value;
        public T Get<T>(string key, T defaultValue, string? sharedName = null) =>
            values.TryGetValue((sharedName, key), out var v) && v is T t ? t : defaultValue;
    }

    sealed class RecordingShare(HeadlessPlatform platform) : IShare
    {
        public Task RequestAsync(ShareTextRequest request) => Send(request.Text);
        public Task RequestAsync(ShareFileRequest request) => Send(request.File?.FullPath);
        public Task RequestAsync(ShareMultipleFilesRequest request) =>
            Send(string.Join(", ", request.Files?.Select(f => f.FullPath) ?? []));

        Task Send(string? what)
        {
            platform.Show($"share: {what}");
            return Task.CompletedTask;
        }
    }

#pragma warning disable CS0612
    sealed class FontSizes : IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro or NamedSize.Caption => 12,
            NamedSize.Small => 14,
            NamedSize.Large => 22,
            NamedSize.Header or NamedSize.Title => 24,
            _ => 16,
        };
    }
#pragma warning restore CS0612
}

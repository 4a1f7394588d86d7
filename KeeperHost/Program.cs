using KeeperHost;

// Starts the Keeper app with no screen and does its main jobs as a user would, printing each
// page once loaded (its labels and list rows), dialog (with the answer given), toast and share.
// The app's data goes to a fresh folder, or to the one given as the first argument.
var root = args.FirstOrDefault() ?? Path.Combine(Path.GetTempPath(), "keeper-host-" + Environment.ProcessId);
const string Pin = "123456";

HeadlessPlatform.Run(root, async p =>
{
    await p.Until(() => p.Popup != null, "the agreement popup");
    await p.Tap("《用户协议》");
    await p.Back();
    await p.Tap("同意");

    await p.Tap("图片保险箱");          // first visit: set the PIN, then confirm it
    for (var i = 0; i < 2; i++)
    {
        await p.TypeDigits(Pin);
        await p.Tap("√");
    }
    await p.Tap("图片保险箱");
    await p.TypeDigits(Pin);
    await p.Tap("√");
    p.Answers.Enqueue("修改时间升序");
    await p.Tap("SortFileBy");
    await p.Back();

    await p.Tap("私密记事本");
    await p.TypeDigits(Pin);
    await p.Tap("√");
    await p.Tap("新建");
    p.Find<Editor>("TextEditor").Text = "first note";
    await p.Tap("保存");
    await p.Back();
    await p.Back();

    await p.Tap("设置");
}, Console.WriteLine);

Console.WriteLine($"app data: {root}");

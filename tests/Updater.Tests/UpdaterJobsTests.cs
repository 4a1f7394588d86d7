/*
 * Runs the updater form end to end. Each test installs a compiled fake keeper under
 * HOME/Keeper/Data/Exe/Current, publishes another version on a LocalServer and runs fUpdater with
 * Ui answering its boxes. It then checks the boxes shown, which version started and the files left
 * behind. A started fake writes into started.txt in its working directory, so StartedVersion sees
 * it only when keeper runs from Current.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Tests;
using Updater;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Updater.Tests
{
    /// <summary>
    /// The Updater's jobs (U1-U5), each run through fUpdater as Updater.exe runs it,
    /// against an update server on 127.0.0.1. HOME must be a temporary folder (tests/run.sh sets it).
    /// </summary>
    public class UpdaterJobsTests : IDisposable
    {
        readonly string core;
        readonly LocalServer server = new LocalServer();

        public UpdaterJobsTests()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The recursive delete below runs only after this check that HOME lies under the temp
            // path.
            Assert.True(home.StartsWith(Path.GetTempPath().TrimEnd('/')), "HOME must be a temporary folder, not " + home);
            core = Path.Combine(home, "Keeper", "Data", "Exe");
            if (Directory.Exists(core))
                Directory.Delete(core, true);
            Directory.CreateDirectory(Path.Combine(core, "Current"));
            // The doubled slash reaches the server inside the request path, where Serve collapses
            // it, so these URLs are answered from server.Folder/keeperupdater.
            Updater.Properties.Settings.Default["UpdateServer"] = server.Root + "keeperupdater//";
            Directory.CreateDirectory(Path.Combine(server.Folder, "keeperupdater"));
        }

        public void Dispose()
        {
            server.Dispose();
        }

        static byte[] FakeKeeper(string version)
        {
            string exe = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".exe");
            var parameters = new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe };
            // Compiles a one-class program whose only work is to write "version|config file path"
            // to started.txt, relative to its working directory.
            CompilerResults result = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(parameters,
                "class P { static void Main() { System.IO.File.WriteAllText(\"started.txt\", \"" + version +
                "|\" + System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile); } }");
            // A compile error fails the test here rather than later as a missing marker.
            Assert.Empty(result.Errors);
            return File.ReadAllBytes(exe);
        }

        string Current(string name) { return Path.Combine(core, "Current", name); }

        void Install(string version)
        {
            File.WriteAllBytes(Current("keeper.exe"), FakeKeeper(version));
            // The manifest holds the version on its first line and then one file name per line,
            // and it lists itself.
            File.WriteAllText(Current("manifest.txt"), version + "\nkeeper.exe\nmanifest.txt\n");
        }

        void Publish(string version, string manifest = null)
        {
            // A custom manifest replaces only the manifest text; keeper.exe is still published
            // with the given version.
            server.Put("keeperupdater/manifest.txt", manifest ?? version + "\nkeeper.exe\nmanifest.txt\n");
            server.Put("keeperupdater/keeper.exe", FakeKeeper(version));
        }

        Ui RunUpdater(params string[] answers)
        {
            var ui = new Ui(answers);
            // Application.Run blocks until the form closes, and the boxes it shows use up the
            // answers in order.
            ui.Run(() => Application.Run(new fUpdater()));
            return ui;
        }

        string StartedVersion(int seconds = 20)
        {
            string marker = Current("started.txt");
            // Polls every 100 ms, so the default of 20 seconds allows up to 200 checks.
            for (int i = 0; i < seconds * 10 && !File.Exists(marker); i++)
                Thread.Sleep(100);
            // A short pause gives the fake keeper time to finish writing before the file is read.
            Thread.Sleep(200);
            if (!File.Exists(marker))
                return null;
            // Mono finds keeper.exe.config (keeper's binding redirects) only by a path with the platform's separator.
            string[] started = File.ReadAllText(marker).Split('|');
            Assert.Equal(Current("keeper.exe.config"), started[1]);
            return started[0];
        }

        [Fact]
        public void U1_WithoutAllowFile_StartsCurrentVersionWithoutNetwork()
        {
            Install("5");
            Publish("6");

            Ui ui = RunUpdater();

            Assert.Equal("5", StartedVersion());
            Assert.Empty(ui.Shown);
            // Zero requests shows the server was never contacted without allow.txt.
            Assert.Equal(0, server.Requests);
        }

        [Fact]
        public void U2_U4_NewerVersionOnline_AsksAndNoRunsCurrentVersion()
        {
            Install("5");
            File.WriteAllText(Current("allow.txt"), "");
            Publish("6");

            Ui ui = RunUpdater("No");

            Assert.Contains("There is a newer version available", Assert.Single(ui.Shown));
            Assert.Equal("5", StartedVersion());
            Assert.StartsWith("5", File.ReadAllText(Current("manifest.txt")));
        }

        [Fact]
        public void U3_Yes_DownloadsBacksUpOldVersionAndRunsNewOne()
        {
            Install("5");
            File.WriteAllText(Current("allow.txt"), "");
            Publish("6");

            RunUpdater("Yes");

            Assert.Equal("6", StartedVersion());
            Assert.StartsWith("6", File.ReadAllText(Current("manifest.txt")));
            // The replaced version is kept in a folder named after it, core/5, and the Download
            // folder is left without keeper.exe.
            Assert.StartsWith("5", File.ReadAllText(Path.Combine(core, "5", "manifest.txt")));
            Assert.True(File.Exists(Path.Combine(core, "5", "keeper.exe")));
            Assert.False(File.Exists(Path.Combine(core, "Download", "keeper.exe")));
        }

        [Fact]
        public void U4_Cancel_RunsNothingAndChangesNothing()
        {
            Install("5");
            File.WriteAllText(Current("allow.txt"), "");
            Publish("6");

            Ui ui = RunUpdater("Cancel");

            Assert.Single(ui.Shown);
            // Waits only 3 s, since nothing is expected to start after Cancel.
            Assert.Null(StartedVersion(3));
            Assert.StartsWith("5", File.ReadAllText(Current("manifest.txt")));
        }

        [Fact]
        public void U5_NoApplication_SaysSoAndOffersTheUpdate()
        {
            File.WriteAllText(Current("allow.txt"), "");
            // The manifest names version 6 but keeper.exe is absent, so the updater finds no
            // application.
            File.WriteAllText(Current("manifest.txt"), "6\nkeeper.exe\nmanifest.txt\n");
            Publish("6");

            Ui ui = RunUpdater("OK", "Yes");

            Assert.Equal(2, ui.Shown.Count);
            Assert.Contains("don't have any version", ui.Shown[0]);
            Assert.Contains("There is a newer version available", ui.Shown[1]);
            Assert.Equal("6", StartedVersion());

            // Without allow.txt no manifest is read, so Yes has no files to fetch: it says so again and asks again.
            File.Delete(Current("allow.txt"));
            // Removing keeper.exe and the marker makes the second run again find no application,
            // and any new start would show as a fresh marker.
            File.Delete(Current("keeper.exe"));
            File.Delete(Current("started.txt"));
            // Shown[2] is the repeated no-version box, and Cancel on the fourth box ends the run
            // without starting anything.
            ui = RunUpdater("OK", "Yes", "OK", "Cancel");
            Assert.Equal(4, ui.Shown.Count);
            Assert.Contains("don't have any version", ui.Shown[2]);
            Assert.Null(StartedVersion(1));
        }

        [Fact]
        public void ServerUnreachable_RunsCurrentVersion()
        {
            Install("5");
            File.WriteAllText(Current("allow.txt"), "");
            // Points the updater away from the LocalServer; the test then expects no box and
            // version 5 to start.
            Updater.Properties.Settings.Default["UpdateServer"] = "http://127.0.0.1:9/";

            Ui ui = RunUpdater();

            Assert.Empty(ui.Shown);
            Assert.Equal("5", StartedVersion());
        }

        [Fact]
        public void ManifestEntryOutsideTheFolder_IsNotDownloaded()
        {
            Install("5");
            File.WriteAllText(Current("allow.txt"), "");
            Publish("6", "6\nkeeper.exe\n../../outside.txt\nmanifest.txt\n");
            server.Put("outside.txt", "x");

            RunUpdater("Yes");

            Assert.Equal("6", StartedVersion());
            Assert.False(File.Exists(Path.Combine(core, "outside.txt")));
            // Current/../.. resolves to HOME/Keeper/Data, and core is Current/.., so neither
            // parent of Current received the entry while the other files still updated to 6.
            Assert.False(File.Exists(Path.Combine(core, "Current", "..", "..", "outside.txt")));
        }
    }
}

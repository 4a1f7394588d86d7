using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using CoreUtilities;
using Xunit;

namespace Oblazo.Tests
{
    /// <summary>
    /// Paths, UserInfo, Log and the event table. HOME is a temporary folder (tests/run.sh sets it).
    /// </summary>
    public class CoreUtilitiesTests
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N"));

        enum Kind { [Description("Plain note")] NOTE, TABLE }

        [Fact]
        public void Paths_UseTheOverrideFolder_AndMakeTheFoldersTheStartNeeds()
        {
            Paths.OverridePathForUSBDrive = folder;
            try
            {
                var paths = new Paths();
                Assert.Equal(folder, paths.DataPath);
                Assert.Equal(Path.GetTempPath().TrimEnd('/'), Paths.CORE_PATH);
                foreach (string made in new[] { paths.SettingsPath, paths.PagePath, paths.QueryPath, paths.SubmissionPath, paths.TemplatePath })
                    Assert.True(Directory.Exists(made), made);
                Assert.True(Directory.Exists(paths.PagePathComplete(Kind.TABLE)));
            }
            finally { Paths.OverridePathForUSBDrive = ""; }

            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Assert.Equal(Path.Combine(home, "Keeper", "Data"), new Paths().DataPath);
            Assert.Equal(Path.Combine(home, "Keeper"), Paths.CORE_PATH);
        }

        [Fact]
        public void UserInfo_IsSavedAndLoaded_WithDefaultsBeforeTheFirstSave()
        {
            File.Delete(Path.Combine(new Paths().SettingsPath, "userinfo.xml"));
            UserInfo info = UserInfo.LoadUserInfo();
            Assert.Equal(UserInfo.UserMode.NORMAL, info.userMode);
            Assert.True(info.ShowTitleBar);
            Assert.Null(info.GetPageTemplateName(Kind.NOTE));

            info.LastNotebook = "Novel";
            info.MainWindowMaximized = true;
            info.KeywordFormSize = new System.Drawing.Size(640, 480);
            info.Heading1Text = "Arial, 18pt, style=Bold";
            info.PageTemplates = new[] { "NOTE=Blank Note" };
            UserInfo.SaveUserInfo(info);

            info = UserInfo.LoadUserInfo();
            Assert.Equal("Novel", info.LastNotebook);
            Assert.True(info.MainWindowMaximized);
            Assert.Equal(480, info.KeywordFormSize.Height);
            Assert.Equal(18, info.Heading1.Size);
            Assert.True(info.Heading1.Bold);
            Assert.Equal("Blank Note", info.GetPageTemplateName(Kind.NOTE));
            Assert.Null(info.GetPageTemplateName(Kind.TABLE));
        }

        [Fact]
        public void Log_WritesItsFile_AndSendsEachLine_UnlessLoggingIsOff()
        {
            string file = Path.Combine(folder, "logs", "keeperlog.txt");
            var log = new Log(file, false, true);
            string sent = null;
            log.SendLog += (s, e) => sent = e.Text;
            log.ToLog("first start");
            log.ToLog("duplicate row", logType.ERROR, false);
            log.CloseLog();
            log = new Log(file, false, true);
            log.ToLog("second start");
            log.CloseLog();

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(3, lines.Length);
            Assert.EndsWith("INFO first start", lines[0]);
            Assert.EndsWith("ERROR duplicate row", lines[1]);
            Assert.Equal(lines[1], sent);

            new Log(file, true, false).ToLog("not written");
            Assert.Equal(3, File.ReadAllLines(file).Length);
            new Log(file, true, true).CloseLog();
            Assert.Empty(File.ReadAllLines(file));
        }

        [Fact]
        public void EventTable_CountsADaysEvents_AndSumsAPagesTime()
        {
            Incentives.path.DataDirectory = Directory.CreateDirectory(folder).FullName;
            Assert.Null(Incentives.EventTable.getRow(DateTime.Now, 11));
            Incentives.EventTable.Add("1", "", 0, 0, 11, DateTime.Now, null);
            var row = Incentives.EventTable.getRow(DateTime.Now, 11);
            Incentives.EventTable.UpdateRow((int.Parse(row[Incentives.EventTable.F_DATA].ToString()) + 1).ToString(), "", 0, 0, 11, DateTime.Now);
            Assert.Equal("2", Incentives.EventTable.getRow(DateTime.Now, 11)[Incentives.EventTable.F_DATA]);

            DateTime finishedOn = new DateTime(2020, 5, 1);
            Incentives.EventTable.Add("Chapter 1", "", 30, 0, 0, finishedOn.AddDays(-1), null);
            Incentives.EventTable.Add("Ch1", "", 15, 0, 4, finishedOn, null);
            Incentives.EventTable.Add("Chapter 2", "", 99, 0, 4, finishedOn.AddDays(1), null);
            int minutes = 0;
            DateTime finished = DateTime.Today;
            Incentives.EventTable.GetAliasInformation(new ArrayList { "Chapter 1", "Ch1" }, ref minutes, ref finished);
            Assert.Equal(45, minutes);
            Assert.Equal(finishedOn, finished);
            Assert.Contains("Ch1", Incentives.EventTable.GetDataAsTextString(finishedOn));
            Assert.DoesNotContain("Chapter", Incentives.EventTable.GetDataAsTextString(finishedOn));
        }

        [Fact]
        public void UniqueFileName_SkipsTakenNames_AndGivesUpWhenNoneIsFree()
        {
            Directory.CreateDirectory(folder);
            for (int i = 0; i < 9; i++)
                File.WriteAllText(Path.Combine(folder, "File" + i + ".xml"), "");
            Assert.Equal("File9.xml", General.MakeUniqueFileNameForDirectory(folder, "File", "xml", 1, 200));
            File.WriteAllText(Path.Combine(folder, "File9.xml"), "");
            Assert.ThrowsAny<Exception>(() => General.MakeUniqueFileNameForDirectory(folder, "File", "xml", 1, 200));
        }

        [Fact]
        public void StartImages_LoadFromTheLibrary_AndABackupCopiesTheWholeTree()
        {
            var library = typeof(General.smartpoint).Assembly;
            using (var box = General.ResizeImage(General.GetImageFromResource(library, "CoreUtilities.Resources.orangebox.jpg"), .5f))
                Assert.Equal(8, box.Width);
            Assert.NotNull(General.GetImageFromResource(library, "CoreUtilities.Resources.lock.jpg"));
            string data = Path.Combine(folder, "Data");
            Assert.True(General.CopyXMLFileFromEmbeddedResource(library, "CoreUtilities.Resources.lock.jpg", Path.Combine(data, "settings", "lock.jpg")));
            Assert.False(General.CopyRTFFileFromEmbeddedResource(library, "Oblazo.missing.rtf", Path.Combine(data, "missing.rtf")));
            File.WriteAllText(Path.Combine(data, "PageIndex.xml"), "index");

            var progress = new System.Windows.Forms.ProgressBar();
            General.Copy(new DirectoryInfo(data), new DirectoryInfo(Path.Combine(folder, "Backup", "01_01_2020")), "*.*", "*.*", true, 100, progress);
            Assert.Equal("index", File.ReadAllText(Path.Combine(folder, "Backup", "01_01_2020", "PageIndex.xml")));
            Assert.True(File.Exists(Path.Combine(folder, "Backup", "01_01_2020", "settings", "lock.jpg")));
            Assert.Equal(2, progress.Value);
        }

        [Fact]
        public void DeSerialize_GivesNullForAMissingOrBrokenFile()
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "broken.xml");
            Assert.Null(General.DeSerialize(file, typeof(UserInfo)));
            File.WriteAllText(file, "<UserInfo><userMode>");
            Assert.Null(General.DeSerialize(file, typeof(UserInfo)));
        }

        [Fact]
        public void EnumDescriptions_AndTextBetweenMarkers_ReadBack()
        {
            Assert.Equal(new[] { "Plain note", "TABLE" }, EnumDescConverter.GetEnumAsStringArray(typeof(Kind)));
            Assert.Equal(Kind.NOTE, EnumDescConverter.GetEnumValue(typeof(Kind), "Plain note"));
            Assert.Equal(Kind.TABLE, EnumDescConverter.GetEnumValue(typeof(Kind), "TABLE"));

            Assert.Equal("female", General.SubStringBetween("Name: Ann\nGender: female\nAge", "Gender: ", "\n"));
            Assert.Equal("3", General.SubStringBetween("Priority: 3", "Priority: ", "\n"));
            Assert.Equal("", General.SubStringBetween("Name: Ann", "Alias: ", "\n"));
        }
    }
}

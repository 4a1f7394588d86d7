/*
 * Checks the versioned backup class and one refused code string, each test in a fresh temporary
 * folder. Each backup test writes a chapter file through Chapter and points a SimpleBackupClass at
 * a Versions folder with project "pages". It then archives the chapter and inspects the stored
 * copies, the index file and the version list.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using interfaceTester;
using SimpleBackup;
using Xunit;

namespace Oblazo.Tests
{
    public class SimpleBackupTests
    {
        /// <summary>
        /// A new GUID per test-class instance, and xUnit makes one instance per test, so copies
        /// left by one test never count in another's assertions.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N"));

        string Chapter(string text)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "ch1.rtf");
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void BK1_ArchivesAVersion_AndSkipsAnUnchangedFile()
        {
            string file = Chapter("first draft");
            var backup = new SimpleBackupClass(Path.Combine(folder, "Versions"), "pages");

            Assert.True(backup.UpdateInArchive(file));
            // Version names carry the time to the second, as the pattern in BK2 shows, so after a
            // wait of over a second a new copy would get a distinct name; a single copy afterwards
            // means the unchanged file was skipped.
            Thread.Sleep(1100);
            Assert.False(backup.UpdateInArchive(file));

            string[] copies = Directory.GetFiles(Path.Combine(folder, "Versions", "pages"), "*_ch1.rtf");
            Assert.Equal("first draft", File.ReadAllText(Assert.Single(copies)));
            Assert.True(File.Exists(Path.Combine(folder, "Versions", "pages", "index.dat")));
        }

        [Fact]
        public void BK2_ListsEachVersionWithItsDate()
        {
            string file = Chapter("first draft");
            var backup = new SimpleBackupClass(Path.Combine(folder, "Versions"), "pages");
            // Before anything is archived the list is empty rather than null.
            Assert.Empty(backup.GetListOfVersionsForFile(file));

            backup.UpdateInArchive(file);
            Thread.Sleep(1100);
            File.WriteAllText(file, "second, longer draft");
            Assert.True(backup.UpdateInArchive(file));

            ArrayList versions = backup.GetListOfVersionsForFile(file);
            Assert.Equal(2, versions.Count);
            foreach (simpleListStorage version in versions)
            {
                // sItem holds the timestamp as year, month, day, hour, minute and second joined by
                // underscores, and sTag is the path of the stored copy.
                Assert.Matches(@"^\d{4}_\d\d_\d\d_\d\d_\d\d_\d\d$", version.sItem);
                Assert.True(File.Exists(version.sTag));
            }
        }

        [Fact]
        public void MissingFileOrEmptyProject_IsRefused()
        {
            // An empty project name throws before anything is written, since the folder is still
            // absent afterwards; a file that does not exist is refused with false rather than an
            // exception.
            Assert.ThrowsAny<Exception>(() => new SimpleBackupClass(folder, ""));
            Assert.False(Directory.Exists(folder));
            var backup = new SimpleBackupClass(folder, "pages");
            Assert.False(backup.UpdateInArchive(Path.Combine(folder, "missing.rtf")));
        }
    }

    public class RegistrationTests
    {
        [Fact]
        public void AMadeUpCodeIsRefused()
        {
            Assert.False(DrawingTest.Lockbox.Floodgates("ABCD-1234-EFGH-5678"));
        }
    }
}

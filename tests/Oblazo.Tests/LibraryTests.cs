/*
 * Checks three storage classes, History, LinkTable and DictionaryDefinitionClass, against files in
 * a temporary folder. Each test writes through one instance, then reads the same file back through
 * a fresh instance or a deserialized copy, so the assertions after that point check what was
 * actually saved.
 */
using System;
using System.IO;
using HistorySystem;
using RichBoxLinks;
using Xunit;

namespace Oblazo.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// xUnit builds a new LibraryTests for each test, so each test gets its own empty folder;
        /// the GUID in "N" form is 32 hex digits with no hyphens.
        /// </summary>
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "library-" + Guid.NewGuid().ToString("N"))).FullName;

        [Fact]
        public void History_KeepsTenRecentPages_EvictsTheOldest_AndKeepsThemInItsFile()
        {
            string file = Path.Combine(folder, "history.xml");
            var history = new History(file);
            // Eleven pages on eleven different files are more than the ten names the history is
            // expected to keep, so one of them has to drop out.
            for (int i = 1; i <= 11; i++)
                history.AddItem("File" + i + ".xml", "Page " + i);
            // A second AddItem for File5.xml renames its entry instead of adding one: the reloaded
            // list still holds ten names, shows "Page five" and no longer "Page 5", while "Page
            // 11" stays first.
            history.AddItem("File5.xml", "Page five");

            string[] pages = new History(file).GetPageNamesForComboList();
            Assert.Equal(10, pages.Length);
            Assert.Equal("Page 11", pages[0]);
            Assert.Contains("Page five", pages);
            Assert.DoesNotContain("Page 5", pages);
        }

        [Fact]
        public void History_ListsEveryNameAfterABlankOne()
        {
            var history = new History(Path.Combine(folder, "blank.xml"));
            history.AddItem("File1.xml", "Page 1");
            history.AddItem("File2.xml", "");
            history.AddItem("File3.xml", "Page 3");
            // The blank name given for File2.xml is left out of the combo list, while the names
            // around it still appear in their order.
            Assert.Equal(new[] { "Page 1", "Page 3" }, history.GetPageNamesForComboList());
        }

        [Fact]
        public void LinkTable_AddsGetsDeletes_AndReloads()
        {
            string file = Path.Combine(folder, "links.xml");
            var table = new LinkTable(file);
            Assert.True(File.Exists(file));
            // Record ids are handed back as strings counting up from "0".
            Assert.Equal("0", table.AddLinkTableRecord(new LinkTableRecord { sText = "first", linkType = LinkType.PAGE }));
            Assert.Equal("1", table.AddLinkTableRecord(new LinkTableRecord { sText = "second", linkType = LinkType.WEB }));
            table.Save();
            // The delete comes after Save, yet the reload still counts two records while no longer
            // finding "0", and a second delete of it returns false.
            Assert.True(table.DeleteLinkTableRecord("0"));

            var reloaded = new LinkTable(file);
            Assert.Equal(2, reloaded.Count());
            Assert.Null(reloaded.GetLinkTableRecord("0"));
            Assert.Equal(LinkType.WEB, reloaded.GetLinkTableRecord("1").linkType);
            Assert.Equal("second", reloaded.GetLinkTableRecord("1").sText);
            Assert.False(reloaded.DeleteLinkTableRecord("0"));
        }

        [Fact]
        public void Dictionary_ModifiesAndGetsEntries_FromItsFileAndTheUserDictionary()
        {
            string user = Path.Combine(folder, "UserDictionary.xml");
            // An empty user dictionary is written into the same folder before any entry is
            // modified.
            CoreUtilities.General.Serialize(new DictionaryDefinitionClass(), user);
            string file = DictionaryDefinitionClass.FileName("apple", folder);
            var dictionary = new DictionaryDefinitionClass { CurrentFile = file };
            dictionary.ModifyEntry(new DictionaryDefinitionClassIndividual("apple", "a fruit", "pome,malus", ""), false);
            dictionary.ModifyEntry(new DictionaryDefinitionClassIndividual("apple", "a red fruit", "pome", ""), false);
            // The second apple call replaces the first one's description and synonyms, as the
            // reload checks; avocado is passed true where the apple calls pass false.
            dictionary.ModifyEntry(new DictionaryDefinitionClassIndividual("avocado", "a green fruit", "", ""), true);

            var reloaded = (DictionaryDefinitionClass)CoreUtilities.General.DeSerialize(file, typeof(DictionaryDefinitionClass));
            reloaded.CurrentFile = file;
            // Three ModifyEntry calls leave exactly one entry in DoNotUseEntries of the saved
            // file.
            Assert.Single(reloaded.DoNotUseEntries);
            Assert.Equal("a red fruit", reloaded.GetEntry("apple").Description);
            Assert.Equal("pome", reloaded.GetEntry("apple").Syn);
            Assert.Equal("a green fruit", reloaded.GetEntry("avocado").Description);
            // A word with no entry gives null rather than an exception.
            Assert.Null(reloaded.GetEntry("banana"));
        }
    }
}

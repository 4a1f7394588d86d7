/*
 * Tests for the page model classes that set their values through the property descriptors and type
 * converters the property grid uses, write each page to XML with General.Serialize in a temporary
 * folder and read it back with General.DeSerialize. Round trips are checked by comparing the
 * string each converter shows before and after. Table tests roll on rows split from
 * "range|result|next table|modifier" strings and resolve next tables through the GetFilename
 * event. Tests that need a message loop or dialogs run inside Ui.Run. Some tests change
 * process-wide state: ClassSubtypes.BasePath, and the current directory, which is put back in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CoreUtilities;
using Tests;
using Xunit;
using static Oblazo._Header;

namespace Oblazo.Tests
{
    public class PageModelTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own empty folder with a
        /// fresh GUID name.
        /// </summary>
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pages-" + Guid.NewGuid().ToString("N"))).FullName;

        // A value of each kind of field, entered as text the way the property grid shows it.
        static readonly Dictionary<Type, object> entered = new Dictionary<Type, object> {
            { typeof(string), "Grey" }, { typeof(int), 21 }, { typeof(double), 1.5 }, { typeof(bool), true },
            { typeof(DateTime), new DateTime(2020, 3, 4) }, { typeof(System.Drawing.Color), System.Drawing.Color.Red },
            { typeof(classPageCoin.CoinStruct), new classPageCoin.CoinStruct("Gold") } };

        /// <summary>
        /// Only browsable, writable properties whose type has an entry in the table are changed.
        /// Each value goes to an invariant string and back through the property's own converter, so
        /// what is stored is what that converter parses from typed text. The page itself is
        /// returned so calls can be chained.
        /// </summary>
        static T Edit<T>(T page)
        {
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(page))
                if (p.IsBrowsable && !p.IsReadOnly && entered.TryGetValue(p.PropertyType, out object value))
                    p.SetValue(page, p.Converter.ConvertFromInvariantString(p.Converter.ConvertToInvariantString(value)));
            return page;
        }

        /// <summary>
        /// Files are numbered by how many files the folder already holds, so each call writes a new
        /// file: the first is File0.xml, the next File1.xml.
        /// </summary>
        object SaveAndRead(object page, Type readAs)
        {
            string file = Path.Combine(folder, "File" + Directory.GetFiles(folder).Length + ".xml");
            General.Serialize(page, file);
            return General.DeSerialize(file, readAs);
        }

        /// <summary>
        /// Properties whose converter cannot make a string compare as "", so a round trip does not
        /// check them.
        /// </summary>
        static string Shown(object page, PropertyDescriptor p)
        {
            return p.Converter.CanConvertTo(typeof(string)) ? p.Converter.ConvertToInvariantString(p.GetValue(page)) : "";
        }

        /// <summary>
        /// Descriptors come from the original page and are applied to the read-back object, which
        /// the IsType check has just shown to be the same class. The failure message names the
        /// property and gives both strings.
        /// </summary>
        object AssertReadsBack(object page, Type readAs)
        {
            object back = SaveAndRead(page, readAs);
            Assert.IsType(page.GetType(), back);
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(page))
                Assert.True(Shown(page, p) == Shown(back, p), p.Name + ": " + Shown(page, p) + " / " + Shown(back, p));
            return back;
        }

        [Theory]
        [InlineData(pagetype.NOTE)] [InlineData(pagetype.IMAGE)] [InlineData(pagetype.TABLE)] [InlineData(pagetype.CULTURE)]
        [InlineData(pagetype.NATION)] [InlineData(pagetype.FAITH)] [InlineData(pagetype.MARKET)] [InlineData(pagetype.PEOPLE)]
        [InlineData(pagetype.PROJECT)] [InlineData(pagetype.SPECIES)] [InlineData(pagetype.LETTER)] [InlineData(pagetype.COIN)]
        public void EachPageType_IsSavedAndReadBackAsItsClassWithItsValues(pagetype type)
        {
            // Edit sets every string field to "Grey" first, and then Page and RichText are
            // overwritten with the test's own values.
            classPageMiddle page = Edit(GetNewObjectByPageType(type));
            page.Page = "Mars";
            page.RichText = @"{\rtf1 red planet}";
            Assert.Equal(type, page.PageType);
            // The file is read back as the class that GetClassTypeByPageType gives for the same
            // type.
            Assert.Equal(page.RichText, ((classPageMiddle)AssertReadsBack(page, GetClassTypeByPageType(type))).RichText);
        }

        [Theory]
        [InlineData(typeof(classSubmission))] [InlineData(typeof(classPageModern))] [InlineData(typeof(classPageLinktable))]
        public void PagesWithoutAPageType_AreSavedAndReadBackAsTheirClass(Type cls)
        {
            // These classes are made with their parameterless constructors, because no page type
            // selects them.
            AssertReadsBack(Edit(Activator.CreateInstance(cls)), cls);
        }

        [Fact]
        public void OtherSpellings_NameTheSameType_AndFilesKeepTheFirstName()
        {
            // Several names share one enum value: MARKET, the alias t_0200_Market and lowercase
            // market are all 2.
            Assert.Equal(pagetype.MARKET, pagetype.t_0200_Market);
            Assert.Equal(2, (int)pagetype.market);
            var market = new classPageMarket { PageType = pagetype.t_0200_Market };
            string file = Path.Combine(folder, "market.xml");
            General.Serialize(market, file);
            // Writing a page whose type was set through the alias still puts the name MARKET in
            // the file.
            Assert.Contains("<PageType>MARKET</PageType>", File.ReadAllText(file));
            File.WriteAllText(file, File.ReadAllText(file).Replace(">MARKET<", ">t_0200_Market<"));
            // A file holding the alias name reads back as MARKET. The cast shows that
            // classPageMarket can be used as a classPageNote.
            Assert.Equal(pagetype.MARKET, ((classPageNote)General.DeSerialize(file, typeof(classPageMarket))).PageType);

            // LinkType works the same way: web is written as WEB, and the older name URLLink reads
            // back as WEB.
            General.Serialize(new LinkTableRecord { linkType = LinkType.web }, file);
            Assert.Contains("<linkType>WEB</linkType>", File.ReadAllText(file));
            File.WriteAllText(file, File.ReadAllText(file).Replace(">WEB<", ">URLLink<"));
            Assert.Equal(LinkType.WEB, ((LinkTableRecord)General.DeSerialize(file, typeof(LinkTableRecord))).linkType);
        }

        [Fact]
        public void APageCopiedAsAnotherType_KeepsItsCommonFields()
        {
            var note = new classPageMiddle { Page = "Elves", RichText = "tall", PageType = pagetype.SPECIES };
            // The copy gets the class for the note's PageType and carries over Page, RichText and
            // the type.
            var species = Assert.IsType<classPageSpecies>(GetNewObjectByPageTypeAndCopy(note));
            Assert.Equal(new[] { "Elves", "tall" }, new[] { species.Page, species.RichText });
            Assert.Equal(pagetype.SPECIES, species.PageType);
        }

        /// <summary>
        /// Each row string is split on '|' into cells of the first data table, in the order roll
        /// range, result, next table name, modifier.
        /// </summary>
        static classPageTable Table(string title, params string[] rows)
        {
            var table = new classPageTable { Title = title };
            foreach (string row in rows)
                table.dataSource.Tables[0].Rows.Add(row.Split('|'));
            return table;
        }

        [Fact]
        public void Table_RollsOnItsRows_AndFollowsNextTableWithTheModifier()
        {
            string moodFile = Path.Combine(folder, "mood.xml");
            Table("and", "1-3|calm", "4-6|angry").Save(moodFile);
            var hero = Table("Hero is", "1-3|brave|Mood|10", "4 - 6|shy|Mood|10");
            // Only the name "Mood" resolves to a file. Any other name gets Header.error.
            hero.GetFilename += (s, e) => e.Message == "Mood" ? moodFile : Header.error;

            // The hero row can roll either way, and the "4 - 6" range shows that spaces around the
            // dash still parse. A +10 modifier lifts any roll on the 1 to 6 mood table above its
            // last row, so the second line is always "and angry".
            Assert.Contains(hero.GenerateAllResults(), new[] { "Hero is brave\nand angry\n", "Hero is shy\nand angry\n" });
            // After generating, nextTable has been cleared.
            Assert.Null(hero.nextTable);
        }

        [Fact]
        public void Table_ARollBelowEveryRowTakesTheFirst_AndOneAboveIsCutToTheLast()
        {
            // There is a gap at 4. A roll of -20 falls below every row and gives the first row. A
            // roll of 20 falls above every row and is cut to the last. The leading space comes
            // from the empty title.
            var table = Table("", "1-3|low", "5|mid", "6|high");
            Assert.Equal(" low\n", table.GenerateResult(-20).sResult);
            Assert.Equal(" high\n", table.GenerateResult(20).sResult);
        }

        [Fact]
        public void Table_EmptyOrBroken_GivesWhatItCan_AndSaysWhatIsWrong()
        {
            var ui = new Ui();
            string empty = null, broken = null;
            ui.Run(() =>
            {
                // A table with no rows gives "" and adds no message. Ui.Shown holds only the
                // broken table's two messages.
                empty = Table("Hero").GenerateAllResults();
                var table = Table("Hero", "x|odd");
                table.nextTable = "Gone";
                // The row "x" does not parse as a range, yet its result is still used. The missing
                // table "Gone" is reported rather than thrown.
                broken = table.GenerateAllResults();
            });
            Assert.Equal("", empty);
            Assert.Equal("Hero odd\n", broken);
            Assert.Equal(new[] { Header.InvalidRow + "0" + Header.Space + "x", "Gone missing?" }, ui.Shown);
        }

        [Fact]
        public void Species_ConvertsHeightAndWeight_GivesTheHeightRange_AndKeepsItsMeasures()
        {
            // Heights become whole inches: 150/2.54 = 59.05 gives 59, and 180/2.54 = 70.87 gives
            // 70. 220 pounds becomes 99 in WeightMax.
            var elf = new classPageSpecies { HeightMinCent = 150, HeightMaxCent = 180, WeightMaxPounds = 220 };
            Assert.Equal(new[] { 59, 70, 99 }, new[] { elf.HeightMinCentInches, elf.HeightMaxCentInches, elf.WeightMax });
            // 59 inches is shown as 4'11 and 70 inches as 5'10.
            Assert.Equal("4'11 - 5'10", elf.HeightRange);
            var back = (classPageSpecies)SaveAndRead(elf, typeof(classPageSpecies));
            // After reading back, the centimetres are kept and the weight is held as the converted
            // 99.
            Assert.Equal(new[] { 150, 180, 99 }, new[] { back.HeightMinCent, back.HeightMaxCent, back.WeightMax });
        }

        [Fact]
        public void Submission_CountsItsDaysOut_UntilTheReply()
        {
            var sub = new classSubmission { DateSent = DateTime.Today.AddDays(-10), ReplyType = classSubmission.DEFAULT_REPLYTYPE };
            // While ReplyType is the default, days are counted from DateSent to today: 10.
            Assert.Equal(10, sub.DaysOut);
            sub.ReplyType = "Rejected";
            sub.DateReplied = DateTime.Today.AddDays(-6);
            // Once there is a reply, days are counted to DateReplied: from -10 to -6 gives 4.
            Assert.Equal(4, sub.DaysOut);
        }

        [Fact]
        public void Market_IsReading_UnlessOnHiatusOrOutsideItsReadingPeriod()
        {
            var market = new classPageMarket();
            Assert.True(market.Reading());
            market.HasReadingPeriod = true;
            market.ReadingPeriodStart = DateTime.Today.AddDays(-1);
            market.ReadingPeriodEnd = DateTime.Today;
            // A period that ends today still counts as reading, so the end day is included.
            Assert.True(market.Reading());
            market.ReadingPeriodEnd = DateTime.Today.AddDays(-1);
            Assert.False(market.Reading());
            market.HasReadingPeriod = false;
            market.OnHiatus = true;
            // A hiatus stops reading even with no reading period set.
            Assert.False(market.Reading());
        }

        [Fact]
        public void Coin_TurnsATypedNameIntoACoin_AndKeepsItsValue()
        {
            var page = new classPageCoin();
            PropertyDescriptor coin = TypeDescriptor.GetProperties(page)["Coin2"];
            // The Coin2 converter builds a coin from typed text. Its Modifier is then set through
            // the converter's sub-properties, as the expanded grid row would do.
            object silver = coin.Converter.ConvertFromString("Silver");
            coin.Converter.GetProperties(silver)["Modifier"].SetValue(silver, 0.1f);
            coin.SetValue(page, silver);
            Assert.Equal("Silver", coin.Converter.ConvertToString(page.Coin2));
            var back = (classPageCoin)SaveAndRead(page, typeof(classPageCoin));
            Assert.Equal(new object[] { "Silver", 0.1f }, new object[] { back.Coin2.Label, back.Coin2.Modifier });
        }

        [Fact]
        public void CultureAndNation_StartWithTheirQuestionRow_FaithWithItsDeityRow()
        {
            // A Nation built from a classPageMiddle gets the same starting row as a new one. All
            // three keep that single row through a save and a read.
            foreach (classPageTable page in new classPageTable[] { new classPageCulture(), new classPageNation(), new classPageNation(new classPageMiddle()) })
            {
                var back = (classPageTable)SaveAndRead(page, page.GetType());
                Assert.Equal(new object[] { "test question", "test answer" }, Assert.Single(back.dataSource.Tables[0].Select()).ItemArray);
            }
            var faith = new classPageFaith();
            Assert.Equal(new[] { Header.Deity, "_", "__" }, faith.Columns);
            Assert.Single(faith.dataSource.Tables[0].Select());
        }

        [Fact]
        public void People_OffersTheSavedArchetypes()
        {
            // BasePath is static, so this setting stays for any later test. The trailing separator
            // is needed because the path is joined by concatenation.
            ClassSubtypes.BasePath = folder + Path.DirectorySeparatorChar;
            var archetypes = new ArchetypeListConverter();
            Assert.Empty(archetypes.GetStandardValues(null));
            ClassSubtypes list = ClassSubtypes.LoadUserInfo("archetypes");
            list.Add("Mentor");
            list.Add("Trickster");
            General.Serialize(list, Path.Combine(folder, "archetypes.xml"));
            // The converter returns the list saved after its first call, so it does not keep the
            // earlier empty result.
            Assert.Equal(new[] { "Mentor", "Trickster" }, archetypes.GetStandardValues(null).Cast<string>());

            // A living person's page keeps no death date after the birth, so the age counts to the day it is read.
            var person = (classPagePeople)SaveAndRead(new classPagePeople { DateOfBirth = new DateTime(1990, 5, 6) }, typeof(classPagePeople));
            // Read back, a page given only a birth date has a death date no later than the birth.
            Assert.True(person.DateOfDeath <= person.DateOfBirth);
            person.DateOfDeath = new DateTime(2000, 5, 6);
            person.DateOfBirth = new DateTime(1980, 5, 6);
            // With a death date set, Age counts from birth to death: 1980-05-06 to 2000-05-06 is
            // 20.
            Assert.Equal(20, person.Age);
        }

        [Fact]
        public void Modern_WorksOutItsValuesFromTheRulesTables_AndSkipsAMissingOne()
        {
            // The rules tables are found through DataPath and the current directory, so both point
            // at the test output folder. The old current directory is put back in finally because
            // it is shared by the whole process.
            string dir = AppDomain.CurrentDomain.BaseDirectory, cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                var hero = new classPageModern { DataPath = dir, Strength = 14, Dexterity = 14, Armor = "Leather" };
                hero.Classes = new[] { "Hero", "Hero" };
                hero.Attack1 = new attack { Weapon = "Knife", Type = "Melee" };
                Assert.Equal(" Hero (2)", hero.ClassSummary);
                Assert.Equal(15, hero.StrengthCalculated);
                Assert.Equal(new[] { "2", "16" }, new[] { hero.AttackRating, hero.Defense });
                hero.Armor = "";
                // Without armor, Defense drops from 16 to 14.
                Assert.Equal("14", hero.Defense);
                hero.Armor = "Leather";
                Assert.Equal(new[] { 0, 3, 0 }, new[] { hero.Fortitude, hero.Reflex, hero.Will });
                Assert.Equal("Knife +4 Melee (1d4 + 2) Critical (19-20) Range (10 ft)", hero.AttackOneDetails);
                hero.MakeCharacter(true);
                Assert.InRange(int.Parse(hero.Health), 2, 16);

                hero.Classes = new[] { "Nobody" };
                // A class with no rules entry still shows in the summary, and it adds 0 to the
                // attack rating.
                Assert.Equal(new[] { " Nobody (1)", "0" }, new[] { hero.ClassSummary, hero.AttackRating });

                // Under Override, an edited Defense is the one shown.
                hero.Override = true;
                hero.Defense = "20";
                Assert.Equal("20", hero.Defense);
            }
            finally { Environment.CurrentDirectory = cwd; }
        }

        /// <summary>
        /// Walks the whole control tree and clicks every button whose text, with the '&amp;'
        /// mnemonic marker removed, is "Open". ToList copies each child list first, because a click
        /// can close the form while the walk is still going.
        /// </summary>
        static void ClickOpen(Control control)
        {
            foreach (Control c in control.Controls.Cast<Control>().ToList())
                if (c is Button && c.Text.Replace("&", "") == "Open") ((Button)c).PerformClick(); else ClickOpen(c);
        }

        // Runs the property's editor as the grid does when its [...] button is pressed.
        static void PickFile(object page, string property, string file)
        {
            // The grid is only built to get real grid items. The walk climbs to the root and then
            // searches two levels down, category and then property, for the named property.
            GridItem item = new PropertyGrid { SelectedObject = page }.SelectedGridItem;
            while (item.Parent != null) item = item.Parent;
            item = item.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(c => c.PropertyDescriptor.Name == property);
            var editor = (UITypeEditor)item.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
            // The grid item is passed as both the context and the service provider, as the grid
            // passes them, and the given file is passed in as the current value.
            item.PropertyDescriptor.SetValue(page, editor.EditValue((ITypeDescriptorContext)item, (IServiceProvider)item, file));
        }

        [Fact]
        public void ImageAndRace_ArePickedFromFilesThroughTheirEditors()
        {
            string picture = Path.Combine(folder, "map.png"), rules = Path.Combine(folder, "Elf.xml");
            // The empty files only have to exist so that the editors can be given real paths.
            File.WriteAllText(picture, "");
            File.WriteAllText(rules, "");
            var image = new classPageImage();
            var modern = new classPageModern();
            new Ui().Run(() =>
            {
                // Every 300 ms the timer presses Open on each open form, which closes the dialogs
                // the editors show so that EditValue can return.
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) ClickOpen(f); };
                timer.Start();
                PickFile(image, "Image", picture);
                PickFile(modern, "Race", rules);
            });
            Assert.Equal(picture, image.Image);
            // Race keeps the rules file's name without its folder or extension.
            Assert.Equal("Elf", modern.Race);
        }
    }
}

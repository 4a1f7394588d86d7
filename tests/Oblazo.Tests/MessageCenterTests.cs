/*
 * Tests MessageCenter's download of messages from a local server, and the MessageList that shows
 * the ones on disk. The constructor points the MessageServer setting at the server's "messages"
 * folder and builds the center on a temporary data folder. checkMessages reads the server's
 * header.txt and fetches from "keeper" only the listed names not yet in the local Messages folder.
 * The list tests write message files with Save, then show a MessageList that reads them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using messageCenterTool;
using Tests;
using Xunit;

namespace Oblazo.Tests
{
    public class MessageCenterTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own data folder, so local messages never carry over between
        /// tests.
        /// </summary>
        readonly string data = Path.Combine(Path.GetTempPath(), "msg-" + Guid.NewGuid().ToString("N"));
        readonly LocalServer server = new LocalServer();
        readonly MessageCenter center;

        public MessageCenterTests()
        {
            Oblazo.Properties.Settings.Default["MessageServer"] = server.Root + "messages//";
            // Message files are served from "messages/keeper", so that folder must exist before
            // anything is put there.
            Directory.CreateDirectory(Path.Combine(server.Folder, "messages", "keeper"));
            center = new MessageCenter(data);
        }

        public void Dispose()
        {
            server.Dispose();
        }

        string Local(string name)
        {
            return Path.Combine(data, "MessageCenter", "Messages", name);
        }

        void Save(string name, string title, string deleted = "")
        {
            new classMessage { Title = title, Sender = "Editor", Text = "<p>Hello &amp; welcome</p>", Deleted = deleted }.SaveAs(Local(name));
        }

        [Fact]
        public void M1_DownloadsOnlyTheMessagesNotHereYet()
        {
            server.Put("messages/header.txt", "a.xml\nb.xml\n");
            server.Put("messages/keeper/a.xml", "served a");
            server.Put("messages/keeper/b.xml", "served b");
            File.WriteAllText(Local("a.xml"), "local a");

            // a.xml is already local, so only b.xml is fetched, and the local a.xml keeps its
            // text.
            Assert.True(center.checkMessages());
            Assert.Equal("local a", File.ReadAllText(Local("a.xml")));
            Assert.Equal("served b", File.ReadAllText(Local("b.xml")));
            Assert.True(File.Exists(Path.Combine(data, "MessageCenter", "Header.txt")));

            // Nothing is new now, so only the header is read again: 2 requests from the first
            // check plus 1 makes 3.
            Assert.False(center.checkMessages());
            Assert.Equal(3, server.Requests);
        }

        [Fact]
        public void ANameEscapingMessagesIsSkipped()
        {
            // "../evil.xml" would land outside Messages, so it is skipped and never requested:
            // header plus c.xml makes 2.
            server.Put("messages/header.txt", "../evil.xml\nc.xml\n");
            server.Put("messages/keeper/c.xml", "served c");

            Assert.True(center.checkMessages());
            Assert.False(File.Exists(Path.Combine(data, "MessageCenter", "evil.xml")));
            Assert.True(File.Exists(Local("c.xml")));
            Assert.Equal(2, server.Requests);
        }

        [Fact]
        public void AMissingFileIsLoggedAndReportsNothingNew()
        {
            // With no header.txt served, the failed request is logged as a WebException and
            // nothing counts as new.
            Assert.False(center.checkMessages());
            Assert.Contains("WebException", center.Log);

            server.Put("messages/header.txt", "gone.xml\n");
            Assert.False(center.checkMessages());
            Assert.False(File.Exists(Local("gone.xml")));
        }

        /// <summary>
        /// Runs body on the UI thread with the list inside a shown form, after it has loaded the
        /// messages from disk.
        /// </summary>
        void WithList(Action<MessageList, ListBox, richHtml> body)
        {
            new Ui().Run(() =>
            {
                var list = new MessageList { msg = center, Dock = DockStyle.Fill };
                using (var form = new Form())
                {
                    form.Controls.Add(list);
                    form.Show();
                    list.RefreshMessageList();
                    body(list, list.Controls.OfType<ListBox>().Single(), list.Controls.OfType<richHtml>().Single());
                }
            });
        }

        [Fact]
        public void M2_ListsTheMessagesNotDeleted()
        {
            Save("a.xml", "First");
            // A message whose Deleted field is "yes" is left out, and each entry reads "Title
            // (Sender)".
            Save("b.xml", "Old", "yes");
            WithList((list, box, html) =>
                Assert.Equal(new[] { "First (Editor)" }, box.Items.Cast<classMessage>().Select(m => m.List)));
        }

        [Fact]
        public void M3_SelectingAMessageShowsItsText()
        {
            Save("a.xml", "First");
            WithList((list, box, html) =>
            {
                box.SelectedIndex = 0;
                // The viewer shows the message as plain text, without the tags and with the entity
                // decoded.
                Assert.Equal("Hello & welcome", html.Controls.OfType<TextBox>().Single().Text);
            });
        }

        [Fact]
        public void M4_ADeletedMessageStaysHidden()
        {
            Save("a.xml", "First");
            Save("b.xml", "Second");
            WithList((list, box, html) =>
            {
                // The test finds "First" by title rather than by assuming the order of the list.
                box.SelectedIndex = box.Items.Cast<classMessage>().ToList().FindIndex(m => m.Title == "First");
                html.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal(new[] { "Second" }, box.Items.Cast<classMessage>().Select(m => m.Title));
                list.RefreshMessageList();
                Assert.Single(box.Items);
            });
            // Clicking the viewer's only button marks the file itself deleted, which is why it
            // stays hidden after the refresh.
            Assert.Equal("yes", classMessage.Open(Local("a.xml")).Deleted);
        }
    }
}

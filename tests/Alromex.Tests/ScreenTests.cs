/*
 * Drives the server program's WinForms screens the way a user would: it finds controls by name,
 * clicks buttons, reads labels, then checks the database, the file store and the settings file.
 * Screens are hosted in a shown window so that clicks take effect. Test subclasses replace the
 * ShowMessage hook to record each text and return a queued answer. They also replace the PDF
 * chooser with a fixed path, and the web server start and stop with counters. Most tests delete
 * the device and document rows they create.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Alromex.Framework.Business.Common.Model;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Common;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Server.EmbedIO;
using Alromex.Server.EmbedIO.Properties;
using Alromex.Server.EmbedIO.View;
using Xunit;

namespace Alromex.Tests
{
    /// <summary>
    /// The desktop screens through their own classes, under Xvfb, over the test database. Message
    /// boxes are answered through the screens' ShowMessage hooks; the main window's server hooks
    /// keep these tests from opening a port.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Reads the container property only for its getter, so the test database is up before any
        /// screen loads data.
        /// </summary>
        public ScreenTests()
        {
            _ = TestDatabase.Container;
            // The runner shadow-copies Docnet.Core.dll away from the build folder, where Mono would
            // find PDFium; loaded from there first, PDFium's DllImport finds it by its soname.
            dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libpdfium.so"), 0x102);
        }

        /// <summary>
        /// Binding to the C loader function dlopen in glibc's libdl, used once by the constructor.
        /// </summary>
        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int mode);

        [Fact]
        public void HomeStartsAndStopsTheServerAndShowsItsAddress()
        {
            using (var main = new TestFormMain())
            using (var host = Host(new UcHome(main)))
            {
                // The screen is the only control added to the host window, so it is Controls[0].
                var home = host.Controls[0];
                Click(home, "btnStart");

                // The click calls the overridden start hook once, and the screen switches to its
                // running state, with address and port taken from the settings.
                Assert.Equal(1, main.Starts);
                Assert.True(main.IsServerRunning);
                Assert.Equal(Constants.Label.ServerStart, Text(home, "lblServerState"));
                Assert.Equal(string.Format(Constants.Label.ServerIp, Settings.Default.hostAddress), Text(home, "lblServerIp"));
                Assert.Equal(string.Format(Constants.Label.ServerPort, Settings.Default.portNumber), Text(home, "lblServerPort"));
                Assert.False(Find<Button>(home, "btnStart").Enabled);

                Click(home, "btnStop");
                Assert.Equal(1, main.Stops);
                Assert.Equal(Constants.Label.ServerStop, Text(home, "lblServerState"));

                // A start that throws (a port in use, a bad certificate) leaves the server stopped.
                main.StartFailure = new IOException("port in use");
                // StartFailure is thrown before Starts is counted, so the count stays at 1, and
                // the screen itself must recover from the exception.
                Click(home, "btnStart");
                Assert.False(main.IsServerRunning);
                Assert.Equal(Constants.Label.ServerStop, Text(home, "lblServerState"));
                Assert.True(Find<Button>(home, "btnStart").Enabled);
            }
        }

        [Fact]
        public void DevicesScreenCountsApprovesAndDeletesOnlyAfterYes()
        {
            var (userId, approvedId) = ServerFixture.ApprovedUser();
            var waitingId = TestDatabase.Unique("d");
            // A second device of the same user, still waiting for approval.
            TestDatabase.Execute("INSERT INTO penchartdevice (id, userid, devicemanufacturer, devicename, isapproved) VALUES (@waitingId, @userId, 'Maker', 'Waiting', 0)", new { waitingId, userId });
            // A fixed approval time makes the approved card's date label exact.
            TestDatabase.Execute("UPDATE penchartdevice SET approveddatetime = '2024-03-05 14:05:00' WHERE id = @approvedId", new { approvedId });

            using (var host = Host(new TestDevices()))
            {
                var devices = (TestDevices) host.Controls[0];
                // Called directly so the cards reflect the rows just written.
                devices.LoadDevices();

                var waiting = Card(devices, waitingId);
                // Cards show the device name with its maker in brackets, the user label as 테스터
                // followed by the id in brackets, and a date prefixed by request or approval.
                Assert.Equal("Waiting(Maker)", Text(waiting, "lblDeviceName"));
                Assert.Equal($"테스터({userId})", Text(waiting, "lblUserNameAndId"));
                Assert.StartsWith("요청: ", Text(waiting, "lblDate"));
                Assert.Equal("승인: 2024-03-05 14:05:00", Text(Card(devices, approvedId), "lblDate"));
                AssertCountsMatchTheCards(devices);

                // Approving asks nothing: it writes isapproved and the approval time, and the
                // card's date turns into an approval date.
                Click(waiting, "btnApprove");
                Assert.Equal(1, TestDatabase.Query<int>("SELECT isapproved FROM penchartdevice WHERE id = @waitingId AND approveddatetime IS NOT NULL", new { waitingId }).Single());
                Assert.StartsWith("승인: ", Text(Card(devices, waitingId), "lblDate"));
                AssertCountsMatchTheCards(devices);

                // Each message box takes the next queued answer. Dequeue on an empty queue throws,
                // so an unplanned prompt fails the test.
                devices.Answers.Enqueue(DialogResult.No);
                Click(Card(devices, waitingId), "btnRemove");
                // Answering No leaves the row in place, and this is the only question asked so
                // far.
                Assert.Equal("Waiting(Maker)을(를) 삭제하시겠습니까?", devices.Questions.Single());
                Assert.Equal(1, TestDatabase.Query<int>("SELECT COUNT(*) FROM penchartdevice WHERE id = @waitingId", new { waitingId }).Single());

                devices.Answers.Enqueue(DialogResult.Yes);
                // Yes deletes the row and removes the card from the list.
                Click(Card(devices, waitingId), "btnRemove");
                Assert.Equal(0, TestDatabase.Query<int>("SELECT COUNT(*) FROM penchartdevice WHERE id = @waitingId", new { waitingId }).Single());
                Assert.DoesNotContain(devices.Controls.Find("flpDevices", true)[0].Controls.OfType<UcDeviceItem>(), card => card.Device.Id == waitingId);
            }

            // The waiting device is already deleted, so only the approved one is left to remove.
            TestDatabase.Execute("DELETE FROM penchartdevice WHERE id = @approvedId", new { approvedId });
        }

        [Fact]
        public void DeviceListReloadsWhenADeviceAsksForApproval()
        {
            using (var main = new TestFormMain())
            {
                // Showing the main window runs its start hook, which here only counts.
                main.Show();
                // ShowScreen returns the screen it switched to; the Mobiles menu gives the devices
                // list.
                var devices = (UcDevices) main.ShowScreen(Constants.Menu.Mobiles);
                // A waiting device row for the alert to bring into the list.
                var (_, deviceId) = ServerFixture.ApprovedUser(approved: false);

                // Request threads call ShowAlert; the reload happens on the window's thread.
                var request = new Thread(() => main.ShowAlert(Constants.Message.AskDeviceAuth, FormAlert.EnmType.Info));
                request.Start();
                request.Join();
                // This thread owns the window, so the loop pumps its messages every 20 ms until
                // the new card appears or 10 seconds pass.
                var deadline = DateTime.Now.AddSeconds(10);
                while (!devices.Controls.Find("flpDevices", true)[0].Controls.OfType<UcDeviceItem>().Any(card => card.Device.Id == deviceId) && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                // Card throws unless exactly one card has this id.
                Assert.NotNull(Card(devices, deviceId));
                TestDatabase.Execute("DELETE FROM penchartdevice WHERE id = @deviceId", new { deviceId });
            }
        }

        [Fact]
        public void SampleDocScreenShowsACardPerDocument()
        {
            var userId = ServerFixture.ApprovedUser().userId;
            // The unique names pick out these two among any other documents in the table.
            var names = new[] { TestDatabase.Unique("차트"), TestDatabase.Unique("동의서") };
            // The paths are stored encrypted and name a file never uploaded, so the cards are
            // built from the rows alone.
            TestDatabase.Execute("INSERT INTO penchartsampledoc (name, filepath, thumbnailpath, pagecount, userid, type) VALUES (@chart, @path, @path, 1, @userId, 'CHART_FORM'), (@consent, @path, @path, 1, @userId, 'CONSENT_FORM')",
                new { chart = names[0], consent = names[1], path = CryptUtil.EncryptString("SampleDoc/missing.pdf"), userId });

            using (var form = new FormSampleDoc())
            {
                form.Show();
                form.LoadSampleDocItems();

                // The cards remove themselves from the form's direct child of this name.
                var flpDocument = Assert.IsType<FlowLayoutPanel>(form.Controls["FlpDocument"]);
                var cards = flpDocument.Controls.OfType<UcSampleDocument>().Where(card => names.Contains(card.PenChartSampleDoc.Name)).ToList();
                Assert.Equal(2, cards.Count);
                // The type label reads 차트 for CHART_FORM and 동의서 for CONSENT_FORM.
                Assert.Equal(new[] { "차트", "동의서" }, names.Select(name => Text(cards.Single(card => card.PenChartSampleDoc.Name == name), "lblDocType")));
                Assert.All(cards, card => Assert.Equal($"테스터({userId})", Text(card, "lblUserNameAndId")));
            }

            TestDatabase.Execute("DELETE FROM penchartsampledoc WHERE name = ANY(@names)", new { names });
        }

        [Fact]
        public void RegisterDialogRefusesEmptyNameAndFileThenStoresThePdfWithItsThumbnail()
        {
            var userId = ServerFixture.ApprovedUser().userId;
            var name = TestDatabase.Unique("양식");
            // A folder of its own under the temp path holds the source PDF, a text file named
            // .pdf, and the copies fetched back from the store; it is deleted at the end.
            var folder = Path.Combine(Path.GetTempPath(), TestDatabase.Unique("pdf"));
            Directory.CreateDirectory(folder);
            var pdf = Path.Combine(folder, "form.pdf");
            File.WriteAllBytes(pdf, MakePdf(2));
            var notPdf = Path.Combine(folder, "note.pdf");
            File.WriteAllText(notPdf, "not a pdf");

            using (var dialog = new TestRegisterSampleDoc(null))
            {
                dialog.Show();
                // Save checks the name first, then the file, and reports each through ShowMessage.
                Click(dialog, "btnSave");
                Assert.Equal(Constants.Message.SampleDocEmptyName, dialog.Messages.Last());

                Find<TextBox>(dialog, "txtName").Text = name;
                Click(dialog, "btnSave");
                Assert.Equal(Constants.Message.SampleDocEmptyFile, dialog.Messages.Last());

                dialog.Pdf = notPdf;
                // A file that cannot be rendered reports a failed thumbnail, leaves the file box
                // empty and writes no row.
                Click(dialog, "btnOpenFile");
                Assert.Equal(Constants.Message.FailCreateThumbnail, dialog.Messages.Last());
                Assert.Equal("", Find<TextBox>(dialog, "txtFile").Text);
                Assert.Empty(TestDatabase.Query<string>("SELECT id FROM penchartsampledoc WHERE name = @name", new { name }));

                dialog.Pdf = pdf;
                // The chooser override returns the real two-page PDF this time.
                Click(dialog, "btnOpenFile");
                Find<ComboBox>(dialog, "cmbType").SelectedItem = DocumentType.동의서;
                var users = Find<ComboBox>(dialog, "cmbUser");
                // The user combo lists entries as name(id); the one for this user is selected.
                users.SelectedItem = users.Items.Cast<object>().Single(user => user.ToString() == $"테스터({userId})");
                Click(dialog, "btnSave");

                Assert.Equal(Constants.Message.SavedSuccess, dialog.Messages.Last());
                // A successful save disposes the dialog.
                Assert.True(dialog.IsDisposed);
            }

            var row = TestDatabase.Query<(string id, string type, int pagecount, string userid, string filepath, string thumbnailpath)>(
                "SELECT id, type, pagecount, userid, filepath, thumbnailpath FROM penchartsampledoc WHERE name = @name", new { name }).Single();
            // The chosen type is stored as CONSENT_FORM, and the page count is read from the PDF.
            Assert.Equal(("CONSENT_FORM", 2, userId), (row.type, row.pagecount, row.userid));
            var filePath = CryptUtil.DecryptString(row.filepath);
            var thumbnailPath = CryptUtil.DecryptString(row.thumbnailpath);
            // Decrypted, the PDF path is 32 hex digits under SampleDoc. The thumbnail has the same
            // name with a thumb_ prefix and .png.
            Assert.Matches("^SampleDoc/[0-9a-f]{32}\\.pdf$", filePath);
            Assert.Equal(filePath.Replace("SampleDoc/", "SampleDoc/thumb_").Replace(".pdf", ".png"), thumbnailPath);

            var storedPdf = Path.Combine(folder, "stored.pdf");
            // Fetching the file back from the store gives the same bytes that were chosen.
            Assert.Equal(UBRSUtil.SuccessCode, UBRSUtil.GetFile("MPenChart", filePath, storedPdf));
            Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(storedPdf));
            var storedThumbnail = Path.Combine(folder, "stored.png");
            Assert.Equal(UBRSUtil.SuccessCode, UBRSUtil.GetFile("MPenChart", thumbnailPath, storedThumbnail));
            using (var thumbnail = new Bitmap(storedThumbnail))
            {
                // An A4 page fits 400 pixels high; white paper with the black bar drawn on it.
                Assert.Equal((282, 400), (thumbnail.Width, thumbnail.Height));
                // Scaling 595 by 842 points to 400 high gives 595 × 400 / 842 = 282.7, stored as
                // 282 wide. The bar starts 50 points from the left, about 24 pixels, so (5, 5) is
                // paper.
                Assert.Equal(Color.White.ToArgb(), thumbnail.GetPixel(5, 5).ToArgb());
                // The bar spans x 50 to 545 and, counted from the top, 42 to 342 points. That is
                // about 24 to 259 and 20 to 162 pixels, so (100, 100) lies on it.
                Assert.Equal(Color.Black.ToArgb(), thumbnail.GetPixel(100, 100).ToArgb());
            }

            // Modifying with a new PDF records who changed it, stores the new files and drops the old.
            var doc = TestDatabase.Get<Alromex.Framework.Business.Common.Service.Base.IPenChartSampleDocService>().GetPenChartSampleDocs().Single(d => d.Id == row.id);
            using (var dialog = new TestRegisterSampleDoc(doc))
            {
                dialog.Show();
                // The edit dialog starts filled from the document.
                Assert.Equal(name, Find<TextBox>(dialog, "txtName").Text);
                Assert.Equal(DocumentType.동의서, Find<ComboBox>(dialog, "cmbType").SelectedItem);
                Find<TextBox>(dialog, "txtName").Text = name + "v2";
                dialog.Pdf = pdf;
                Click(dialog, "btnOpenFile");
                Click(dialog, "btnSave");
                Assert.Equal(Constants.Message.SavedSuccess, dialog.Messages.Last());
            }

            var modified = TestDatabase.Query<(string name, string userid, string modifieduserid, string filepath, string thumbnailpath)>(
                "SELECT name, userid, modifieduserid, filepath, thumbnailpath FROM penchartsampledoc WHERE id = @id", new { row.id }).Single();
            // The owner stays the same and the modifier is recorded; here both are this user.
            Assert.Equal((name + "v2", userId, userId), (modified.name, modified.userid, modified.modifieduserid));
            Assert.NotEqual(row.filepath, modified.filepath);
            Assert.Equal(UBRSUtil.SuccessCode, UBRSUtil.GetFile("MPenChart", CryptUtil.DecryptString(modified.filepath), Path.Combine(folder, "new.pdf")));
            // The old PDF can no longer be fetched from the store.
            Assert.NotEqual(UBRSUtil.SuccessCode, UBRSUtil.GetFile("MPenChart", filePath, Path.Combine(folder, "old.pdf")));

            TestDatabase.Execute("DELETE FROM penchartsampledoc WHERE id = @id", new { row.id });
            // For each new file, removes both the store copy and the local copy under the
            // program's temporary files path.
            foreach (var path in new[] { modified.filepath, modified.thumbnailpath }.Select(p => CryptUtil.DecryptString(p)))
            {
                UBRSUtil.DeleteFile("MPenChart", path);
                File.Delete(Path.Combine(Alromex.Framework.Common.Global.Constant.Constants.Uris.FilesTmpPath, path));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SettingsScreenSavesThroughTheProviderForTheNextStart()
        {
            // Points Settings.Default at the application's provider, so saving goes to the
            // UserSettings.xml checked below.
            AppSettingsProvider.ApplyProvider(Settings.Default);
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserSettings.xml");
            try
            {
                using (var host = Host(new TestSetting()))
                {
                    var setting = (TestSetting) host.Controls[0];
                    // A blank host address is saved as "*", as the file shows below.
                    Find<TextBox>(setting, "txtHostAddress").Text = " ";
                    Find<NumericUpDown>(setting, "numPortNumber").Value = 9555;
                    Find<CheckBox>(setting, "chkTestMode").Checked = true;
                    Click(setting, "btnSave");
                    Assert.Equal(Constants.Message.SavedSuccess, setting.Messages.Single());
                }

                // What the next start reads: the file beside the program, read again.
                var stored = XDocument.Load(file).Descendants("setting").ToDictionary(e => (string) e.Attribute("name"), e => e.Value);
                // The file holds the values as text, such as 9555 and True.
                Assert.Equal(("*", "9555", "True"), (stored["hostAddress"], stored["portNumber"], stored["TestMode"]));
                // Reload reads the file again, as the next start would, and the typed values come
                // back.
                Settings.Default.Reload();
                Assert.Equal(("*", 9555, true), (Settings.Default.hostAddress, Settings.Default.portNumber, Settings.Default.TestMode));
                // The main window's address text uses the saved host.
                Assert.Equal("IP : *", FormMain.ServerIpText());
            }
            finally
            {
                // Deleting the file and reloading returns later tests to the default settings.
                File.Delete(file);
                Settings.Default.Reload();
            }
        }

        [Fact]
        public void ClosingKeepsTheProgramInTheTrayAndShutdownAsksFirst()
        {
            using (var main = new TestFormMain())
            {
                main.Show();
                // Showing the window starts the server through the overridden hook.
                Assert.True(main.IsServerRunning);

                // Closing hides the window to the tray instead of disposing it, and a tray alert
                // says so.
                main.Close();
                Assert.False(main.IsDisposed);
                Assert.False(main.Visible);
                Assert.Contains(Application.OpenForms.OfType<FormAlert>(), alert => alert.Controls["lblMessage"].Text == Constants.Message.TrayProgram);

                main.Answers.Enqueue(DialogResult.No);
                // The shutdown menu asks ConfirmClose; No keeps the window open and does not stop
                // the server.
                main.ShowScreen(Constants.Menu.Shutdown);
                Assert.Equal(Constants.Message.ConfirmClose, main.Messages.Single());
                Assert.False(main.IsDisposed);
                Assert.Equal(0, main.Stops);

                main.Answers.Enqueue(DialogResult.Yes);
                // Yes stops the server once and disposes the window.
                main.ShowScreen(Constants.Menu.Shutdown);
                Assert.True(main.IsDisposed);
                Assert.Equal(1, main.Stops);
                Assert.False(main.IsServerRunning);
            }
        }

        /// <summary>
        /// The approved and waiting labels must show the counts of cards in each state, formatted
        /// with the screen's label templates.
        /// </summary>
        private static void AssertCountsMatchTheCards(UcDevices devices)
        {
            var cards = devices.Controls.Find("flpDevices", true)[0].Controls.OfType<UcDeviceItem>().ToList();
            Assert.Equal(string.Format(Constants.Label.ApprovedDeviceCount, cards.Count(card => card.Device.IsApproved)), Text(devices, "lblApprovedCount"));
            Assert.Equal(string.Format(Constants.Label.WaitingDevicesCount, cards.Count(card => !card.Device.IsApproved)), Text(devices, "lblWaitingCount"));
        }

        private static UcDeviceItem Card(UcDevices devices, string deviceId)
        {
            return devices.Controls.Find("flpDevices", true)[0].Controls.OfType<UcDeviceItem>().Single(card => card.Device.Id == deviceId);
        }

        /// <summary>
        /// A shown window around a screen, so its buttons can be clicked.
        /// </summary>
        private static Form Host(Control screen)
        {
            // A button's PerformClick acts only when the button can be selected, which needs a
            // shown window.
            var form = new Form { ClientSize = new Size(1000, 480) };
            screen.Dock = DockStyle.Fill;
            form.Controls.Add(screen);
            form.Show();
            return form;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too; Single fails the test when the name is missing or used
            // twice.
            return (T) parent.Controls.Find(name, true).Single();
        }

        private static string Text(Control parent, string name) => Find<Control>(parent, name).Text;

        private static void Click(Control parent, string name) => Find<Button>(parent, name).PerformClick();

        /// <summary>
        /// A PDF of A4 pages, each with a black bar near its top.
        /// </summary>
        private static byte[] MakePdf(int pages)
        {
            // Objects are numbered by position from 1: 1 is the catalog, 2 the page tree, then
            // page i at 3 + 2i with its contents at 4 + 2i. For two pages the kids are 3 0 R and 5
            // 0 R, and the contents are 4 and 6.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(i => $"{3 + i * 2} 0 R")) + $"] /Count {pages} >>"
            };
            // Sets a black fill and fills a rectangle at x 50, y 500 from the bottom, 495 wide and
            // 300 high. /Length uses the character count, which equals the byte count in ASCII.
            const string content = "0 0 0 rg 50 500 495 300 re f";
            for (var i = 0; i < pages; i++)
            {
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents {4 + i * 2} 0 R >>");
                objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                // Records each object's start before writing it, as the cross-reference table
                // needs byte offsets; characters and bytes match because the text is ASCII.
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = pdf.Length;
            // Entry 0 is the free head of the list, so the table and /Size count one more than the
            // objects: 7 for two pages.
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            // Each entry is a 10-digit offset, generation 0 and n, padded to the 20 bytes the
            // format requires.
            foreach (var offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
            // startxref gives the offset of the xref keyword recorded above.
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        private class TestFormMain : FormMain
        {
            /// <summary>
            /// Answers for ShowMessage, taken in the order the prompts arrive.
            /// </summary>
            public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
            public readonly List<string> Messages = new List<string>();
            public int Starts;
            public int Stops;
            /// <summary>
            /// When set, the start hook throws it instead of counting.
            /// </summary>
            public Exception StartFailure;

            /// <summary>
            /// Records the text and returns the next queued answer.
            /// </summary>
            protected internal override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
            {
                Messages.Add(text);
                return Answers.Dequeue();
            }

            protected internal override void StartWebServer()
            {
                if (StartFailure != null) throw StartFailure;
                Starts++;
            }

            protected internal override void StopWebServer()
            {
                Stops++;
            }
        }

        private class TestDevices : UcDevices
        {
            public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
            public readonly List<string> Questions = new List<string>();

            /// <summary>
            /// Keeps each question's text and returns the next queued answer.
            /// </summary>
            protected internal override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
            {
                Questions.Add(text);
                return Answers.Dequeue();
            }
        }

        private class TestSetting : UcSetting
        {
            public readonly List<string> Messages = new List<string>();

            /// <summary>
            /// Records the text and answers OK to every message.
            /// </summary>
            protected internal override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
            {
                Messages.Add(text);
                return DialogResult.OK;
            }
        }

        private class TestRegisterSampleDoc : FormRegisterSampleDoc
        {
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// Returned by ChoosePdfFile in place of a file dialog.
            /// </summary>
            public string Pdf;

            public TestRegisterSampleDoc(PenChartSampleDoc doc) : base(doc)
            {
            }

            protected internal override DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons)
            {
                Messages.Add(text);
                return DialogResult.OK;
            }

            protected internal override string ChoosePdfFile() => Pdf;
        }
    }
}

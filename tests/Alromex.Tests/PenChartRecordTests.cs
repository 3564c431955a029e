/*
 * Exercises the pen-chart HTTP endpoints of a running server fixture and checks each result in the
 * JSON reply and, where it matters, directly in the database and the file store. Tests sign in an
 * approved user through SignedIn and mostly work on a patient number from TestDatabase.Unique.
 * Some inserted rows, such as the visit rows and the default stickers, are removed in finally
 * blocks. Requests go through server.Send, which yields a status, parsed JSON and raw text;
 * uploads are multipart forms from Upload, and stored files are found through Stored. One test
 * calls the workflow interface directly to check paging and date filters without HTTP.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.Enums;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Alromex.Tests
{
    /// <summary>
    /// Pen-chart memos, past records, procedures and consults with their socket, images and
    /// stickers, through the program, the EMR database and the file store.
    /// </summary>
    [Collection("Server")]
    public class PenChartRecordTests
    {
        /// <summary>
        /// Route prefix shared by every HTTP request here; the socket test connects on its own path
        /// instead.
        /// </summary>
        private const string Api = "/api/pen-chart/";

        private readonly ServerFixture server;

        public PenChartRecordTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Creates an approved user with a device and a token for the pen-chart item; the user id
        /// is returned too, since replies and rows record it as adviser, actor or creator.
        /// </summary>
        private static (string userId, string token) SignedIn()
        {
            var (userId, deviceId) = ServerFixture.ApprovedUser();
            return (userId, ServerFixture.Token(ItemType.MPenChart, userId, deviceId));
        }

        /// <summary>
        /// Formats the way JavaScript's toISOString does: converted to UTC, with milliseconds and a
        /// trailing Z. The separators are quoted so the current culture cannot change them. In a
        /// UTC+9 zone, local 2024-03-05 09:00 becomes "2024-03-05T00:00:00.000Z".
        /// </summary>
        private static string JsDateTime(DateTime local) => local.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");

        /// <summary>
        /// Builds the multipart body for image and sticker uploads: an "image" part and, unless
        /// thumbnail is null, a "thumbnail" part, both typed image/png. Passing null is how a test
        /// produces the incomplete form that the images endpoint rejects with 400.
        /// </summary>
        private static MultipartFormDataContent Upload(byte[] image, byte[] thumbnail)
        {
            var form = new MultipartFormDataContent();
            form.Add(new ByteArrayContent(image) { Headers = { ContentType = new MediaTypeHeaderValue("image/png") } }, "image", "drawing.png");
            if (thumbnail != null)
            {
                form.Add(new ByteArrayContent(thumbnail) { Headers = { ContentType = new MediaTypeHeaderValue("image/png") } }, "thumbnail", "drawing.png");
            }
            return form;
        }

        private static byte[] Bytes(string text) => Encoding.UTF8.GetBytes(text);

        /// <summary>
        /// Turns a path kept in a table row into the local file of the "MPenChart" store, so tests
        /// can read the stored bytes or check that the file is gone.
        /// </summary>
        private string Stored(string ubrsPath) => server.FileStore("MPenChart", ubrsPath);

        [Fact]
        public async Task MemosAreWrittenChangedListedAndSoftDeleted()
        {
            var (userId, token) = SignedIn();
            var patient = TestDatabase.Unique("p");
            var memos = $"{Api}patient/{patient}/memo";

            // The reply carries the new row id, and its adviser equals the user id sent.
            var created = await server.Send(HttpMethod.Post, memos, new { memo = "첫 메모", user_id = userId }, token);
            Assert.Equal(200, created.Status);
            var id = (int) created.Json["id"];
            Assert.Equal(userId, (string) created.Json["adviser"]);

            // The edit changes both text and pin, and the newline is kept in the memo that comes
            // back.
            var changed = await server.Send(HttpMethod.Put, $"{memos}/{id}", new { memo = "고친 메모\n둘째 줄", pin = 1 }, token);
            Assert.Equal(200, changed.Status);
            Assert.Equal("고친 메모\n둘째 줄", (string) changed.Json["memo"]);
            Assert.Equal(1, (int) changed.Json["pin"]);
            // Besides the plain text, the memo is kept as RTF together with the user who last
            // changed it.
            var row = TestDatabase.Query<(string memortf, string modifyadviser)>("SELECT memortf, modifyadviser FROM patientconsultmemo WHERE sno = @id", new { id }).Single();
            Assert.Equal(userId, row.modifyadviser);
            Assert.Contains(@"\par ", row.memortf);
            Assert.Contains(@"\u-21280?", row.memortf);

            var listed = await server.Send(HttpMethod.Get, memos, null, token);
            Assert.Equal(id, (int) Assert.Single(listed.Json)["id"]);

            // Deletion only sets active to 0: the row stays, the list drops it, and a later delete
            // or edit of the same id answers 404.
            Assert.Equal(200, (await server.Send(HttpMethod.Delete, $"{memos}/{id}", null, token)).Status);
            Assert.Empty((await server.Send(HttpMethod.Get, memos, null, token)).Json);
            Assert.Equal(0, TestDatabase.Query<int>("SELECT active FROM patientconsultmemo WHERE sno = @id", new { id }).Single());
            Assert.Equal(404, (await server.Send(HttpMethod.Delete, $"{memos}/{id}", null, token)).Status);
            Assert.Equal(404, (await server.Send(HttpMethod.Put, $"{memos}/{id}", new { memo = "x" }, token)).Status);
        }

        [Fact]
        public async Task HistoryListsThePatientsPastSymptomsAndDiagnoses()
        {
            var (userId, token) = SignedIn();
            var patient = TestDatabase.Unique("p");
            // The visit number is random so the inserted rows do not collide with other runs; the
            // finally block removes them by it.
            var wno = new Random().Next(1_000_000, 2_000_000_000);
            // One visit with a symptom in jso2016 and a diagnosis in diso2016, joined by the same
            // wno.
            TestDatabase.Execute("INSERT INTO jso2016 (wno, admno, cno, jsdate, jintime, doctoruid, phenom, phenomrtf) VALUES (@wno, @wno, @patient, '2016-05-05', '10:30', @userId, '두통', '')", new { wno, patient, userId });
            TestDatabase.Execute("INSERT INTO diso2016 (wno, ono, discode, scode, kname) VALUES (@wno, 1, 'R51', 'R51', '두통')", new { wno });
            try
            {
                var history = await server.Send(HttpMethod.Get, $"{Api}patient/{patient}/history", null, token);

                Assert.Equal(200, history.Status);
                // History yields one entry per symptom and per diagnosis, in that order. Each is
                // labelled by group name with the symptom text or the diagnosis code.
                Assert.Equal(new[] { "증상:두통", "병명:R51" }, history.Json.Select(h => $"{h["group_name"]}:{h["code"]}"));
                Assert.All(history.Json, h => Assert.Equal(("2016-05-05", 1), ((string) h["visit_date"], (int) h["patient_class"])));
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM jso2016 WHERE wno = @wno; DELETE FROM diso2016 WHERE wno = @wno", new { wno });
            }
        }

        [Fact]
        public async Task ProceduresOfADayAndBeforeAndTheDaysConsultWrittenOnceThenReplaced()
        {
            var (userId, token) = SignedIn();
            var patient = TestDatabase.Unique("p");
            var today = DateTime.Today;
            // Inserts a procedure for today that is not yet done, and a done one from three days
            // earlier with a consult on that earlier day.
            var todays = TestDatabase.Query<int>("INSERT INTO cpprocedure (cno, indate, intime, turn, total, kname, done) VALUES (@patient, @today, '09:00', 1, 5, '침', 'N') RETURNING sno", new { patient, today }).Single();
            var earlier = TestDatabase.Query<int>("INSERT INTO cpprocedure (cno, indate, intime, turn, total, kname, done) VALUES (@patient, @day, '09:00', 1, 5, '뜸', 'Y') RETURNING sno", new { patient, day = today.AddDays(-3) }).Single();
            TestDatabase.Execute("INSERT INTO cpconsult (cno, csdate, cstime, consultmemo, adviser) VALUES (@patient, @day, '09:10', '지난 상담', 'doctor')", new { patient, day = today.AddDays(-3) });
            // The day reaches the server as a UTC instant; the assertions below expect it to map
            // back to today's local date.
            var jsDateTime = JsDateTime(DateTime.Now);

            var day = await server.Send(HttpMethod.Get, $"{Api}patient/procedure?patientId={patient}&jsDateTime={jsDateTime}", null, token);
            Assert.Equal(200, day.Status);
            // Only today's procedure is listed, and consult is JSON null because nothing was
            // written today.
            Assert.Equal(todays, (int) Assert.Single(day.Json["procedures"])["id"]);
            Assert.Equal(JTokenType.Null, day.Json["consult"].Type);

            var written = await server.Send(HttpMethod.Post, $"{Api}procedure/consult", new { patient_idx = patient, consult_date = jsDateTime, consult = "오늘 상담" }, token);
            Assert.Equal(200, written.Status);
            Assert.Equal(userId, (string) written.Json["adviser"]);
            // A second post for the same patient and date replaces the consult in place: the same
            // id comes back, and the table holds a single row with the new text.
            var replaced = await server.Send(HttpMethod.Post, $"{Api}procedure/consult", new { patient_idx = patient, consult_date = jsDateTime, consult = "바꾼 상담" }, token);
            Assert.Equal((int) written.Json["id"], (int) replaced.Json["id"]);
            Assert.Equal(new[] { "바꾼 상담" }, TestDatabase.Query<string>("SELECT consultmemo FROM cpconsult WHERE cno = @patient AND csdate = @today", new { patient, today }));

            // Saving a procedure updates turn, actor and done in the row with that id; an id that
            // matches no row answers 404.
            var saved = await server.Send(HttpMethod.Post, $"{Api}procedure", new { id = todays, turn = 2, total = 5, actor = userId, comment_memo = "잘 됨", done = "Y" }, token);
            Assert.Equal(200, saved.Status);
            Assert.Equal((2, userId, "Y"), TestDatabase.Query<(int, string, string)>("SELECT turn, actor, done FROM cpprocedure WHERE sno = @todays", new { todays }).Single());
            Assert.Equal(404, (await server.Send(HttpMethod.Post, $"{Api}procedure", new { id = int.MaxValue, turn = 1 }, token)).Status);

            // The previous-days list groups earlier procedures by date with that day's consult,
            // and leaves today out.
            var before = await server.Send(HttpMethod.Get, $"{Api}patient/procedures?patientId={patient}&jsDateTime={jsDateTime}", null, token);
            var previous = Assert.Single(before.Json);
            Assert.Equal(today.AddDays(-3).ToString("yyyy-MM-dd"), (string) previous["date"]);
            Assert.Equal(earlier, (int) Assert.Single(previous["procedures"])["id"]);
            Assert.Equal("지난 상담", (string) previous["consult"]["consult"]);
        }

        /// <summary>
        /// /penchart/procedure is a relay: a text one client sends reaches the others, not the
        /// sender (the first thing the sender receives is the other's text).
        /// </summary>
        [Fact]
        public async Task ProcedureSocketPassesATextToTheOtherClientsOnly()
        {
            using (var first = await TestWebSocket.Connect(server.Port, "/penchart/procedure"))
            using (var second = await TestWebSocket.Connect(server.Port, "/penchart/procedure"))
            {
                // A random number makes the message distinct, so an earlier run's text could not
                // satisfy the assertion.
                var change = "{\"procedure\":" + new Random().Next() + ",\"done\":\"Y\"}";
                await first.Send(change);
                Assert.Equal(change, await second.Receive());

                await second.Send("진료 완료");
                Assert.Equal("진료 완료", await first.Receive());
            }
        }

        [Fact]
        public async Task ImagesAreStoredServedTouchedAndDeletedWithTheirFiles()
        {
            var (userId, token) = SignedIn();
            var patient = TestDatabase.Unique("p");
            var images = $"{Api}patient/{patient}/images";

            // Without a thumbnail part the upload is refused.
            Assert.Equal(400, (await server.Send(HttpMethod.Post, images, Upload(Bytes("only image"), null), token)).Status);

            var saved = await server.Send(HttpMethod.Post, images, Upload(Bytes("image bytes"), Bytes("thumbnail bytes")), token);
            Assert.Equal(200, saved.Status);
            var id = (int) saved.Json["id"];
            var row = TestDatabase.Query<(string imageubrspath, string thumbnailubrspath, string createduserid)>(
                "SELECT imageubrspath, thumbnailubrspath, createduserid FROM penchartimage WHERE id = @id", new { id }).Single();
            Assert.Equal(userId, row.createduserid);
            // The image and the thumbnail are stored as separate files under paths recorded in the
            // row, along with the creating user.
            Assert.Equal("image bytes", File.ReadAllText(Stored(row.imageubrspath)));
            Assert.Equal("thumbnail bytes", File.ReadAllText(Stored(row.thumbnailubrspath)));
            // The reply's image_path is what the file route serves back.
            var served = await server.Send(HttpMethod.Get, $"{Api}file/{saved.Json["image_path"]}", null, token);
            Assert.Equal("image bytes", served.Text);

            // usedat is pushed into the past so the PUT that follows can be seen to refresh it to
            // now.
            TestDatabase.Execute("UPDATE penchartimage SET usedat = '2020-01-01' WHERE id = @id", new { id });
            Assert.Equal(200, (await server.Send(HttpMethod.Put, $"{images}/{id}", null, token)).Status);
            Assert.True(TestDatabase.Query<DateTime>("SELECT usedat FROM penchartimage WHERE id = @id", new { id }).Single() > DateTime.Today.AddDays(-1));
            // The touched image appears in the latest list, and on page 1 of the paged list when
            // the filter is empty.
            Assert.Equal(id, (int) Assert.Single((await server.Send(HttpMethod.Get, $"{images}/latest", null, token)).Json)["id"]);
            Assert.Equal(id, (int) Assert.Single((await server.Send(HttpMethod.Get, $"{images}?page=1&filter=", null, token)).Json["images"])["id"]);

            // Deleting removes the row and both files; a second delete of the same id answers 404.
            Assert.Equal(200, (await server.Send(HttpMethod.Delete, $"{images}/{id}", null, token)).Status);
            Assert.Empty(TestDatabase.Query<int>("SELECT id FROM penchartimage WHERE id = @id", new { id }));
            Assert.False(File.Exists(Stored(row.imageubrspath)));
            Assert.False(File.Exists(Stored(row.thumbnailubrspath)));
            Assert.Equal(404, (await server.Send(HttpMethod.Delete, $"{images}/{id}", null, token)).Status);
        }

        [Fact]
        public async Task ImagesComeTwentyAPageNewestFirstWithinTheFiltersDays()
        {
            // The workflow is resolved from the test container and called without HTTP, so each
            // call returns either a page or an Error object.
            var workflow = TestDatabase.Get<IPenChartWorkflow>();
            var patient = TestDatabase.Unique("p");
            var start = new DateTime(2024, 3, 1);
            // Inserts 45 images an hour apart from midnight of 2024-03-01. Hours 0 to 23 fall on
            // the 1st; hours 24 to 44, which is 21 images, fall on the 2nd.
            for (var i = 0; i < 45; i++)
            {
                TestDatabase.Execute("INSERT INTO penchartimage (patientnumber, imageubrspath, createdat) VALUES (@patient, @path, @at)",
                    new { patient, path = "image" + i, at = start.AddHours(i) });
            }

            // Page 0 is answered as page 1. At 20 a page, 45 images make 3 pages, and newest first
            // puts hour 44 at the top.
            var first = Assert.IsType<PenChartImagePage>(await workflow.GetPenChartImages(patient, 0, null));
            Assert.Equal((1, 3, 45, 20), (first.page, first.page_count, first.total_count, first.images.Count));
            Assert.Equal(start.AddHours(44), first.images[0].created_at);
            // Page 3 holds the remaining 5 images and ends with the oldest; the "all" filter
            // behaves like none.
            var last = Assert.IsType<PenChartImagePage>(await workflow.GetPenChartImages(patient, 3, "all"));
            Assert.Equal(start, last.images.Last().created_at);
            Assert.Equal(5, last.images.Count);

            // A single-date filter keeps the 21 images of the 2nd. That makes 2 pages, the second
            // holding one image: the oldest of that day, at hour 24.
            var secondDay = Assert.IsType<PenChartImagePage>(await workflow.GetPenChartImages(patient, 2, "2024-03-02"));
            Assert.Equal((21, 2, 1), (secondDay.total_count, secondDay.page_count, secondDay.images.Count));
            Assert.Equal(start.AddHours(24), secondDay.images[0].created_at);
            // A start~end range covers both days, all 45 images; text that is not a date gives an
            // Error with code 400.
            Assert.Equal(45, Assert.IsType<PenChartImagePage>(await workflow.GetPenChartImages(patient, 1, "2024-03-01~2024-03-02")).total_count);
            Assert.Equal(400, Assert.IsType<Error>(await workflow.GetPenChartImages(patient, 1, "last week")).error.errorCode);
        }

        /// <summary>
        /// Default stickers (ids "default_{n}") are shown with the user's own and can be marked
        /// used; only the user's own are added, renamed and deleted, files and all.
        /// </summary>
        [Fact]
        public async Task StickersAreTheDefaultSetAndTheUsersOwnWithTheirFiles()
        {
            var (userId, token) = SignedIn();
            // Default categories and stickers sit in shared tables, so they are inserted here and
            // removed in the finally block. The default sticker starts with an old usedat so a
            // later touch can be seen.
            var defaultCategory = TestDatabase.Query<int>("INSERT INTO penchartdefaultstickercategory (name, createduserid) VALUES ('기본', 'system') RETURNING id").Single();
            var defaultSticker = TestDatabase.Query<int>("INSERT INTO penchartdefaultsticker (categoryid, stickerhashpath, usedat) VALUES (@defaultCategory, 'default-hash', '2020-01-01') RETURNING id", new { defaultCategory }).Single();
            try
            {
                var created = await server.Send(HttpMethod.Post, $"{Api}categories", new { name = "화살표" }, token);
                // Category ids come back as strings, because default ones carry a prefix; the
                // rename takes the numeric id.
                var category = (string) created.Json["id"];
                var renamed = await server.Send(HttpMethod.Put, $"{Api}categories", new { id = int.Parse(category), name = "도형" }, token);
                Assert.Equal("도형", (string) renamed.Json["name"]);
                var categories = (await server.Send(HttpMethod.Get, $"{Api}categories", null, token)).Json;
                Assert.Contains(categories, c => (string) c["id"] == $"default_{defaultCategory}" && (bool) c["is_default"]);
                // The user has exactly one category of their own, listed beside the defaults.
                Assert.Equal("도형", (string) Assert.Single(categories, c => !(bool) c["is_default"])["name"]);

                var kept = await server.Send(HttpMethod.Post, $"{Api}categories/{category}/images", Upload(Bytes("sticker 1"), Bytes("thumb 1")), token);
                var removed = await server.Send(HttpMethod.Post, $"{Api}categories/{category}/images", Upload(Bytes("sticker 2"), Bytes("thumb 2")), token);
                // Ordering rows by id gives upload order, so files[0] belongs to the kept sticker
                // and files[1] to the removed one.
                var files = TestDatabase.Query<(string stickerubrspath, string thumbnailubrspath)>("SELECT stickerubrspath, thumbnailubrspath FROM penchartsticker WHERE categoryid = @id ORDER BY id", new { id = int.Parse(category) }).ToList();
                Assert.Equal(new[] { "sticker 1", "thumb 1", "sticker 2", "thumb 2" }, files.SelectMany(f => new[] { f.stickerubrspath, f.thumbnailubrspath }).Select(p => File.ReadAllText(Stored(p))));
                Assert.Equal(2, (await server.Send(HttpMethod.Get, $"{Api}categories/{category}/images", null, token)).Json.Count());
                Assert.Equal($"default_{defaultSticker}", (string) Assert.Single((await server.Send(HttpMethod.Get, $"{Api}categories/default_{defaultCategory}/images", null, token)).Json)["id"]);

                // Marking a default sticker used updates its usedat in the default table, and the
                // reply flags it as default.
                var used = await server.Send(HttpMethod.Put, $"{Api}categories/default_{defaultCategory}/images/default_{defaultSticker}", null, token);
                Assert.True((bool) used.Json["is_default"]);
                Assert.True(TestDatabase.Query<DateTime>("SELECT usedat FROM penchartdefaultsticker WHERE id = @defaultSticker", new { defaultSticker }).Single() > DateTime.Today.AddDays(-1));
                await server.Send(HttpMethod.Put, $"{Api}categories/{category}/images/{kept.Json["id"]}", null, token);
                // The sticker touched last comes first in the latest list, and the default touched
                // just before it is also there.
                var latest = (await server.Send(HttpMethod.Get, $"{Api}categories/latest", null, token)).Json.Select(s => (string) s["id"]).ToList();
                Assert.Equal((string) kept.Json["id"], latest[0]);
                Assert.Contains($"default_{defaultSticker}", latest);

                // Deleting one sticker removes its file and leaves the other sticker's file.
                Assert.Equal(200, (await server.Send(HttpMethod.Delete, $"{Api}categories/{category}/images/{removed.Json["id"]}", null, token)).Status);
                Assert.False(File.Exists(Stored(files[1].stickerubrspath)));
                Assert.True(File.Exists(Stored(files[0].stickerubrspath)));
                // Deleting the category removes its remaining stickers, their rows and their
                // files.
                Assert.Equal(200, (await server.Send(HttpMethod.Delete, $"{Api}categories/{category}", null, token)).Status);
                Assert.Empty(TestDatabase.Query<int>("SELECT id FROM penchartsticker WHERE categoryid = @id UNION ALL SELECT id FROM penchartstickercategory WHERE id = @id", new { id = int.Parse(category) }));
                Assert.False(File.Exists(Stored(files[0].stickerubrspath)));
                Assert.False(File.Exists(Stored(files[0].thumbnailubrspath)));
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM penchartdefaultsticker WHERE id = @defaultSticker; DELETE FROM penchartdefaultstickercategory WHERE id = @defaultCategory", new { defaultSticker, defaultCategory });
            }
        }
    }
}

/*
 * Drives the pen-chart HTTP routes end to end against the shared server fixture, then checks the
 * results in the EMR database tables and in the file store on disk. Helpers sign in an approved
 * user, insert a fresh patient row, build small distinguishable PDFs, and pack fields and files
 * into multipart forms. Charts, memos, consent forms and sample documents are each made through a
 * route and then listed, edited, locked or deleted. Rows are looked up by id, and names come from
 * TestDatabase.Unique, so each test works with its own rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Alromex.Crypto;
using Alromex.Framework.Business.Common.Model.APIs;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Alromex.Tests
{
    /// <summary>
    /// Pen-chart documents (charts, memo documents, consent forms) and sample documents, through
    /// the program, the EMR database and the file store.
    /// </summary>
    [Collection("Server")]
    public class PenChartDocumentTests
    {
        private const string Api = "/api/pen-chart/";

        /// <summary>
        /// Shared through the "Server" collection, so every test here runs against the same server,
        /// database and file store.
        /// </summary>
        private readonly ServerFixture server;

        public PenChartDocumentTests(ServerFixture server)
        {
            this.server = server;
        }

        private static (string userId, string token) SignedIn()
        {
            // Each call makes a new approved user and device, so two calls within one test give
            // two separate users.
            var (userId, deviceId) = ServerFixture.ApprovedUser();
            return (userId, ServerFixture.Token(ItemType.MPenChart, userId, deviceId));
        }

        private static string Patient()
        {
            // A unique chart number keeps charts made by different tests apart, since chart routes
            // are scoped by patient number.
            var cno = TestDatabase.Unique("P");
            TestDatabase.Execute("INSERT INTO patient (cno, name, patient, pregi, tel, address) VALUES (@cno, '김환자', '김환자', '900101-1234567', '010-1234-5678', '서울시 중구')", new { cno });
            return cno;
        }

        /// <summary>
        /// A PDF of the given number of pages, told apart by its mark.
        /// </summary>
        private static byte[] Pdf(int pages, string mark)
        {
            // Page objects are numbered from 3 because 1 and 2 are taken by the catalog and the
            // page tree; for pages = 3 the kids list is "3 0 R 4 0 R 5 0 R".
            var kids = string.Join(" ", Enumerable.Range(3, pages).Select(n => $"{n} 0 R"));
            var text = new StringBuilder("%PDF-1.4\n")
                .Append("1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n")
                .Append($"2 0 obj << /Type /Pages /Kids [{kids}] /Count {pages} >> endobj\n");
            for (var n = 3; n < 3 + pages; n++)
            {
                text.Append($"{n} 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >> endobj\n");
            }
            // The mark sits in a trailing PDF comment, so PDFs with the same page count still
            // differ byte for byte, and a test can tell which upload ended up in a stored file.
            text.Append($"trailer << /Root 1 0 R >>\n% {mark}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        /// <summary>
        /// Used as the thumbnail upload; its first byte is not '%', so Form sends it as image/png.
        /// </summary>
        private static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3 };

        private static MultipartFormDataContent Form(params (string name, object value)[] parts)
        {
            var form = new MultipartFormDataContent();
            foreach (var (name, value) in parts)
            {
                if (value is byte[] data)
                {
                    // Only the output of Pdf starts with '%' here, so Pdf parts go out as form.pdf
                    // and any other byte array as thumb.png; the "form" file name is what a memo
                    // falls back to when no pdf_name is given.
                    var pdf = data.Length > 4 && data[0] == '%';
                    form.Add(new ByteArrayContent(data) { Headers = { ContentType = new MediaTypeHeaderValue(pdf ? "application/pdf" : "image/png") } },
                        name, pdf ? "form.pdf" : "thumb.png");
                }
                else
                {
                    // Every non-byte value is cast to string, so callers pass numbers such as
                    // sample_doc_idx as text.
                    form.Add(new StringContent((string) value, Encoding.UTF8), name);
                }
            }
            return form;
        }

        /// <summary>
        /// Turns a relative location from the database into a path under the fixture's MPenChart
        /// file store.
        /// </summary>
        private string Stored(string path) => server.FileStore("MPenChart", path);

        /// <summary>
        /// Single throws unless exactly one row matches. Soft-deleted charts keep their row, so
        /// this still works after a delete.
        /// </summary>
        private static T Column<T>(string column, int id) =>
            TestDatabase.Query<T>($"SELECT {column} FROM penchartdocument WHERE id = @id", new { id }).Single();

        /// <summary>
        /// A sample document made through the route. Its id is made numeric when the database
        /// gives it another form, as the routes that name one take a number.
        /// </summary>
        private async Task<(string id, string name)> SampleDoc(string token, string type)
        {
            // The unique name is also used as the PDF mark, so the consent-form test can compare a
            // copied file against Pdf(1, name).
            var name = TestDatabase.Unique("서식");
            var made = await server.Send(HttpMethod.Post, Api + "sampledoc", Form(("name", name), ("type", type), ("pdf", Pdf(1, name)), ("thumbnail", Png)), token);
            Assert.Equal(200, made.Status);
            return ((string) made.Json["id"], name);
        }

        [Fact]
        public async Task ChartsAreStoredListedInPagesViewedRenamedAndDeleted()
        {
            var (userId, token) = SignedIn();
            var patient = Patient();
            var charts = Api + $"patient/{patient}/penchart";

            // A chart post with no pdf part is rejected before anything is stored.
            Assert.Equal(400, (await server.Send(HttpMethod.Post, charts, Form(("pdf_name", "no file")), token)).Status);
            var ids = new int[3];
            for (var i = 0; i < 3; i++)
            {
                // Chart i has i + 1 pages, so ids[2] is the three-page chart whose page_count is
                // checked below.
                var made = await server.Send(HttpMethod.Post, charts, Form(("pdf_name", $"경과기록{i}"), ("pdf", Pdf(i + 1, $"chart{i}")), ("thumbnail", Png)), token);
                Assert.Equal(200, made.Status);
                Assert.Equal("CHART_FORM", (string) made.Json["type"]);
                Assert.Equal(1, (int) made.Json["version"]);
                ids[i] = (int) made.Json["id"];
            }
            // Stored location, file bytes, thumbnail, page count and creator are all checked on
            // the last chart.
            var pdfLocation = Column<string>("pdflocation", ids[2]);
            Assert.Equal(Pdf(3, "chart2"), File.ReadAllBytes(Stored(pdfLocation)));
            Assert.True(File.Exists(Stored(Column<string>("thumbnail", ids[2]))));
            Assert.Equal(3, (int) JObject.Parse(Column<string>("fileinfo", ids[2]))["page_count"]);
            Assert.Equal(userId, Column<string>("createduserid", ids[2]));

            // newest first; offset counts the rows skipped
            var page = await server.Send(HttpMethod.Get, charts + "?offset=1&limit=1", null, token);
            // The list comes back newest first: ids[2], ids[1], ids[0]. Skipping one and taking
            // one leaves ids[1], while total still counts all three charts.
            Assert.Equal(3, (int) page.Json["total"]);
            Assert.Equal(ids[1], (int) Assert.Single(page.Json["documents"])["id"]);
            Assert.Equal(Enumerable.Reverse(ids), (await server.Send(HttpMethod.Get, charts, null, token)).Json["documents"].Select(d => (int) d["id"]));

            var chart = await server.Send(HttpMethod.Get, charts + $"/{ids[2]}", null, token);
            Assert.Equal("김환자", (string) chart.Json["patient"]["patient_name"]);
            // The response carries the stored path encrypted with CryptUtil; decrypted, it must
            // equal the pdflocation column.
            Assert.Equal(pdfLocation, CryptUtil.DecryptString((string) chart.Json["pdf_path"]));
            // The same chart id asked for under a different patient is not found, so lookups are
            // scoped by patient.
            Assert.Equal(404, (await server.Send(HttpMethod.Get, Api + $"patient/{Patient()}/penchart/{ids[2]}", null, token)).Status);

            var viewed = await server.Send(HttpMethod.Get, Api + $"document/{ids[2]}", null, token);
            // The document route returns the PDF as base64 text and also leaves a copy under
            // Files/tmp at the stored location.
            Assert.Equal(Pdf(3, "chart2"), Convert.FromBase64String(viewed.Text));
            Assert.True(File.Exists(Path.Combine(server.Folder, "Files", "tmp", pdfLocation)));

            // A body without pdf_name is refused; only pdf_name renames the document.
            Assert.Equal(400, (await server.Send(HttpMethod.Put, Api + $"document/{ids[2]}", new { name = "x" }, token)).Status);
            Assert.Equal(200, (await server.Send(HttpMethod.Put, Api + $"document/{ids[2]}", new { pdf_name = "새 이름" }, token)).Status);
            Assert.Equal("새 이름", Column<string>("pdfname", ids[2]));

            // This post has no pdf_name and no thumbnail. The name is taken from the uploaded file
            // name, form.pdf, without its extension.
            var memo = await server.Send(HttpMethod.Post, charts, Form(("type", "MEMO_FORM"), ("pdf", Pdf(1, "memo"))), token);
            Assert.Equal("form", (string) memo.Json["pdf_name"]);
            var memos = await server.Send(HttpMethod.Get, Api + $"document/patient/{patient}", null, token);
            // The document/patient route lists only the memo, not the three charts made for the
            // same patient.
            Assert.Equal((int) memo.Json["id"], (int) Assert.Single(memos.Json["documents"])["id"]);

            Assert.Equal(200, (await server.Send(HttpMethod.Delete, charts + $"/{ids[2]}", null, token)).Status);
            // Delete is a soft delete: the row stays with deleted set to 1. The row then drops out
            // of the total and the detail view, and a second delete gives 404.
            Assert.Equal(1, Column<int>("deleted", ids[2]));
            Assert.Equal(2, (int) (await server.Send(HttpMethod.Get, charts, null, token)).Json["total"]);
            Assert.Equal(404, (await server.Send(HttpMethod.Get, charts + $"/{ids[2]}", null, token)).Status);
            Assert.Equal(404, (await server.Send(HttpMethod.Delete, charts + $"/{ids[2]}", null, token)).Status);
        }

        [Fact]
        public async Task OneUserHoldsTheEditLockAndEditsAndDividesKeepTheVersions()
        {
            var (userA, tokenA) = SignedIn();
            var (_, tokenB) = SignedIn();
            var patient = Patient();
            var charts = Api + $"patient/{patient}/penchart";
            // The sample_doc_idx given here must be carried over to the chart made by the divide
            // below.
            var id = (int) (await server.Send(HttpMethod.Post, charts, Form(("pdf", Pdf(2, "v1")), ("sample_doc_idx", "7")), tokenA)).Json["id"];
            var chart = charts + $"/{id}";
            var firstPdf = Column<string>("pdflocation", id);

            // The mode body needs the key editing; any other key gives 400.
            Assert.Equal(400, (await server.Send(HttpMethod.Put, chart + "/mode", new { edit = true }, tokenA)).Status);
            var locked = await server.Send(HttpMethod.Put, chart + "/mode", new { editing = true }, tokenA);
            Assert.True((bool) locked.Json["modifying"]);
            Assert.Equal(userA, Column<string>("modifyinguserid", id));

            // While user A holds the lock, user B gets 409 when locking, unlocking, replacing the
            // PDF, renaming or deleting. The version stays at 1 after all of these.
            Assert.Equal(409, (await server.Send(HttpMethod.Put, chart + "/mode", new { editing = true }, tokenB)).Status);
            Assert.Equal(409, (await server.Send(HttpMethod.Put, chart + "/mode", new { editing = false }, tokenB)).Status);
            Assert.Equal(409, (await server.Send(HttpMethod.Put, chart, Form(("pdf", Pdf(2, "B"))), tokenB)).Status);
            Assert.Equal(409, (await server.Send(HttpMethod.Put, Api + $"document/{id}", new { pdf_name = "B" }, tokenB)).Status);
            Assert.Equal(409, (await server.Send(HttpMethod.Delete, chart, null, tokenB)).Status);
            Assert.Equal(1, Column<int>("version", id));

            // Even the lock holder must send a pdf part to edit.
            Assert.Equal(400, (await server.Send(HttpMethod.Put, chart, Form(("pdf_name", "no file")), tokenA)).Status);
            // An edit stores the new PDF at a new location and keeps the old file in place. It
            // also adds a history entry for version 1 with its encrypted path.
            var edited = await server.Send(HttpMethod.Put, chart, Form(("pdf", Pdf(2, "v2"))), tokenA);
            Assert.Equal(2, (int) edited.Json["version"]);
            Assert.Equal(1, (int) Assert.Single(edited.Json["history"])["version"]);
            Assert.Equal(firstPdf, CryptUtil.DecryptString((string) edited.Json["history"][0]["pdf_path"]));
            Assert.Equal(Pdf(2, "v1"), File.ReadAllBytes(Stored(firstPdf)));
            Assert.Equal(Pdf(2, "v2"), File.ReadAllBytes(Stored(Column<string>("pdflocation", id))));
            Assert.Equal(userA, Column<string>("lastmodifieduserid", id));

            // Dividing needs both the kept pdf and a divide_pdf; without divide_pdf it is
            // rejected.
            Assert.Equal(400, (await server.Send(HttpMethod.Put, chart + "/divide", Form(("pdf", Pdf(1, "kept"))), tokenA)).Status);
            var divided = await server.Send(HttpMethod.Put, chart + "/divide",
                Form(("pdf", Pdf(1, "kept")), ("divide_pdf", Pdf(1, "split")), ("divide_pdf_name", "나눈 차트")), tokenA);
            // Dividing counts as an edit of the original: it becomes version 3, with two history
            // entries.
            Assert.Equal(3, (int) divided.Json["document"]["version"]);
            Assert.Equal(2, divided.Json["document"]["history"].Count());
            var newId = (int) divided.Json["divided"]["id"];
            // The new chart takes the given name and copies the sample document id 7, the type and
            // the patient from the original. The patient's total becomes 2.
            Assert.Equal(("나눈 차트", 7, "CHART_FORM", patient), (Column<string>("pdfname", newId), Column<int>("sampledocid", newId), Column<string>("type", newId), Column<string>("patientnumber", newId)));
            Assert.Equal(Pdf(1, "split"), File.ReadAllBytes(Stored(Column<string>("pdflocation", newId))));
            Assert.Equal(2, (int) (await server.Send(HttpMethod.Get, charts, null, tokenA)).Json["total"]);

            // Once A releases the lock, B can take it.
            Assert.False((bool) (await server.Send(HttpMethod.Put, chart + "/mode", new { editing = false }, tokenA)).Json["modifying"]);
            Assert.Equal(200, (await server.Send(HttpMethod.Put, chart + "/mode", new { editing = true }, tokenB)).Status);
        }

        [Fact]
        public async Task ConsentFormsAreMadeFromASampleDocumentAndSignedWithThePatientEncryptedForAKeyedDevice()
        {
            var (userId, deviceId) = ServerFixture.ApprovedUser();
            var token = ServerFixture.Token(ItemType.MPenChart, userId, deviceId);
            var patient = Patient();
            var (sampleId, sampleName) = await SampleDoc(token, "CONSENT_FORM");
            var consents = Api + $"patient/{patient}/consent-form";

            // The sample document must be named by sample_doc_idx; an unknown index such as
            // int.MaxValue gives 404.
            Assert.Equal(400, (await server.Send(HttpMethod.Post, consents, new { sample = sampleId }, token)).Status);
            Assert.Equal(404, (await server.Send(HttpMethod.Post, consents, new { sample_doc_idx = int.MaxValue }, token)).Status);
            var made = await server.Send(HttpMethod.Post, consents, new { sample_doc_idx = int.Parse(sampleId) }, token);
            // The consent form takes its name from the sample document and copies its PDF file, so
            // the stored bytes equal Pdf(1, sampleName).
            Assert.Equal(("CONSENT_FORM", sampleName, int.Parse(sampleId)), ((string) made.Json["type"], (string) made.Json["pdf_name"], (int) made.Json["sample_doc_idx"]));
            var id = (int) made.Json["id"];
            Assert.Equal(Pdf(1, sampleName), File.ReadAllBytes(Stored(Column<string>("pdflocation", id))));
            Assert.True(File.Exists(Stored(Column<string>("thumbnail", id))));

            Assert.Equal(id, (int) Assert.Single((await server.Send(HttpMethod.Get, consents, null, token)).Json["documents"])["id"]);
            // Signing is a PUT of the new PDF, which raises the version to 2.
            var signed = await server.Send(HttpMethod.Put, consents + $"/{id}", Form(("pdf", Pdf(1, "signed"))), token);
            Assert.Equal(2, (int) signed.Json["version"]);

            var key = "0123456789abcdef0123456789abcdef";
            string encryptedKey;
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(EncryptionUtil.PublicKeyXml);
                // The AES key is encrypted with the server's RSA public key using OAEP padding,
                // since Encrypt is called with true.
                encryptedKey = Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(key), true));
            }
            // The token is made directly through TokenUtil so it can carry the encrypted AES key,
            // which the route token from ServerFixture does not.
            var keyed = (Token) TokenUtil.GetToken(ItemType.MPenChart, new SignIn { uId = userId, device_id = deviceId, hospitalCode = "", encryptedAesKey = encryptedKey });
            var plain = await server.Send(HttpMethod.Get, consents + $"/{id}", null, token);
            // Without a key the rrn comes back as stored. With the keyed token, rrn and phone come
            // back AES-256 encrypted, using the key and its first 16 characters as the IV.
            Assert.Equal("900101-1234567", (string) plain.Json["patient"]["rrn"]);
            var encrypted = await server.Send(HttpMethod.Get, consents + $"/{id}", null, keyed.token);
            Assert.NotEqual("900101-1234567", (string) encrypted.Json["patient"]["rrn"]);
            Assert.Equal("900101-1234567", AlromexCrypto.CryptoDecryptAes256(key, key.Substring(0, 16), (string) encrypted.Json["patient"]["rrn"]));
            Assert.Equal("010-1234-5678", AlromexCrypto.CryptoDecryptAes256(key, key.Substring(0, 16), (string) encrypted.Json["patient"]["phone"]));

            Assert.Equal(200, (await server.Send(HttpMethod.Delete, consents + $"/{id}", null, token)).Status);
            // After the delete the consent form no longer appears in the patient's list.
            Assert.Empty((await server.Send(HttpMethod.Get, consents, null, token)).Json["documents"]);
        }

        [Fact]
        public async Task SampleDocumentsAreStoredSearchedByTextAndTypeFavoritedAndDeleted()
        {
            var (userId, token) = SignedIn();
            var (consentId, consentName) = await SampleDoc(token, "CONSENT_FORM");
            // The type is given in lower case here and in the search below, and both are accepted.
            var (chartId, chartName) = await SampleDoc(token, "chart_form");
            var filePath = TestDatabase.Query<string>("SELECT filepath FROM penchartsampledoc WHERE id = @consentId", new { consentId }).Single();
            var stored = Stored(CryptUtil.DecryptString(filePath));
            Assert.Equal(Pdf(1, consentName), File.ReadAllBytes(stored));
            // The sample document's stored path is kept encrypted in the filepath column and
            // decrypts to a location under SampleDoc/.
            Assert.StartsWith("SampleDoc/", CryptUtil.DecryptString(filePath));

            Assert.Equal(new[] { chartId }, (await server.Send(HttpMethod.Get, Api + $"sampledoc?searchText={chartName}", null, token)).Json.Select(d => (string) d["id"]));
            // Other sample documents may also match this search text, so only the two ids made
            // here are compared; the type filter must leave just the consent form.
            Assert.Equal(new[] { consentId }, (await server.Send(HttpMethod.Get, Api + $"sampledoc?searchText=서식&type=consent_form", null, token)).Json
                .Select(d => (string) d["id"]).Where(i => i == consentId || i == chartId));
            // A type other than the known form types gives 400.
            Assert.Equal(400, (await server.Send(HttpMethod.Get, Api + "sampledoc?type=OTHER", null, token)).Status);

            var modified = await server.Send(HttpMethod.Put, Api + $"sampledoc/{consentId}", Form(("name", consentName + "2"), ("pdf", Pdf(2, "new"))), token);
            // Replacing the PDF raises the version to 2, recounts the pages and records the
            // modifying user. It also removes the old file, unlike a chart edit.
            Assert.Equal((2, 2, userId), ((int) modified.Json["version"], (int) modified.Json["page_count"], (string) modified.Json["modified_user_id"]));
            Assert.False(File.Exists(stored));
            Assert.Equal(Pdf(2, "new"), File.ReadAllBytes(Stored(CryptUtil.DecryptString((string) modified.Json["file_path"]))));
            // An id with no sample document gives 404.
            Assert.Equal(404, (await server.Send(HttpMethod.Put, Api + "sampledoc/none", Form(("name", "x")), token)).Status);

            // Each favorite PUT flips the state: the first call turns it on, the second turns it
            // off and empties the favorites list.
            Assert.True((bool) (await server.Send(HttpMethod.Put, Api + $"sampledoc/{chartId}/favorite", null, token)).Json["favorite"]);
            Assert.Equal(new[] { chartId }, (await server.Send(HttpMethod.Get, Api + "sampledoc/favorite", null, token)).Json.Select(d => (string) d["id"]));
            Assert.False((bool) (await server.Send(HttpMethod.Put, Api + $"sampledoc/{chartId}/favorite", null, token)).Json["favorite"]);
            Assert.Empty((await server.Send(HttpMethod.Get, Api + "sampledoc/favorite", null, token)).Json);

            Assert.Equal(200, (await server.Send(HttpMethod.Delete, Api + $"sampledoc/{chartId}", null, token)).Status);
            // Deleting a sample document removes its row outright, so a search no longer finds it
            // and a second delete gives 404.
            Assert.Empty(TestDatabase.Query<string>("SELECT id FROM penchartsampledoc WHERE id = @chartId", new { chartId }));
            Assert.Empty((await server.Send(HttpMethod.Get, Api + $"sampledoc?searchText={chartName}", null, token)).Json);
            Assert.Equal(404, (await server.Send(HttpMethod.Delete, Api + $"sampledoc/{chartId}", null, token)).Status);
        }
    }
}

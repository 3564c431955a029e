/*
 * End-to-end tests of the consent HTTP routes and the pen-chart WebSocket, run against the server
 * of the shared Server collection fixture and the test database. Each test signs in or builds a
 * token, then seeds rows straight into tables such as pcinfo and ConsentWaitingList. It calls the
 * routes through server.Send and checks status codes, JSON bodies, and the rows and files left
 * behind. Keys come from TestDatabase.Unique, so tests can share one database and run again. The
 * NewPc and NewWaiting helpers write those rows and return their keys for later lookups.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using Alromex.Framework.Business.Common.Workflow.Base;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Alromex.Framework.Dao.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Alromex.Tests
{
    /// <summary>
    /// Joining the Server collection gives every test here one ServerFixture instance, passed in
    /// through the constructor. xUnit runs the tests of one collection one after another, not in
    /// parallel.
    /// </summary>
    [Collection("Server")]
    public class ConsentApiTests
    {
        /// <summary>
        /// Every route path below is built from this prefix.
        /// </summary>
        private const string Api = "/api/consent/";

        private readonly ServerFixture server;

        public ConsentApiTests(ServerFixture server)
        {
            this.server = server;
        }

        private static string NewPc()
        {
            // The fixed IP, manager, hospital and sequence values written here are what
            // PcsAndWaitingEntriesAreListed reads back from the pc route.
            var pcId = TestDatabase.Unique("pc");
            TestDatabase.Execute("INSERT INTO pcinfo (pcid, ipaddr, manage1, man1name, yyname, sno) VALUES (@pcId, '10.0.0.7', 'doc1', '김의사', '알로병원', 3)", new { pcId });
            return pcId;
        }

        /// <summary>
        /// A waiting entry (state 0 unless given) for a patient, requested from a PC; answers its WaitId.
        /// </summary>
        private static int NewWaiting(string pcId, string cno, string patient, int documentId = 11, int state = 0)
        {
            // RETURNING WaitId hands back the generated id in the same statement. Single fails the
            // test if the insert yields anything other than exactly one row.
            return TestDatabase.Query<int>(@"
INSERT INTO ConsentWaitingList (DocumentId, Title, ReqPCId, ReqUserId, CNo, Patient, Gender, State, IssueDatetime)
VALUES (@documentId, '수술동의서', @pcId, 'doc1', @cno, @patient, 'F', @state, now()) RETURNING WaitId",
                new { documentId, pcId, cno, patient, state }).Single();
        }

        /// <summary>
        /// Builds a consent token from the tuple's user and device ids without calling a sign-in
        /// route, so tests can present any device to the gate.
        /// </summary>
        private static string Token((string userId, string deviceId) user) => ServerFixture.Token(ItemType.Consent, user.userId, user.deviceId);

        [Fact]
        public async Task SignInRoutesIssueTokensAndTheGateLetsOnlyApprovedDevicesThrough()
        {
            // The hospital route is called with no token and still answers 200, so it sits outside
            // the approval gate.
            var hospital = await server.Send(HttpMethod.Get, Api + "hospital");
            Assert.Equal(200, hospital.Status);
            Assert.NotNull(hospital.Json["name"]);

            var user = ServerFixture.ApprovedUser("secret");
            var signIn = await server.Send(HttpMethod.Post, Api + "signin", new { userId = user.userId, userPassword = "secret", deviceId = user.deviceId, itemVersion = "1.2" });
            Assert.Equal(200, signIn.Status);
            // The sign-in body is the token itself as a JSON string, hence the cast of the whole
            // Json value.
            var token = (string) signIn.Json;
            Assert.Equal(200, (await server.Send(HttpMethod.Get, Api + "pc", token: token)).Status);
            // Sign-in also records the client's itemVersion inside the device row's deviceinfo
            // JSON.
            Assert.Contains("\"ItemVersion\":\"1.2\"", TestDatabase.Query<string>("SELECT deviceinfo FROM penchartdevice WHERE id = @deviceId", new { user.deviceId }).Single());

            // An empty user id, an empty password or a wrong password gives 400. An unknown user
            // id gives 406 instead.
            Assert.Equal(400, (await server.Send(HttpMethod.Post, Api + "signin", new { userId = "", userPassword = "secret" })).Status);
            Assert.Equal(400, (await server.Send(HttpMethod.Post, Api + "signin", new { userId = user.userId, userPassword = "" })).Status);
            Assert.Equal(400, (await server.Send(HttpMethod.Post, Api + "signin", new { userId = user.userId, userPassword = "wrong", deviceId = user.deviceId })).Status);
            Assert.Equal(406, (await server.Send(HttpMethod.Post, Api + "signin", new { userId = TestDatabase.Unique("nobody"), userPassword = "secret", deviceId = user.deviceId })).Status);

            // A PC signs in with its PcInfo id; its device row is made, approved.
            var pcId = NewPc();
            var pcSignIn = await server.Send(HttpMethod.Post, Api + "signinpc", new { userId = user.userId, userPassword = "secret", deviceId = pcId });
            Assert.Equal(200, pcSignIn.Status);
            // Unlike a tablet, the PC's device row is created already approved, so its token
            // passes the gate at once.
            Assert.Equal(1, TestDatabase.Query<int>("SELECT isapproved FROM penchartdevice WHERE id = @pcId", new { pcId }).Single());
            Assert.Equal(200, (await server.Send(HttpMethod.Get, Api + "pc", token: (string) pcSignIn.Json)).Status);
            // A device id with no pcinfo row is refused with 401.
            Assert.Equal(401, (await server.Send(HttpMethod.Post, Api + "signinpc", new { userId = user.userId, userPassword = "secret", deviceId = TestDatabase.Unique("pc") })).Status);

            // The gate: no token, a bad one and an unapproved device get 401; an approved device a fresh token.
            Assert.Equal(401, (await server.Send(HttpMethod.Get, Api + "pc")).Status);
            Assert.Equal(401, (await server.Send(HttpMethod.Get, Api + "pc", token: "not-a-token")).Status);
            // ApprovedUser(approved: false) gives a user whose device is not approved. The gate
            // answers 401 with the message checked next.
            var unapproved = await server.Send(HttpMethod.Get, Api + "pc", token: Token(ServerFixture.ApprovedUser(approved: false)));
            Assert.Equal(401, unapproved.Status);
            Assert.Equal("미승인 단말기입니다.", (string) unapproved.Json["message"]);
            var approved = await server.Send(HttpMethod.Get, Api + "pc", token: Token(user));
            Assert.Equal(200, approved.Status);
            // The fresh token for an approved device comes back in the response's authorization
            // header, not in the body.
            Assert.False(string.IsNullOrEmpty(approved.Response.Headers.GetValues("authorization").Single()));
        }

        [Fact]
        public async Task DeviceRequestWaitsForApprovalThenAnswersTheDevicesState()
        {
            var userId = ServerFixture.ApprovedUser().userId;
            var deviceId = TestDatabase.Unique("d");
            var token = ServerFixture.Token(ItemType.Consent, userId, deviceId);
            // Posts the device description with the token and reads statusCode as a DeviceStatus.
            // Every call asserts HTTP 200, so approval outcomes show only in statusCode, never in
            // the HTTP status.
            async Task<DeviceStatus> Request()
            {
                var reply = await server.Send(HttpMethod.Post, Api + "device", new { deviceManufacturer = "Samsung", deviceName = "Tab S9" }, token);
                Assert.Equal(200, reply.Status);
                return (DeviceStatus) (int) reply.Json["statusCode"];
            }

            // A new request is accepted (the operator is alerted); it then waits for approval.
            Assert.Equal(DeviceStatus.Approved, await Request());
            var row = TestDatabase.Query<PenChartDevice>("SELECT * FROM penchartdevice WHERE id = @deviceId", new { deviceId }).Single();
            Assert.Equal((userId, "Samsung", "Tab S9", false), (row.UserId, row.DeviceManufacturer, row.DeviceName, row.IsApproved));
            Assert.Equal(401, (await server.Send(HttpMethod.Get, Api + "pc", token: token)).Status);

            // The same untouched row answers Waiting on the second request.
            Assert.Equal(DeviceStatus.Waiting, await Request());
            // Setting modifieduserid while isapproved is still false is what turns the answer into
            // Rejected.
            TestDatabase.Execute("UPDATE penchartdevice SET modifieduserid = 'admin' WHERE id = @deviceId", new { deviceId });
            Assert.Equal(DeviceStatus.Rejected, await Request());
            // Once isapproved is 1 the answer is RequestCompleted. The count of one shows these
            // four requests left a single row.
            TestDatabase.Execute("UPDATE penchartdevice SET isapproved = 1 WHERE id = @deviceId", new { deviceId });
            Assert.Equal(DeviceStatus.RequestCompleted, await Request());
            Assert.Equal(1, TestDatabase.Query<int>("SELECT count(*) FROM penchartdevice WHERE id = @deviceId", new { deviceId }).Single());
        }

        [Fact]
        public async Task PcsAndWaitingEntriesAreListed()
        {
            var token = Token(ServerFixture.ApprovedUser());
            var pcId = NewPc();
            var cno = TestDatabase.Unique("C");
            // A second entry for the same patient number but another PC makes the list call's PC
            // filter matter.
            var waitId = NewWaiting(pcId, cno, "이동의");
            NewWaiting(NewPc(), cno, "이동의");

            var pcs = await server.Send(HttpMethod.Get, Api + "pc", token: token);
            // The pc list holds every pcinfo row, so the test picks its own by PcId.
            var pc = pcs.Json.Single(p => (string) p["PcId"] == pcId);
            Assert.Equal(("10.0.0.7", "doc1", "김의사", "알로병원", 3), ((string) pc["Ip"], (string) pc["MainManagerUserId"], (string) pc["MainManagerUserName"], (string) pc["HospitalName"], (int) pc["SequenceNumber"]));

            var entry = await server.Send(HttpMethod.Get, Api + $"waiting/{waitId}", token: token);
            Assert.Equal((waitId, cno, pcId), ((int) entry.Json["WaitId"], (string) entry.Json["CNo"], (string) entry.Json["ReqPCId"]));
            // WaitId 0 matches no entry and gives 404.
            Assert.Equal(404, (await server.Send(HttpMethod.Get, Api + "waiting/0", token: token)).Status);

            // The pc filter travels as a URL-encoded JSON array of PC ids. With it, only the entry
            // of pcId comes back, not the one made for the other PC.
            var list = await server.Send(HttpMethod.Get, Api + $"waiting?offset=0&limit=10&searchtext={cno}&pc={WebUtility.UrlEncode(JsonConvert.SerializeObject(new[] { pcId }))}", token: token);
            Assert.Equal(new[] { waitId }, list.Json.Select(w => (int) w["WaitId"]));
        }

        [Fact]
        public async Task WaitingListIsSearchedFilteredByPcAndPaged()
        {
            // The workflow is taken from the container and called directly, without HTTP, to check
            // ordering, search and paging.
            var consent = TestDatabase.Get<IConsentWorkflow>();
            string pcA = TestDatabase.Unique("pc"), pcB = TestDatabase.Unique("pc");
            var cno = TestDatabase.Unique("C");
            var name = TestDatabase.Unique("Kim");
            // Newest first: b2, a2, a1 (a0 is signed already, so it is no longer waiting).
            NewWaiting(pcA, cno + "0", name, state: 2);
            var a1 = NewWaiting(pcA, cno + "1", name);
            // a2's patient name is the lower-cased unique name with a prefix. The upper-cased name
            // search below still finds it, so matching ignores case and works on part of the name.
            var a2 = NewWaiting(pcA, cno + "2", "박" + name.ToLowerInvariant(), state: 1);
            var b2 = NewWaiting(pcB, cno + "3", "최환자");

            // Runs the workflow call and keeps only the WaitIds, in the order the workflow
            // returned them.
            async Task<int[]> List(int offset, int limit, string search, params string[] pcs)
                => ((System.Collections.Generic.IEnumerable<ConsentWaitingList>) await consent.GetAllConsentWaitingLists(offset, limit, search, pcs)).Select(w => w.WaitId).ToArray();

            // Limit 0 here returns every match. Searching by the patient-number stem matches all
            // three open entries by part.
            Assert.Equal(new[] { b2, a2, a1 }, await List(0, 0, cno, pcA, pcB));
            Assert.Equal(new[] { a2, a1 }, await List(0, 0, cno, pcA));
            Assert.Equal(new[] { a2, a1 }, await List(0, 0, name.ToUpperInvariant(), pcA, pcB));
            // The spaces around the search text are trimmed, and an empty PC array applies no PC
            // filter, so b2 is found alone by its full patient number.
            Assert.Equal(new[] { b2 }, await List(0, 0, " " + cno + "3 ", new string[0]));
            // Offset 1 with limit 1 skips b2 and takes a2. Offset 2 leaves a1, and offset 3 is
            // past the three matches and yields nothing.
            Assert.Equal(new[] { a2 }, await List(1, 1, cno, pcA, pcB));
            Assert.Equal(new[] { a1 }, await List(2, 5, cno, pcA, pcB));
            Assert.Empty(await List(3, 5, cno, pcA, pcB));
        }

        /// <summary>
        /// Wraps the bytes as the multipart part "file" with file name signed.pdf, the form the
        /// sign route reads.
        /// </summary>
        private static MultipartFormDataContent Signed(byte[] pdf)
        {
            return new MultipartFormDataContent { { new ByteArrayContent(pdf), "file", "signed.pdf" } };
        }

        private async Task<byte[]> Download(string path, string token)
        {
            // The path is appended after file/ as given. Callers pass either the path the document
            // route returned or an encrypted name.
            var reply = await server.Send(HttpMethod.Get, Api + "file/" + path, token: token);
            Assert.Equal(200, reply.Status);
            return await reply.Response.Content.ReadAsByteArrayAsync();
        }

        [Fact]
        public async Task DocumentIsServedSignedIntoTheFileStoreAndDeleted()
        {
            var token = Token(ServerFixture.ApprovedUser());
            var cno = TestDatabase.Unique("C");
            TestDatabase.Execute("INSERT INTO patient (cno, name) VALUES (@cno, '이동의')", new { cno });
            var form = Encoding.ASCII.GetBytes("%PDF-1.4 form " + cno);
            // The form's bytes carry the unique patient number, so the download can be matched to
            // this test's row.
            var documentId = TestDatabase.Query<int>("INSERT INTO ube_documents (categoryid, title, documentbinary) VALUES (4, '수술동의서', @form) RETURNING documentid", new { form }).Single();
            var pcId = TestDatabase.Unique("pc");
            var first = NewWaiting(pcId, cno, "이동의", documentId);
            // Two entries for one document let the second signing show the issued number counting
            // up.
            var second = NewWaiting(pcId, cno, "이동의", documentId);

            // The form, handed out under the consent-form folder.
            var document = await server.Send(HttpMethod.Get, Api + $"document?waitingId={first}", token: token);
            // Before signing, issuedDocumentId is 0 and the path downloads the stored form bytes
            // unchanged.
            Assert.Equal((first, documentId, 0), ((int) document.Json["waitId"], (int) document.Json["documentId"], (int) document.Json["issuedDocumentId"]));
            Assert.Equal(form, await Download((string) document.Json["path"], token));

            // Signing stores the PDF, issues the document (numbered per document and year) and closes the entry.
            var pdf = Encoding.ASCII.GetBytes("%PDF-1.4 signed " + cno);
            // A body that is not multipart is refused with 400.
            Assert.Equal(400, (await server.Send(HttpMethod.Put, Api + $"document/{first}", "not multipart", token)).Status);
            var saved = await server.Send(HttpMethod.Put, Api + $"document/{first}", Signed(pdf), token);
            Assert.Equal(200, saved.Status);
            var signedSecond = await server.Send(HttpMethod.Put, Api + $"document/{second}", Signed(pdf), token);
            // The first signing took number 1, so this one gets 2.
            Assert.Equal("2", (string) signedSecond.Json["issuedDocumentNo"]);

            var issuedId = (int) saved.Json["issuedDocumentId"];
            var waiting = TestDatabase.Query<ConsentWaitingList>("SELECT * FROM consentwaitinglist WHERE waitid = @first", new { first }).Single();
            // The entry now points at the issued document and holds the Completed state.
            Assert.Equal((issuedId, (int) ConsentWaitingState.Completed), (waiting.IssuedDocumentsId, waiting.State));
            var issued = TestDatabase.Query<UBEIssuedDocument>("SELECT * FROM ube_issueddocuments WHERE issueddocumentsid = @issuedId", new { issuedId }).Single();
            // The issued row records the document, the number "1", the requesting user, the title,
            // service owner mconsent and format pdf. The customer row repeats the patient and the
            // number.
            Assert.Equal((documentId, "1", "doc1", "수술동의서", "mconsent", "pdf"), (issued.DocumentId, issued.IssuedDocumentNo, issued.UserId, issued.Title, issued.ServiceOwner, issued.DataFormat));
            var customer = TestDatabase.Query<UBEIssuedDocumentCustomer>("SELECT * FROM ube_issueddocumentcustomer WHERE issueddocumentsid = @issuedId", new { issuedId }).Single();
            Assert.Equal((cno, "이동의", "1"), (customer.CustomerNumber, customer.CustomerName, customer.IssuedDocumentNo));
            // The signed PDF ends up twice: in the ubdoc file store and in tmp/MConsentForm, both
            // under the issued row's saved path.
            var stored = server.FileStore("ubdoc", issued.DocumentSavedPath);
            Assert.Equal(pdf, File.ReadAllBytes(stored));
            Assert.Equal(pdf, File.ReadAllBytes(Path.Combine(server.Folder, "Files", "tmp", "MConsentForm", issued.DocumentSavedPath)));

            // Once signed, the document is the issued copy.
            document = await server.Send(HttpMethod.Get, Api + $"document?waitingId={first}", token: token);
            Assert.Equal(issuedId, (int) document.Json["issuedDocumentId"]);
            Assert.Equal(pdf, await Download((string) document.Json["path"], token));

            // Deleting removes the waiting entry, the issued document with its customer row, and
            // the stored file. The document route then answers 404.
            Assert.Equal(200, (await server.Send(HttpMethod.Delete, Api + $"document/{first}", token: token)).Status);
            Assert.Empty(TestDatabase.Query<int>("SELECT waitid FROM consentwaitinglist WHERE waitid = @first", new { first }));
            Assert.Empty(TestDatabase.Query<int>("SELECT issueddocumentsid FROM ube_issueddocuments WHERE issueddocumentsid = @issuedId UNION ALL SELECT issueddocumentsid FROM ube_issueddocumentcustomer WHERE issueddocumentsid = @issuedId", new { issuedId }));
            Assert.False(File.Exists(stored));
            Assert.Equal(404, (await server.Send(HttpMethod.Get, Api + $"document?waitingId={first}", token: token)).Status);
        }

        [Fact]
        public async Task FileDownloadServesOnlyTheConsentFormFolder()
        {
            var token = Token(ServerFixture.ApprovedUser());
            var name = TestDatabase.Unique("f") + ".txt";
            // Two files share one name: one inside MConsentForm and one in the tmp folder above
            // it.
            var folder = Path.Combine(server.Folder, "Files", "tmp");
            Directory.CreateDirectory(Path.Combine(folder, "MConsentForm"));
            File.WriteAllText(Path.Combine(folder, "MConsentForm", name), "inside");
            File.WriteAllText(Path.Combine(folder, name), "outside");

            // File names travel encrypted with CryptUtil, and a plain name resolves inside
            // MConsentForm.
            Assert.Equal("inside", Encoding.UTF8.GetString(await Download(CryptUtil.EncryptString(name), token)));
            // A name with .. would reach the outside file. The route answers 500, and the body
            // does not carry that file's text.
            var escaped = await server.Send(HttpMethod.Get, Api + "file/" + CryptUtil.EncryptString(Path.Combine("..", name)), token: token);
            Assert.Equal(500, escaped.Status);
            Assert.DoesNotContain("outside", escaped.Text);
            // A missing file also gives 500, so by status alone it can't be told from the escape
            // attempt.
            Assert.Equal(500, (await server.Send(HttpMethod.Get, Api + "file/" + CryptUtil.EncryptString("missing.pdf"), token: token)).Status);
        }

        [Fact]
        public async Task SocketSendsOpenConsentToTheNamedClientAndBroadcastsToAll()
        {
            // The query string describes each client. Both share UserId doc1, and only the tablet
            // sends a Manufacturer.
            using var tablet = await TestWebSocket.Connect(server.Port, "/socket/penchart?UserId=doc1&Manufacturer=Samsung&DeviceName=Tab");
            using var pc = await TestWebSocket.Connect(server.Port, "/socket/penchart?UserId=doc1&DeviceName=PC1");

            // On connecting, each client first gets a Connected message with its own details and a
            // ContextId, which another client uses to address it.
            var connected = JObject.Parse(await tablet.Receive());
            Assert.Equal(("Connected", "Tab", "Samsung"), ((string) connected["MsgType"], (string) connected["Message"]["DeviceName"], (string) connected["Message"]["Manufacturer"]));
            Assert.Equal("Connected", (string) JObject.Parse(await pc.Receive())["MsgType"]);

            // OpenConsent carries the tablet's ContextId, so it goes to that client alone.
            // BroadcastNewWaitingList goes to every client, the sender included, as
            // AddWaitingList.
            await pc.Send(JsonConvert.SerializeObject(new { MsgType = "OpenConsent", Message = new { ContextId = (string) connected["Message"]["ContextId"], WaitId = 7 } }));
            await pc.Send(JsonConvert.SerializeObject(new { MsgType = "BroadcastNewWaitingList", Message = new { WaitId = 8 } }));

            // The tablet's next message is the OpenConsent, sent before the broadcast. The pc's
            // next message is the AddWaitingList, so the pc never received the OpenConsent.
            var opened = JObject.Parse(await tablet.Receive());
            Assert.Equal(("OpenConsent", 7), ((string) opened["MsgType"], (int) opened["Message"]["WaitId"]));
            foreach (var client in new[] { tablet, pc })
            {
                var added = JObject.Parse(await client.Receive());
                Assert.Equal(("AddWaitingList", 8), ((string) added["MsgType"], (int) added["Message"]["WaitId"]));
            }

            // A Message that is a JSON object sent as a string names its client too, and goes on as it came.
            await pc.Send(JsonConvert.SerializeObject(new { MsgType = "OpenConsent", Message = JsonConvert.SerializeObject(new { ContextId = (string) connected["Message"]["ContextId"], WaitId = 9 }) }));
            // The forwarded Message is still a string, so it is parsed a second time to read
            // WaitId.
            Assert.Equal(9, (int) JObject.Parse((string) JObject.Parse(await tablet.Receive())["Message"])["WaitId"]);
        }
    }
}

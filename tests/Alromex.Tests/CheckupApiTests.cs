/*
 * Runs the /api/checkup/ routes end to end against the shared ServerFixture, sending HTTP requests
 * with bearer tokens and checking both the responses and the rows they leave behind. Each test
 * creates its own users, devices, patients, checkups and consent samples under unique keys from
 * TestDatabase.Unique, so tests do not see one another's data. The tests cover the device approval
 * gate, patient lookup and update, questionnaire validation and upsert, the PIN and option
 * settings, and signed consent files kept in the file store.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Alromex.Crypto;
using Alromex.Framework.Common.Global.Enums;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Alromex.Tests
{
    /// <summary>
    /// Tests in the xUnit collection "Server" share one ServerFixture instance and do not run in
    /// parallel with each other.
    /// </summary>
    [Collection("Server")]
    public class CheckupApiTests
    {
        private const string Api = "/api/checkup/";

        private readonly ServerFixture server;

        public CheckupApiTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Mints a token for a (user, device) pair through the fixture without signing in.
        /// </summary>
        private static string Token((string userId, string deviceId) user) => ServerFixture.Token(ItemType.Checkup, user.userId, user.deviceId);

        /// <summary>
        /// A patient with a registration number and a checkup of this year; answers its ID.
        /// </summary>
        private static int NewCheckup(string cno, string registrationNumber = null)
        {
            // The registration number is stored in pregi encrypted with UbRrnEncrypt; when none is
            // given a unique one is used, so lookups by number never reach another test's patient.
            TestDatabase.Execute("INSERT INTO patient (cno, name, patient, gender, birthday, pregi, tel) VALUES (@cno, '김검진', '김검진', 'F', '1980-01-01', @pregi, '010-1234-5678')",
                new { cno, pregi = AlromexCrypto.UbRrnEncrypt(registrationNumber ?? TestDatabase.Unique("rrn")) });
            // Dates the checkup CURRENT_DATE with the current year, status 45 and notice type 182;
            // RETURNING id hands back the new checkup ID as the single query result.
            return TestDatabase.Query<int>(@"
INSERT INTO checkup (checkupcategorytypecodeid, patientnumber, checkupdate, encounteryear, checkupstatuscodeid, noticereceptiontypecodeid)
VALUES (1, @cno, CURRENT_DATE, EXTRACT(YEAR FROM CURRENT_DATE)::int, 45, 182) RETURNING id", new { cno }).Single();
        }

        [Fact]
        public async Task DevicesAskForApprovalAndOnlyApprovedDevicesPassTheGate()
        {
            // approved: false gives a user whose device row is not yet approved.
            var user = ServerFixture.ApprovedUser("secret", approved: false);
            var signIn = await server.Send(HttpMethod.Post, Api + "signin", new { UserId = user.userId, UserPassword = "secret", DeviceId = user.deviceId, ItemVersion = "3.1" });
            Assert.Equal(200, signIn.Status);
            var token = (string) signIn.Json["token"];
            // Sign-in records the request's ItemVersion in the device's deviceinfo JSON.
            Assert.Contains("\"ItemVersion\":\"3.1\"", TestDatabase.Query<string>("SELECT deviceinfo FROM penchartdevice WHERE id = @deviceId", new { user.deviceId }).Single());
            Assert.Equal(401, (await server.Send(HttpMethod.Post, Api + "signin", new { UserId = user.userId, UserPassword = "wrong", DeviceId = user.deviceId })).Status);

            // A known but unapproved device reports Waiting and is stopped with 401 on other
            // routes.
            Assert.Equal((int) DeviceStatus.Waiting, (int) (await server.Send(HttpMethod.Get, Api + "device/status", token: token)).Json["StatusCode"]);
            Assert.Equal(401, (await server.Send(HttpMethod.Get, Api + "consent/samples", token: token)).Status);

            // A new device is registered unapproved; once approved it passes the gate; deleted, it no longer does.
            var tablet = (user.userId, TestDatabase.Unique("d"));
            var tabletToken = Token(tablet);
            // A device ID never registered reports None, not Waiting.
            Assert.Equal((int) DeviceStatus.None, (int) (await server.Send(HttpMethod.Get, Api + "device/status", token: tabletToken)).Json["StatusCode"]);
            var request = await server.Send(HttpMethod.Post, Api + "device", new { DeviceId = tablet.Item2, UserId = user.userId, DeviceManufacturer = "Samsung", DeviceName = "Tab S9" }, tabletToken);
            // Registering answers RequestCompleted and stores the device with isapproved 0 and the
            // given name.
            Assert.Equal((int) DeviceStatus.RequestCompleted, (int) request.Json["StatusCode"]);
            Assert.Equal(0, TestDatabase.Query<int>("SELECT isapproved FROM penchartdevice WHERE id = @id AND devicename = 'Tab S9'", new { id = tablet.Item2 }).Single());

            TestDatabase.Execute("UPDATE penchartdevice SET isapproved = 1 WHERE id = @id", new { id = tablet.Item2 });
            Assert.Equal((int) DeviceStatus.Approved, (int) (await server.Send(HttpMethod.Get, Api + "device/status", token: tabletToken)).Json["StatusCode"]);
            var passed = await server.Send(HttpMethod.Get, Api + "consent/samples", token: tabletToken);
            Assert.Equal(200, passed.Status);
            // A request that passes the gate answers 200 and carries an authorization header in
            // the response.
            Assert.True(passed.Response.Headers.Contains("authorization"));

            Assert.Equal(200, (await server.Send(HttpMethod.Delete, Api + "device/" + tablet.Item2, token: tabletToken)).Status);
            // Deleting the device removes its row, after which the same token is refused again.
            Assert.Empty(TestDatabase.Query<int>("SELECT 1 FROM penchartdevice WHERE id = @id", new { id = tablet.Item2 }));
            Assert.Equal(401, (await server.Send(HttpMethod.Get, Api + "consent/samples", token: tabletToken)).Status);
        }

        [Fact]
        public async Task PatientRoutesReadAndWriteTheCheckup()
        {
            var token = Token(ServerFixture.ApprovedUser());
            var cno = TestDatabase.Unique("C");
            var registrationNumber = TestDatabase.Unique("rrn");
            var checkupId = NewCheckup(cno, registrationNumber);

            var byId = await server.Send(HttpMethod.Get, Api + "patient/info/" + checkupId, token: token);
            Assert.Equal("김검진", (string) byId.Json["PatientName"]);
            Assert.Equal(cno, (string) byId.Json["PatientNumber"]);
            // Checkup ID 0 gives 404.
            Assert.Equal(404, (await server.Send(HttpMethod.Get, Api + "patient/info/0", token: token)).Status);
            // Looking up by the plain registration number finds the checkup whose patient holds
            // its encrypted form; an unknown number gives 404.
            Assert.Equal(checkupId, (int) (await server.Send(HttpMethod.Post, Api + "patient/info", new { RegistrationNumber = registrationNumber }, token)).Json["CheckupId"]);
            Assert.Equal(404, (await server.Send(HttpMethod.Post, Api + "patient/info", new { RegistrationNumber = TestDatabase.Unique("rrn") }, token)).Status);

            // Sets status 202, notice type 183 and the address; the row is then read back to
            // confirm all three columns.
            var put = await server.Send(HttpMethod.Put, Api + "patient/info",
                new { CheckupId = checkupId, CheckupStatusCode = 202, NoticeReceptionTypeCode = 183, PostNumber = "04524", Address = "서울 중구 세종대로 110", AddressJson = "{}" }, token);
            Assert.Equal(200, put.Status);
            var row = TestDatabase.Query<(int, int, string)>("SELECT checkupstatuscodeid, noticereceptiontypecodeid, address FROM checkup WHERE id = @checkupId", new { checkupId }).Single();
            Assert.Equal((202, 183, "서울 중구 세종대로 110"), row);

            var today = DateTime.Today.ToString("yyyy-MM-dd");
            // The range from today to today covers the checkup NewCheckup dated CURRENT_DATE, so
            // the list must include it with the patient's name.
            var listed = (JArray) (await server.Send(HttpMethod.Get, Api + $"checkups?from={today}&to={today}", token: token)).Json;
            Assert.Equal("김검진", (string) listed.Single(c => (int) c["CheckupId"] == checkupId)["PatientName"]);
        }

        [Fact]
        public async Task QuestionnairesAreCheckedThenInsertedOrUpdatedPerType()
        {
            var token = Token(ServerFixture.ApprovedUser());
            var cno = TestDatabase.Unique("C");
            var checkupId = NewCheckup(cno);
            // Builds a questionnaire body for this test's checkup, by default year 2025, not
            // completed and for the checkup's own patient; each optional argument overrides one
            // field for the rejection cases.
            object Questionnaire(QuestionnaireType type, string answers, bool completed = false, int year = 2025, string patient = null) =>
                new { PatientNumber = patient ?? cno, CheckupID = checkupId, CheckupYear = year, CheckupDate = DateTime.Today, QuestionnaireType = (int) type, IsCompleted = completed, Questionnaire = answers };

            // Each of these is refused with 400: no type, a type outside the enum (99), year 2022,
            // empty answers, and a patient number other than the checkup's.
            Assert.Equal(400, (await server.Send(HttpMethod.Put, Api + "questionnaire", Questionnaire(QuestionnaireType.None, "{}"), token)).Status);
            Assert.Equal(400, (await server.Send(HttpMethod.Put, Api + "questionnaire", Questionnaire((QuestionnaireType) 99, "{}"), token)).Status);
            Assert.Equal(400, (await server.Send(HttpMethod.Put, Api + "questionnaire", Questionnaire(QuestionnaireType.MentalCheckup, "{}", year: 2022), token)).Status);
            Assert.Equal(400, (await server.Send(HttpMethod.Put, Api + "questionnaire", Questionnaire(QuestionnaireType.MentalCheckup, ""), token)).Status);
            Assert.Equal(400, (await server.Send(HttpMethod.Put, Api + "questionnaire", Questionnaire(QuestionnaireType.MentalCheckup, "{}", patient: TestDatabase.Unique("C")), token)).Status);
            // On the batch route, one bad item (year 2101) is enough to refuse the whole request
            // with 400.
            Assert.Equal(400, (await server.Send(HttpMethod.Put, Api + "questionnaires", new[] { Questionnaire(QuestionnaireType.MentalCheckup, "{}", year: 2101) }, token)).Status);

            var inserted = await server.Send(HttpMethod.Put, Api + "questionnaire", Questionnaire(QuestionnaireType.GeneralQuestionnaire, "{\"q1\":1}"), token);
            var updated = await server.Send(HttpMethod.Put, Api + "questionnaire", Questionnaire(QuestionnaireType.GeneralQuestionnaire, "{\"q1\":2}", completed: true), token);
            // A second PUT of the same type for the same checkup updates the row in place and
            // keeps its ID; the query reads it back as type 1 with the new answers and iscompleted
            // 1.
            Assert.Equal((int) inserted.Json["ID"], (int) updated.Json["ID"]);
            Assert.Equal(("{\"q1\":2}", 1), TestDatabase.Query<(string, int)>("SELECT questionnaire, iscompleted::int FROM checkupquestionnaire WHERE checkupid = @checkupId AND questionnairetype = 1", new { checkupId }).Single());

            var many = await server.Send(HttpMethod.Put, Api + "questionnaires",
                new[] { Questionnaire(QuestionnaireType.CancerQuestionnaire, "c"), Questionnaire(QuestionnaireType.LifeStyleSmoking, "s") }, token);
            // The batch route answers the JSON value true; the checkup then holds three
            // questionnaires: the general one plus the cancer and smoking ones.
            Assert.True((bool) many.Json);
            Assert.Equal(3, ((JArray) (await server.Send(HttpMethod.Get, Api + "questionnaires/" + checkupId, token: token)).Json).Count);
            var cancer = await server.Send(HttpMethod.Get, Api + $"questionnaire/{checkupId}/type/{(int) QuestionnaireType.CancerQuestionnaire}", token: token);
            Assert.Equal("c", (string) cancer.Json["Questionnaire"]);

            Assert.Equal(200, (await server.Send(HttpMethod.Delete, Api + "questionnaire/" + (int) cancer.Json["ID"], token: token)).Status);
            // Deleting by questionnaire ID removes only that type, which then gives 404; deleting
            // by checkup ID removes the rest, leaving a count of 0.
            Assert.Equal(404, (await server.Send(HttpMethod.Get, Api + $"questionnaire/{checkupId}/type/{(int) QuestionnaireType.CancerQuestionnaire}", token: token)).Status);
            Assert.Equal(200, (await server.Send(HttpMethod.Delete, Api + "questionnaires/" + checkupId, token: token)).Status);
            Assert.Equal(0, TestDatabase.Query<int>("SELECT count(*) FROM checkupquestionnaire WHERE checkupid = @checkupId", new { checkupId }).Single());
        }

        [Fact]
        public async Task PinIsTheDefaultUntilSavedAndOptionsAreKeptAsGiven()
        {
            var user = ServerFixture.ApprovedUser("secret");
            var token = Token(user);
            // Posts the PIN as raw text rather than a serialized object, and returns only the
            // status code.
            async Task<int> Check(string body) => (await server.Send(HttpMethod.Post, Api + "setting/status", new StringContent(body), token)).Status;

            // Before a PIN is saved, 0908 is accepted as the default and any other value, such as
            // 1234, is refused.
            Assert.Equal(200, await Check("0908"));
            Assert.Equal(400, await Check("1234"));
            Assert.Equal(200, (await server.Send(HttpMethod.Put, Api + "setting/status", new { PinNumber = "0123" }, token)).Status);
            Assert.Equal("0123", TestDatabase.Query<string>("SELECT value FROM usersetting WHERE userid = @userId AND key = 'PinNumber'", new { user.userId }).Single());
            // Once 0123 is saved under the usersetting key PinNumber, the default no longer
            // passes; the saved PIN passes both as plain text and as a JSON object with PinNumber.
            Assert.Equal(400, await Check("0908"));
            Assert.Equal(200, await Check("0123"));
            Assert.Equal(200, await Check("{\"PinNumber\":\"0123\"}"));

            // Clearing the PIN needs the user's own password; after a successful delete the
            // default 0908 passes again.
            Assert.Equal(401, (await server.Send(HttpMethod.Delete, Api + "setting/status", new { UserId = user.userId, UserPassword = "wrong" }, token)).Status);
            Assert.Equal(200, (await server.Send(HttpMethod.Delete, Api + "setting/status", new { UserId = user.userId, UserPassword = "secret" }, token)).Status);
            Assert.Equal(200, await Check("0908"));

            // With no option saved, the route answers the empty object {}.
            Assert.Equal("{}", (await server.Send(HttpMethod.Get, Api + "setting/option", token: token)).Text);
            await server.Send(HttpMethod.Put, Api + "setting/option", new { FontSize = 18, AutoLock = true }, token);
            await server.Send(HttpMethod.Put, Api + "setting/option", new { FontSize = 20, Theme = new { Dark = true } }, token);
            var option = (await server.Send(HttpMethod.Get, Api + "setting/option", token: token)).Json;
            // The second PUT replaces the options as a whole rather than merging them: AutoLock
            // from the first PUT is gone, and only FontSize 20 and Theme remain.
            Assert.True(JToken.DeepEquals(JObject.FromObject(new { FontSize = 20, Theme = new { Dark = true } }), option));
        }

        [Fact]
        public async Task SignedConsentsAreStoredInTheFileStoreAndServed()
        {
            var token = Token(ServerFixture.ApprovedUser());
            var checkupId = NewCheckup(TestDatabase.Unique("C"));
            var title = TestDatabase.Unique("개인정보동의");
            var sampleId = TestDatabase.Query<int>("INSERT INTO checkupconsentsample (title, ubrspathname, width, height, ordernumber) VALUES (@title, 'sample.pdf', 595, 842, 1) RETURNING id", new { title }).Single();
            // Wraps the content as a multipart form with one part named file, the given file name
            // and an image/png content type.
            HttpContent Signed(string content, string fileName)
            {
                var form = new MultipartFormDataContent();
                var file = new ByteArrayContent(Encoding.UTF8.GetBytes(content));
                file.Headers.ContentType = new MediaTypeHeaderValue("image/png");
                form.Add(file, "file", fileName);
                return form;
            }

            var samples = (JArray) (await server.Send(HttpMethod.Get, Api + "consent/samples", token: token)).Json;
            Assert.Equal(title, (string) samples.Single(s => (int) s["ID"] == sampleId)["Title"]);
            await server.Send(HttpMethod.Put, Api + "consent/samples/activate", new { Id = sampleId, ActivatedCheckup = new { GeneralFirst = true } }, token);
            // Activation stores the ActivatedCheckup object as JSON text in the sample's
            // activatedcheckup column.
            Assert.Contains("\"GeneralFirst\":true", TestDatabase.Query<string>("SELECT activatedcheckup FROM checkupconsentsample WHERE id = @sampleId", new { sampleId }).Single());

            var consentPath = Api + $"consent/{checkupId}/{sampleId}";
            // Before any upload the consent does not exist (404), and a body that is not multipart
            // is refused with 400.
            Assert.Equal(404, (await server.Send(HttpMethod.Get, consentPath, token: token)).Status);
            Assert.Equal(400, (await server.Send(HttpMethod.Post, consentPath, new ByteArrayContent(new byte[] { 1, 2 }), token)).Status);
            Assert.Equal(200, (await server.Send(HttpMethod.Post, consentPath, Signed("first", "signed.png"), token)).Status);
            // Uploading again for the same checkup and sample replaces the consent: a single row
            // remains, its stored path ends in .png, and the file in the CHECKUPv2 store holds the
            // second content.
            var saved = await server.Send(HttpMethod.Post, consentPath, Signed("second", "signed.png"), token);
            Assert.Equal(title, (string) saved.Json["ConsentTitle"]);
            var stored = TestDatabase.Query<string>("SELECT ubrspathname FROM checkupconsent WHERE checkupid = @checkupId AND checkupconsentsampleid = @sampleId", new { checkupId, sampleId }).Single();
            Assert.EndsWith(".png", stored);
            Assert.Equal("second", File.ReadAllText(server.FileStore("CHECKUPv2", stored)));

            // The consent's FilePath is served back through the file route, with its bytes and the
            // image/png content type.
            var filePath = (string) (await server.Send(HttpMethod.Get, consentPath, token: token)).Json["FilePath"];
            var file = await server.Send(HttpMethod.Get, Api + "file/" + filePath, token: token);
            Assert.Equal("second", file.Text);
            Assert.Equal("image/png", file.Response.Content.Headers.ContentType.MediaType);

            // Deleting the consent removes both the row and the stored file.
            Assert.Equal(200, (await server.Send(HttpMethod.Delete, consentPath, token: token)).Status);
            Assert.Empty(TestDatabase.Query<int>("SELECT id FROM checkupconsent WHERE checkupid = @checkupId", new { checkupId }));
            Assert.False(File.Exists(server.FileStore("CHECKUPv2", stored)));
            // Removes the sample this test added, so later listings of consent samples do not
            // include it.
            TestDatabase.Execute("DELETE FROM checkupconsentsample WHERE id = @sampleId", new { sampleId });
        }
    }
}

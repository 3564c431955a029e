/*
 * Exercises the pen-chart HTTP API end to end against the shared server fixture. Each test seeds
 * rows straight into the test database, calls endpoints through server.Send, and then checks both
 * the JSON reply and the table rows it left behind. Tokens come two ways. PlainToken mints one
 * directly for a device with no key. KeyedToken signs in through SignIn with an RSA-encrypted AES
 * key, after which the server returns personal fields encrypted, and Plain decrypts them with the
 * same key. Tests build their own ids through TestDatabase.Unique and Key so their rows stay apart
 * in the shared database, and tests that add shared lookup rows remove them in a finally block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Alromex.Crypto;
using Alromex.Framework.Business.Common.Util;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Util;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Alromex.Tests
{
    /// <summary>
    /// The pen-chart API, part 1: sign-in and devices, the clinic's resources, reservations,
    /// registration, payments and files, through the running program.
    /// </summary>
    [Collection("Server")]
    public class PenChartApiTests
    {
        /// <summary>
        /// Prefix of every endpoint path. Routes are appended to it directly, so it keeps its
        /// trailing slash.
        /// </summary>
        private const string Api = "/api/pen-chart/";
        /// <summary>
        /// The device's AES key. SignIn sends it to the server RSA-encrypted, and Plain reuses it
        /// as the key with its first 16 characters as the IV, so both sides must agree on this
        /// exact string.
        /// </summary>
        private const string AesKey = "0123456789abcdef0123456789ABCDEF";

        /// <summary>
        /// The running server shared by the whole "Server" collection, so any state it holds lasts
        /// across tests.
        /// </summary>
        private readonly ServerFixture server;

        public PenChartApiTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Random positive row id: the first four bytes of a new GUID are read as a uint, reduced
        /// modulo 2,000,000,000 and shifted by one. The result runs from 1 to 2,000,000,000, which
        /// stays under int.MaxValue. For example, a uint of 4,000,000,001 gives 1 + 1 = 2.
        /// </summary>
        private static int Key() => (int) (BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), 0) % 2_000_000_000) + 1;

        /// <summary>
        /// Code of the first hosinfo row, or an empty string when the table has none. SignIn sends
        /// it as hospitalCode.
        /// </summary>
        private static string HospitalCode() => TestDatabase.Query<string>("SELECT yoyangnum FROM hosinfo").FirstOrDefault() ?? "";

        /// <summary>
        /// A query-string time as the devices send it (UTC).
        /// </summary>
        private static string At(DateTime local) => Uri.EscapeDataString(local.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'", CultureInfo.InvariantCulture));

        /// <summary>
        /// Mints a token without signing in, so the server has no AES key for the device and sends
        /// personal fields unencrypted, as the search checks rely on.
        /// </summary>
        private static string PlainToken((string userId, string deviceId) user) => ServerFixture.Token(ItemType.MPenChart, user.userId, user.deviceId);

        /// <summary>
        /// Signs in through POST /signin, with the device's AES key encrypted for the server unless withKey is false.
        /// </summary>
        private async Task<ServerFixture.Reply> SignIn(string userId, string deviceId, string password = "secret", bool withKey = true)
        {
            // Stays empty when withKey is false, which is how a device without a key signs in.
            string encryptedKey = "";
            if (withKey)
            {
                // Encrypts the UTF-8 bytes of AesKey with the server's public key, using OAEP
                // padding since the second argument is true, and sends the result as Base64.
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(EncryptionUtil.PublicKeyXml);
                encryptedKey = Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(AesKey), true));
            }
            // The item_version sent here is what the device test later finds in the stored
            // deviceinfo after a repeat sign-in.
            return await server.Send(HttpMethod.Post, Api + "signin",
                new { hospitalCode = HospitalCode(), uId = userId, uPassword = password, device_id = deviceId, encryptedAesKey = encryptedKey, item_version = "2.1.0" });
        }

        private async Task<string> KeyedToken((string userId, string deviceId) user)
        {
            // Signing in with the key is what makes the server encrypt rrn, phone and address
            // fields for this token. The status is asserted here so a failed sign-in stops the
            // test before the token is used.
            var reply = await SignIn(user.userId, user.deviceId);
            Assert.Equal(200, reply.Status);
            return (string) reply.Json["token"];
        }

        /// <summary>
        /// A field the server encrypted with the device's key, decrypted.
        /// </summary>
        private static string Plain(JToken field)
        {
            var text = (string) field;
            // An empty or missing field fails here, before any decryption is tried.
            Assert.False(string.IsNullOrEmpty(text));
            // Decrypts with AES-256 using AesKey and its first 16 characters as the IV, matching
            // what SignIn handed to the server.
            var plain = AlromexCrypto.CryptoDecryptAes256(AesKey, AesKey.Substring(0, 16), text);
            // Rejects a field that decrypts to itself, so a plain value cannot pass as an
            // encrypted one.
            Assert.NotEqual(text, plain);
            return plain;
        }

        /// <summary>
        /// Walks one tablet through its whole device life cycle in order: failed sign-ins, a
        /// signed-in but unapproved device, a request, admin approval, a repeat sign-in and
        /// deletion. Each step depends on the state the step before left.
        /// </summary>
        [Fact]
        public async Task SignInAndDevices_OnlyAnApprovedDeviceOrTheAdminPassesTheGate()
        {
            // The hospital endpoint answers without any token.
            var hospital = await server.Send(HttpMethod.Get, Api + "hospital");
            Assert.Equal(200, hospital.Status);
            Assert.NotNull(hospital.Json["name"]);

            var user = ServerFixture.ApprovedUser("secret");
            var tablet = TestDatabase.Unique("tab");
            // A wrong password, and an unknown user with a null password, are both refused with
            // 401.
            Assert.Equal(401, (await SignIn(user.userId, tablet, "wrong")).Status);
            Assert.Equal(401, (await SignIn(TestDatabase.Unique("nobody"), tablet, null)).Status);
            // Signs in without a key, so this device's token gets plain fields.
            var signIn = await SignIn(user.userId, tablet, withKey: false);
            Assert.Equal(200, signIn.Status);
            var token = (string) signIn.Json["token"];

            // A device nobody has approved: itself and /auth/me answer, the rest is shut.
            var me = await server.Send(HttpMethod.Get, Api + "auth/me", token: token);
            Assert.Equal(200, me.Status);
            Assert.Equal(user.userId, (string) me.Json["user_id"]);
            Assert.Equal("의사", (string) me.Json["occupation"]);
            // With no penchartdevice row for the tablet yet, the device status is None.
            Assert.Equal((int) DeviceStatus.None, (int) me.Json["device_status"]);
            // register/waitstatus stands in for the gated endpoints here: it answers 401 while the
            // device is unapproved.
            Assert.Equal(401, (await server.Send(HttpMethod.Get, Api + "register/waitstatus", token: token)).Status);

            // The request creates the tablet's penchartdevice row, keyed by the device id carried
            // in the token, owned by the user and not yet approved.
            var request = await server.Send(HttpMethod.Post, Api + "device", new { device_manufacturer = "Samsung", device_name = "Galaxy Tab S9" }, token);
            Assert.Equal(200, request.Status);
            var row = TestDatabase.Query<(string userid, string devicename, int isapproved)>(
                "SELECT userid, devicename, isapproved::int FROM penchartdevice WHERE id = @tablet", new { tablet }).Single();
            Assert.Equal((user.userId, "Galaxy Tab S9", 0), row);
            // A pending request alone does not open the gate. The status moves to Waiting, and the
            // device list shows the tablet as unapproved.
            Assert.Equal(401, (await server.Send(HttpMethod.Get, Api + "register/waitstatus", token: token)).Status);
            Assert.Equal((int) DeviceStatus.Waiting, (int) (await server.Send(HttpMethod.Get, Api + "auth/me", token: token)).Json["device_status"]);
            Assert.Contains((await server.Send(HttpMethod.Get, Api + "device", token: token)).Json, d => (string) d["Id"] == tablet && !(bool) d["IsApproved"]);

            // The administrator signs in as the admin device, which passes, and approves the tablet.
            Assert.Equal(401, (await server.Send(HttpMethod.Post, Api + "ubsqllogin", new { ubsql = "wrong", uId = user.userId, uPassword = "secret" })).Status);
            var admin = await server.Send(HttpMethod.Post, Api + "ubsqllogin", new { ubsql = ServerFixture.UbsqlPassword, uId = user.userId, uPassword = "secret" });
            Assert.Equal(200, admin.Status);
            var adminToken = (string) admin.Json["token"];
            // The admin token passes the gate at once, without any approved device row.
            Assert.Equal(200, (await server.Send(HttpMethod.Get, Api + "register/waitstatus", token: adminToken)).Status);
            // Approving an id that has no row gives 404 rather than creating a row.
            Assert.Equal(404, (await server.Send(HttpMethod.Put, Api + "device/" + TestDatabase.Unique("none") + "/approval", token: adminToken)).Status);
            Assert.Equal(200, (await server.Send(HttpMethod.Put, Api + "device/" + tablet + "/approval", token: adminToken)).Status);
            // Approval sets isapproved and records the approving user in modifieduserid. Here the
            // admin and the user are the same account.
            Assert.Equal((1, user.userId), TestDatabase.Query<(int, string)>("SELECT isapproved::int, modifieduserid FROM penchartdevice WHERE id = @tablet", new { tablet }).Single());

            var passed = await server.Send(HttpMethod.Get, Api + "register/waitstatus", token: token);
            Assert.Equal(200, passed.Status);
            // Once the device is approved, the gated reply carries a token in its authorization
            // header that TokenUtil.CheckToken accepts.
            Assert.True(TokenUtil.CheckToken(string.Join("", passed.Response.Headers.GetValues("authorization")), out _, out _) != null);
            // auth/loginid returns the user id as a bare JSON string.
            Assert.Equal(user.userId, (string) (await server.Send(HttpMethod.Get, Api + "auth/loginid", token: token)).Json);

            // Signing in again records what the device signed in with.
            Assert.Equal(200, (await SignIn(user.userId, tablet, withKey: false)).Status);
            // The repeat sign-in just above stores its item_version in the deviceinfo JSON,
            // checked here as a substring.
            Assert.Contains("\"ItemVersion\":\"2.1.0\"", TestDatabase.Query<string>("SELECT deviceinfo FROM penchartdevice WHERE id = @tablet", new { tablet }).Single());

            // Deleting the device removes its row. A second delete then gives 404, and the
            // tablet's old token is shut out again.
            Assert.Equal(200, (await server.Send(HttpMethod.Delete, Api + "device/" + tablet, token: adminToken)).Status);
            Assert.Empty(TestDatabase.Query<string>("SELECT id FROM penchartdevice WHERE id = @tablet", new { tablet }));
            Assert.Equal(404, (await server.Send(HttpMethod.Delete, Api + "device/" + tablet, token: adminToken)).Status);
            Assert.Equal(401, (await server.Send(HttpMethod.Get, Api + "register/waitstatus", token: token)).Status);
        }

        /// <summary>
        /// Seeds two PCs, two phrases and three staff under a unique occupation, then checks what
        /// each hospital endpoint filters out.
        /// </summary>
        [Fact]
        public async Task HospitalGivesTreatmentRoomsTheUsersPhrasesAndActiveStaffByOccupation()
        {
            var user = ServerFixture.ApprovedUser();
            var token = PlainToken(user);
            string room = TestDatabase.Unique("pc"), desk = TestDatabase.Unique("pc");
            var occupation = TestDatabase.Unique("간호사");
            string nurse = TestDatabase.Unique("u"), suspended = TestDatabase.Unique("u"), discharged = TestDatabase.Unique("u");
            // The pcinfo rows differ by jinryo: 1 for the room, 0 for the desk. symptomcode has
            // one row for this user and one for another user. Of the three staff, only the nurse
            // has accessdeny 0 and no discharge date.
            TestDatabase.Execute(@"
INSERT INTO pcinfo (pcid, jinryo, subject, manage1, man1name) VALUES (@room, 1, '내과', 'doc1', '김의사'), (@desk, 0, '원무', 'clerk', '이원무');
INSERT INTO symptomcode (userid, ucode, symptom, sgubun) VALUES (@me, 'HA', '두통을 호소함', 'S'), ('someone-else', 'FV', '발열', 'S');
INSERT INTO userinfo (userid, uname, part, doctor, accessdeny, dischargedate) VALUES
    (@nurse, '박간호', @occupation, 0, 0, NULL), (@suspended, '정정지', @occupation, 0, 1, NULL), (@discharged, '최퇴사', @occupation, 0, 0, '2000-01-01');",
                new { room, desk, me = user.userId, occupation, nurse, suspended, discharged });

            var resource = await server.Send(HttpMethod.Get, Api + "hospital/resource", token: token);
            Assert.Equal(200, resource.Status);
            // Only the row with jinryo 1 is returned as a resource, with man1name as its
            // doctor_name.
            var treatment = Assert.Single(resource.Json, r => (string) r["id"] == room);
            Assert.Equal("김의사", (string) treatment["doctor_name"]);
            Assert.DoesNotContain(resource.Json, r => (string) r["id"] == desk);

            var macros = await server.Send(HttpMethod.Get, Api + "hospital/usermacro", token: token);
            Assert.Equal(200, macros.Status);
            // Only the caller's own phrase comes back. Assert.Single also requires that this user
            // has no other phrases.
            var macro = Assert.Single(macros.Json);
            Assert.Equal(("HA", "두통을 호소함"), ((string) macro["code"], (string) macro["text"]));

            var staff = await server.Send(HttpMethod.Get, Api + "hospital/usersbyoccupation", token: token);
            Assert.Equal(200, staff.Status);
            // The unique occupation means this group holds only seeded staff. The suspended and
            // discharged users are left out, leaving just the nurse.
            var nurses = Assert.Single(staff.Json, g => (string) g["occupation"] == occupation);
            Assert.Equal(new[] { nurse }, nurses["users"].Select(u => (string) u["user_id"]));
            // The signed-in user also appears, under the occupation auth/me reported for them.
            Assert.Contains(staff.Json, g => (string) g["occupation"] == "의사" && g["users"].Any(u => (string) u["user_id"] == user.userId));
        }

        /// <summary>
        /// Seeds two reservations a day apart for one patient, one with an online booking row, plus
        /// one space and one category.
        /// </summary>
        [Fact]
        public async Task ReservationsAreListedForDaysAndAPatientAndChangedWithTheirOnlineBooking()
        {
            var user = ServerFixture.ApprovedUser();
            // A keyed token, so rrn and phone come back encrypted.
            var token = await KeyedToken(user);
            var cno = TestDatabase.Unique("C");
            int first = Key(), next = Key(), space = Key(), category = Key();
            var spaceName = TestDatabase.Unique("상담실");
            TestDatabase.Execute(@"
INSERT INTO sched (sno, cno, patient, pregi, stel, sdate, stime, smemo, jinryosil, rsvspace, gubun, durationtime, scheck) VALUES
    (@first, @cno, '김예약', '850505-2345678', '010-5555-6666', '2017-03-02', '10:30', '초진', 'R1', 0, 0, 30, 0),
    (@next, @cno, '김예약', '850505-2345678', '010-5555-6666', '2017-03-03', '11:00', '재진', 'R1', 0, 0, 30, 0);
INSERT INTO reservation_space (id, seq, name, active) VALUES (@space, 1, @spaceName, 1);
INSERT INTO reservation_gubun (rgno, gridorder, resgubun, inuse, msg) VALUES (@category, 1, '검진', 1, '공복');
INSERT INTO reservation_gubuninfo (rgno, color, minutes) VALUES (@category, 255, 40);
INSERT INTO ddocdocrsv (idx, sno, cno, jinryosil, memo) VALUES (@first, @first, @cno, 'R1', '앱 예약');",
                new { first, next, cno, space, spaceName, category });
            // The space and category rows show up in every caller's lists, so they are removed
            // even if an assertion fails.
            try
            {
                var spaces = await server.Send(HttpMethod.Get, Api + "reservation/spaces", token: token);
                Assert.Equal(200, spaces.Status);
                Assert.Equal(spaceName, (string) Assert.Single(spaces.Json, s => (int) s["id"] == space)["name"]);
                var categories = await server.Send(HttpMethod.Get, Api + "reservation/categories", token: token);
                var checkup = Assert.Single(categories.Json, c => (int) c["id"] == category);
                // minutes comes from reservation_gubuninfo, joined by rgno.
                Assert.Equal(("검진", 40), ((string) checkup["name"], (int) checkup["minutes"]));

                var day = new DateTime(2017, 3, 2);
                // The range runs from local midnight to one millisecond before the next midnight,
                // so the reservation on the following day is excluded. In a UTC+9 zone, fromTime
                // is sent as 2017-03-01T15:00:00.000Z.
                var infos = await server.Send(HttpMethod.Get, Api + $"reservation/infos?fromTime={At(day)}&toTime={At(day.AddDays(1).AddMilliseconds(-1))}", token: token);
                Assert.Equal(200, infos.Status);
                var booked = Assert.Single(infos.Json, r => (string) r["patient_id"] == cno);
                Assert.Equal(first, (int) booked["reservation_id"]);
                // The stime of 10:30 combines with sdate into a local time, which is midnight plus
                // 10.5 hours.
                Assert.Equal(day.AddHours(10.5), (DateTime) booked["reservation_time"]);
                // rrn and phone arrive encrypted for this keyed device, while the patient name
                // stays plain.
                Assert.Equal("850505-2345678", Plain(booked["rrn"]));
                Assert.Equal("010-5555-6666", Plain(booked["phone"]));
                Assert.Equal("김예약", (string) booked["patient_name"]);

                // Looking up by patient and date returns only the reservation on that date.
                var ofPatient = await server.Send(HttpMethod.Get, Api + $"reservation/patient?patientId={cno}&reservationDate=2017-03-03", token: token);
                Assert.Equal(next, (int) Assert.Single(ofPatient.Json)["reservation_id"]);

                // The change writes memo, room, space and category to sched and copies room and
                // memo to the ddocdocrsv row that shares the sno. The second reservation keeps its
                // own memo.
                var changed = await server.Send(HttpMethod.Put, Api + "reservation/" + first, new { memo = "검진 예약", room = "R2", space_id = space, category_id = category }, token);
                Assert.Equal(200, changed.Status);
                Assert.Equal(("검진 예약", "R2", space, category),
                    TestDatabase.Query<(string, string, int, int)>("SELECT smemo, jinryosil, rsvspace, gubun FROM sched WHERE sno = @first", new { first }).Single());
                Assert.Equal(("R2", "검진 예약"), TestDatabase.Query<(string, string)>("SELECT jinryosil, memo FROM ddocdocrsv WHERE sno = @first", new { first }).Single());
                Assert.Equal("재진", TestDatabase.Query<string>("SELECT smemo FROM sched WHERE sno = @next", new { next }).Single());

                // A body with memo only leaves the other fields as they were, so the room stays
                // R2.
                Assert.Equal(200, (await server.Send(HttpMethod.Put, Api + "reservation/" + first, new { memo = "메모만" }, token)).Status);
                Assert.Equal(("메모만", "R2"), TestDatabase.Query<(string, string)>("SELECT smemo, jinryosil FROM sched WHERE sno = @first", new { first }).Single());
                // An id with no reservation behind it gives 404.
                Assert.Equal(404, (await server.Send(HttpMethod.Put, Api + "reservation/" + Key(), new { memo = "x" }, token)).Status);
            }
            finally
            {
                TestDatabase.Execute(@"
DELETE FROM reservation_space WHERE id = @space;
DELETE FROM reservation_gubun WHERE rgno = @category;
DELETE FROM reservation_gubuninfo WHERE rgno = @category;", new { space, category });
            }
        }

        /// <summary>
        /// Registrations live in one routeo table per year, here 2018 and 2019. The list spans both
        /// tables, the search spans patients, and a wait status is set on one year's row.
        /// </summary>
        [Fact]
        public async Task RegistrationsAcrossTwoYearTablesAreListedFoundAndGivenAWaitStatus()
        {
            var user = ServerFixture.ApprovedUser();
            var cno = TestDatabase.Unique("C");
            var name = TestDatabase.Unique("이접수");
            var mobile = "010-" + Key();
            int lastYear = Key(), newYear = Key(), atDesk = Key();
            // Two routeo2019 rows share the patient: one at progid 2 with destid R1, and one at
            // progid 1 with destid desk, which the list must leave out. The routeoetc2019 row adds
            // a userwait of 2.5 to the first.
            TestDatabase.Execute(@"
INSERT INTO patient (cno, patient, pregi, gender, birthday, tel, address, lastvisit) VALUES (@cno, @name, '900101-1234567', 'M', '1990-01-01', '02-777-8888', '서울시 중구 1', '2019-01-01');
INSERT INTO patient1 (cno, tel2) VALUES (@cno, @mobile);
INSERT INTO routeo2018 (routeid, wno, cno, patient, pregi, age, gender, progid, deststat, destid, jsdate, jstime, waitstatus, descript) VALUES
    (@lastYear, @lastYear, @cno, @name, '900101-1234567', '28', 'M', 2, 3, 'R1', '2018-12-31', '17:00', 0, '두통');
INSERT INTO routeo2019 (routeid, wno, cno, patient, pregi, age, gender, progid, deststat, destid, jsdate, jstime, waitstatus) VALUES
    (@newYear, @newYear, @cno, @name, '900101-1234567', '29', 'M', 2, 1, 'R1', '2019-01-01', '09:00', 0),
    (@atDesk, @lastYear, @cno, @name, '900101-1234567', '28', 'M', 1, 1, 'desk', '2019-01-01', '09:30', 0);
INSERT INTO routeoetc2019 (etcid, routeid, userwait) VALUES (@newYear, @newYear, 2.5);",
                new { cno, name, mobile, lastYear, newYear, atDesk });
            var statusName = TestDatabase.Unique("검사중");
            // RETURNING id gives the test the id the database assigned to the new status code.
            var status = TestDatabase.Query<int>("INSERT INTO waitstatuscode (viewidx, name, progid) VALUES (2000000000, @statusName, 1) RETURNING id", new { statusName }).Single();
            try
            {
                var token = await KeyedToken(user);
                var from = new DateTime(2018, 12, 31);
                // Two days from midnight on 2018-12-31, less a millisecond, cover rows in both
                // year tables.
                var list = await server.Send(HttpMethod.Get, Api + $"register?fromTime={At(from)}&toTime={At(from.AddDays(2).AddMilliseconds(-1))}", token: token);
                Assert.Equal(200, list.Status);
                var mine = list.Json.Where(r => (string) r["patient_id"] == cno).ToList();
                // The rows come back ordered by year, with the 2018 visit first, and the desk row
                // is absent.
                Assert.Equal(new[] { (2018, lastYear), (2019, newYear) }, mine.Select(r => ((int) r["route_year"], (int) r["route_id"])));
                var waiting = mine[1];
                Assert.Equal(new DateTime(2019, 1, 1, 9, 0, 0), (DateTime) waiting["registered_at"]);
                // state follows deststat 1, and user_wait comes from the routeoetc2019 row.
                Assert.Equal((1, 2.5, "R1"), ((int) waiting["state"], (double) waiting["user_wait"], (string) waiting["room"]));
                Assert.Equal(name, (string) waiting["patient_name"]);
                Assert.Equal("900101-1234567", Plain(waiting["rrn"]));
                Assert.Equal("02-777-8888", Plain(waiting["phone"]));
                Assert.Equal("서울시 중구 1", Plain(waiting["address"]));

                // A device without a key, found by name or by mobile number: plain fields.
                var plain = PlainToken(user);
                // Searches with the name minus its first three characters, so a partial name still
                // matches.
                var byName = await server.Send(HttpMethod.Get, Api + "register/search?searchtext=" + Uri.EscapeDataString(name.Substring(3)), token: plain);
                Assert.Equal(200, byName.Status);
                var found = Assert.Single(byName.Json);
                // With a plain token, rrn and address come back as stored, and phone2 comes from
                // patient1.
                Assert.Equal((cno, "900101-1234567", "서울시 중구 1", mobile), ((string) found["patient_id"], (string) found["rrn"], (string) found["address"], (string) found["phone2"]));
                // The mobile number finds the same patient.
                Assert.Equal(cno, (string) Assert.Single((await server.Send(HttpMethod.Get, Api + "register/search?searchtext=" + mobile, token: plain)).Json)["patient_id"]);
                // An empty search text returns an empty list rather than every patient.
                Assert.Empty((await server.Send(HttpMethod.Get, Api + "register/search?searchtext=", token: plain)).Json);

                var codes = await server.Send(HttpMethod.Get, Api + "register/waitstatus", token: token);
                Assert.Equal(status, (int) Assert.Single(codes.Json, c => (string) c["name"] == statusName)["id"]);
                // The route is named by year and id, so only the 2019 table changes and the 2018
                // row keeps status 0.
                var set = await server.Send(HttpMethod.Put, Api + $"register/waitstatus/2019/{newYear}", new { wait_status_id = status }, token);
                Assert.Equal(200, set.Status);
                Assert.Equal(status, TestDatabase.Query<int>("SELECT waitstatus FROM routeo2019 WHERE routeid = @newYear", new { newYear }).Single());
                Assert.Equal(0, TestDatabase.Query<int>("SELECT waitstatus FROM routeo2018 WHERE routeid = @lastYear", new { lastYear }).Single());
                // A route id with no row in that year's table gives 404.
                Assert.Equal(404, (await server.Send(HttpMethod.Put, Api + $"register/waitstatus/2019/{Key()}", new { wait_status_id = status }, token)).Status);
            }
            finally
            {
                // The status code is removed afterwards, since it would otherwise appear in every
                // caller's code list.
                TestDatabase.Execute("DELETE FROM waitstatuscode WHERE id = @status", new { status });
            }
        }

        /// <summary>
        /// Seeds two visits on one day. One is still at the desk (deststat 1) with an unpaid bill.
        /// The other is done (deststat 3) with a paid bill split into two income rows and a cash
        /// receipt.
        /// </summary>
        [Fact]
        public async Task PaymentListsGiveTheVisitWaitingAtTheDeskAndTheVisitPaid()
        {
            var user = ServerFixture.ApprovedUser();
            var cno = TestDatabase.Unique("C");
            int waiting = Key(), paid = Key(), bill = Key();
            TestDatabase.Execute(@"
INSERT INTO patient (cno, patient, pregi, birthday, tel, address, gender) VALUES (@cno, '김수납', '800102-2345678', '1980-01-02', '010-1111-2222', '부산시', 'F');
INSERT INTO patient1 (cno, tel2) VALUES (@cno, '02-333-4444');
INSERT INTO jso2022 (wno, cno, jsdate, jstime, jinryosil, chojae, ktflag, bcg, tr04) VALUES
    (@waiting, @cno, '2022-06-15', '09:00', 'R1', 1, 'N', 0, 0),
    (@paid, @cno, '2022-06-15', '08:30', 'R1', 2, 'N', 0, 1);
INSERT INTO routeo2022 (routeid, wno, cno, progid, deststat, jsdate, udept, userid, destid) VALUES
    (@waiting, @waiting, @cno, 1, 1, '2022-06-15', 1, 'doc1', 'desk'),
    (@paid, @paid, @cno, 1, 3, '2022-06-15', 1, 'doc1', 'desk');
INSERT INTO billo (bno, wno, cno, attachedyear, active, isdel, orderpri2, bongy, bonngy) VALUES (@waiting, @waiting, @cno, 2022, 1, 0, 12000, 9000, 3000);
INSERT INTO billo (bno, wno, cno, attachedyear, active, isdel, paydate, procdate, proctime) VALUES (@bill, @paid, @cno, 2022, 1, 0, '2022-06-15', '2022-06-15', '10:15');
INSERT INTO incomeo (bno, amount, paymethod) VALUES (@bill, 7000, 1), (@bill, 5000, 2);
INSERT INTO cashreceipt2022 (wno, cashamt, gubun, authnum) VALUES (@paid, 7000, 1, '123456789');",
                new { cno, waiting, paid, bill });
            var token = await KeyedToken(user);
            var day = new DateTime(2022, 6, 15);
            // This range ends at the next midnight itself, not a millisecond before it.
            var range = $"?fromTime={At(day)}&toTime={At(day.AddDays(1))}";

            var due = await server.Send(HttpMethod.Get, Api + "payment/waitinglist" + range, token: token);
            Assert.Equal(200, due.Status);
            var visit = Assert.Single(due.Json, p => (string) p["patient_id"] == cno);
            // total comes from orderpri2 and insured_share from bongy: 12000 and 9000 for the
            // waiting visit.
            Assert.Equal((waiting, 2022, 12000m, 9000m), ((int) visit["visit_id"], (int) visit["year"], (decimal) visit["total"], (decimal) visit["insured_share"]));
            Assert.Equal("800102-2345678", Plain(visit["rrn"]));
            Assert.Equal("010-1111-2222", Plain(visit["phone"]));
            Assert.Equal("02-333-4444", Plain(visit["phone2"]));
            Assert.Equal("부산시", Plain(visit["address"]));

            var done = await server.Send(HttpMethod.Get, Api + "payment/completionlist" + range, token: token);
            Assert.Equal(200, done.Status);
            var payment = Assert.Single(done.Json, p => (string) p["patient_id"] == cno);
            // The income rows are summed by method: 7000 under paymethod 1 as cash and 5000 under
            // paymethod 2 as card. With the cash receipt row present, pay_methods names both
            // kinds.
            Assert.Equal((paid, 7000, 5000, "현금영수증/카드"), ((int) payment["visit_id"], (int) payment["cash"], (int) payment["card"], (string) payment["pay_methods"]));
            // proctime 10:15 on procdate gives the paid time, which is midnight plus 10.25 hours.
            Assert.Equal(day.AddHours(10.25), (DateTime) payment["paid_at"]);
            Assert.Equal("800102-2345678", Plain(payment["rrn"]));
            Assert.Equal("010-1111-2222", Plain(payment["phone"]));
            Assert.Equal("부산시", Plain(payment["address"]));
        }

        /// <summary>
        /// Writes one PDF into the file store, then fetches it by both routes and tries missing and
        /// escaping paths.
        /// </summary>
        [Fact]
        public async Task FilesComeFromTheFileStoreOnlyInsideTheirFolder()
        {
            var token = PlainToken(ServerFixture.ApprovedUser());
            var path = "Document/" + TestDatabase.Unique("chart") + ".pdf";
            // Maps the relative path to its place under the MPenChart folder of the file store.
            // Its folders are created before the file is written.
            var stored = server.FileStore("MPenChart", path);
            Directory.CreateDirectory(Path.GetDirectoryName(stored));
            File.WriteAllText(stored, "%PDF-1.4 chart");

            // Paths travel in the URL encrypted by CryptUtil.EncryptString. The raw route returns
            // the file's bytes with the media type application/pdf.
            var file = await server.Send(HttpMethod.Get, Api + "file/" + CryptUtil.EncryptString(path), token: token);
            Assert.Equal(200, file.Status);
            Assert.Equal("%PDF-1.4 chart", file.Text);
            Assert.Equal("application/pdf", file.Response.Content.Headers.ContentType.MediaType);

            // The base64 route returns the same bytes as a JSON string.
            var base64 = await server.Send(HttpMethod.Get, Api + "file/base64/" + CryptUtil.EncryptString(path), token: token);
            Assert.Equal(200, base64.Status);
            Assert.Equal("%PDF-1.4 chart", Encoding.UTF8.GetString(Convert.FromBase64String((string) base64.Json)));

            // A missing file gives 404, and so does any path that climbs out with "..", on both
            // routes, even when the ".." follows a folder name.
            Assert.Equal(404, (await server.Send(HttpMethod.Get, Api + "file/" + CryptUtil.EncryptString("Document/missing.pdf"), token: token)).Status);
            Assert.Equal(404, (await server.Send(HttpMethod.Get, Api + "file/" + CryptUtil.EncryptString("../../" + path), token: token)).Status);
            Assert.Equal(404, (await server.Send(HttpMethod.Get, Api + "file/base64/" + CryptUtil.EncryptString("../../" + path), token: token)).Status);
            Assert.Equal(404, (await server.Send(HttpMethod.Get, Api + "file/" + CryptUtil.EncryptString("Resources/../../outside.txt"), token: token)).Status);
            // Without a token, the file route answers 401.
            Assert.Equal(401, (await server.Send(HttpMethod.Get, Api + "file/" + CryptUtil.EncryptString(path))).Status);
        }
    }
}

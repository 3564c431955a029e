/*
 * Integration tests that resolve each DAO interface through TestDatabase.Get and run it against
 * real tables. They insert, read back, update and delete, asserting both the values and the row
 * counts or flags the DAOs return. Rows the DAOs don't write themselves, such as schedule, route,
 * billing and checkup rows, are seeded with raw SQL through TestDatabase.Execute and Query. Shared
 * lookup tables are cleaned in finally blocks, so a failed assertion still removes their rows.
 * Year-numbered tables such as ROUTEO2024 and JSO2023 are written directly, so those years must
 * have tables in the database.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.CommonType;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Model.Checkup;
using Alromex.Framework.Dao.Repository;
using Dapper;
using Npgsql;
using Xunit;

namespace Alromex.Tests
{
    /// <summary>
    /// The DAOs the program's jobs rest on, resolved from the program's container and run on the
    /// EMR database of scripts/db-start.sh. Every row a test makes carries keys of its own
    /// (TestDatabase.Unique, Key()), and every read is narrowed to them, so the tests stand alone
    /// and can run again on the same database.
    /// </summary>
    public class DaoTests
    {
        /// <summary>
        /// Takes the first four bytes of a new Guid as an unsigned number and folds it into
        /// 1..2,000,000,000, so the key is positive and fits an int. For example, 4,000,000,005 %
        /// 2,000,000,000 is 5, giving key 6.
        /// </summary>
        private static int Key() => (int) (BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), 0) % 2_000_000_000) + 1;

        [Fact]
        public async Task PenDeviceIsRegisteredApprovedDescribedAndRemoved()
        {
            var dao = TestDatabase.Get<IPenChartDeviceDao>();
            var id = TestDatabase.Unique("dev");

            // InsertAsync answers the number of rows written, and a new device starts unapproved.
            Assert.Equal(1, await dao.InsertAsync(new PenChartDevice { Id = id, UserId = "nurse1", DeviceManufacturer = "Samsung", DeviceName = "Galaxy Tab" }));
            var device = dao.Get(id);
            Assert.False(device.IsApproved);
            Assert.Equal("Galaxy Tab", device.DeviceName);

            // Approval is saved through the general UpdateAsync with the object's fields.
            // UpdateDeviceInfo writes only the DeviceInfo text and answers a bool.
            var approvedAt = new DateTime(2026, 3, 4, 10, 20, 30);
            device.IsApproved = true;
            device.ApprovedDateTime = approvedAt;
            device.ModifiedUserId = "admin";
            Assert.Equal(1, await dao.UpdateAsync(device));
            Assert.True(await dao.UpdateDeviceInfo(id, "{\"Os\":\"Android 14\"}"));

            // Reading back through the async getter also shows that UpdateAsync kept UserId, which
            // the test never changed.
            var approved = await dao.GetPenChartDeviceAsync(id);
            Assert.True(approved.IsApproved);
            Assert.Equal(approvedAt, approved.ApprovedDateTime);
            Assert.Equal("admin", approved.ModifiedUserId);
            Assert.Equal("nurse1", approved.UserId);
            Assert.Equal("{\"Os\":\"Android 14\"}", approved.DeviceInfo);

            // After the delete, Get answers null rather than throwing.
            Assert.True(await dao.DeleteAsync(id));
            Assert.Null(dao.Get(id));
        }

        [Fact]
        public async Task SampleDocumentIsFoundByNameAndTypeUntilDeleted_AndFavoritesAreKeptPerUser()
        {
            var dao = TestDatabase.Get<IPenChartSampleDocDao>();
            var name = TestDatabase.Unique("초진기록지-");
            var chart = TypeValue.DocumentTypeName[DocumentType.차트];
            Assert.Equal(1, await dao.InsertAsync(new PenChartSampleDoc { Name = name, FilePath = name + ".pdf", PageCount = 2, UserId = "doc1", Type = chart, ThumbnailPath = name + ".png" }));

            // The type comes from the client in any case; the name matches in part.
            var found = Assert.Single(await dao.GetSearchPenChartSampleDoc(name.Substring(name.Length - 10), chart.ToLower()));
            Assert.Equal(name, found.Name);
            Assert.Equal(name + ".pdf", found.FilePath);
            Assert.Equal(2, found.PageCount);
            // A new sample document starts at Version 1.
            Assert.Equal(1, found.Version);
            // The same name under the consent type finds nothing, so the type narrows the search.
            Assert.Empty(await dao.GetSearchPenChartSampleDoc(name, TypeValue.DocumentTypeName[DocumentType.동의서]));

            // Delete answers a row count of 1, and the search afterwards finds nothing.
            Assert.Equal(1, await dao.DeleteAsync(found.Id));
            Assert.Empty(await dao.GetSearchPenChartSampleDoc(name, chart));

            var favorites = TestDatabase.Get<IPenChartFavoriteSampleDocDao>();
            var user = TestDatabase.Unique("user");
            // SampleDoc is stored as text, and the JSON array is compared as a string, so its
            // spacing must match exactly.
            Assert.Equal(1, await favorites.InsertAsync(new PenChartFavoriteSampleDoc { UserId = user, SampleDoc = "[\"a\",\"b\"]" }));
            Assert.Equal("[\"a\",\"b\"]", (await favorites.GetPenChartFavoriteSampleDocAsync(user)).SampleDoc);
            Assert.Equal(1, await favorites.UpdateAsync(new PenChartFavoriteSampleDoc { UserId = user, SampleDoc = "[\"b\"]" }));
            Assert.Equal("[\"b\"]", (await favorites.GetPenChartFavoriteSampleDocAsync(user)).SampleDoc);
            // Favorites are keyed by user id. Update and delete go by the user, and a read after
            // the delete answers null.
            Assert.Equal(1, await favorites.DeleteAsync(user));
            Assert.Null(await favorites.GetPenChartFavoriteSampleDocAsync(user));
        }

        [Fact]
        public async Task PenChartDocumentIsListedByTypeLockedForEditingAndHiddenWhenDeleted()
        {
            var dao = TestDatabase.Get<IPenChartDocumentDao>();
            var patient = TestDatabase.Unique("P");
            // InsertAsync here answers the new id, not a row count. The consent is inserted
            // second, so its id is checked to be larger.
            var chartId = await dao.InsertAsync(new PenChartDocument { Type = TypeValue.DocumentTypeName[DocumentType.차트], PatientNumber = patient, PdfName = "경과기록", SampleDocID = 7, CreatedUserID = "doc1", UpdatedAt = DateTime.Now });
            var consentId = await dao.InsertAsync(new PenChartDocument { Type = TypeValue.DocumentTypeName[DocumentType.동의서], PatientNumber = patient, PdfName = "수술동의서", CreatedUserID = "doc1", UpdatedAt = DateTime.Now });
            Assert.True(chartId > 0 && consentId > chartId);

            var chart = Assert.Single(await dao.GetPatientPenChartDocumentAsync(patient, DocumentType.차트));
            Assert.Equal(chartId, chart.Id);
            Assert.Equal("경과기록", chart.PdfName);
            Assert.Equal(7, chart.SampleDocID);
            Assert.Equal(1, chart.Version);
            // DocumentType.전체 lists both types. The ids are sorted before comparing, so the DAO's
            // order does not matter here.
            Assert.Equal(new[] { chartId, consentId }, (await dao.GetPatientPenChartDocumentAsync(patient, DocumentType.전체)).Select(d => d.Id).OrderBy(i => i));

            // UpdateModifyModeAsync with true sets the lock flag and the locking user. With false
            // it clears both, leaving ModifyingUserID null.
            Assert.True(await dao.UpdateModifyModeAsync(chartId, true, "doc2"));
            var locked = await dao.GetPenChartDocumentAsync(chartId);
            Assert.True(locked.Modifying);
            Assert.Equal("doc2", locked.ModifyingUserID);
            Assert.True(await dao.UpdateModifyModeAsync(chartId, false, "doc2"));
            var released = await dao.GetPenChartDocumentAsync(chartId);
            Assert.False(released.Modifying);
            Assert.Null(released.ModifyingUserID);

            // The deleted chart is no longer returned by id or in the list, while the consent
            // remains.
            Assert.Equal(1, await dao.DeleteAsync(chartId));
            Assert.Null(await dao.GetPenChartDocumentAsync(chartId));
            Assert.Equal(consentId, Assert.Single(await dao.GetPatientPenChartDocumentAsync(patient, DocumentType.전체)).Id);
        }

        [Fact]
        public async Task PenChartImagesAreReadLatestFirstAndByCreationDays()
        {
            var dao = TestDatabase.Get<IPenChartImageDao>();
            var patient = TestDatabase.Unique("P");
            // Insert is synchronous and answers a row count. This row sets no times, while the old
            // row below is written with fixed CreatedAt and UsedAt in raw SQL so it lies well in
            // the past.
            Assert.Equal(1, dao.Insert(new PenChartImage { PatientNumber = patient, ImageHashPath = "new-hash", ImageUBRSPath = "new.ubrs", ThumbnailHashPath = "new-thumb", ThumbnailUBRSPath = "new-thumb.ubrs", CreatedUserID = "doc1" }));
            var oldId = TestDatabase.Query<int>(
                "INSERT INTO PenChartImage (PatientNumber, ImageHashPath, CreatedAt, UsedAt) VALUES (@patient, 'old-hash', '2020-03-01 10:00', '2020-03-01 10:00') RETURNING ID",
                new { patient }).Single();

            // GetLatest puts the image made now ahead of the old one.
            var latest = (await dao.GetLatest(patient)).ToList();
            Assert.Equal(new[] { "new-hash", "old-hash" }, latest.Select(i => i.ImageHashPath));
            var newId = latest[0].Id;
            Assert.Equal("new-thumb.ubrs", latest[0].ThumbnailUBRSPath);
            Assert.Equal("doc1", latest[0].CreatedUserID);

            // The upper day counts whole (10:00 on 2020-03-01 is inside "up to 2020-03-01"); the same
            // day as both bounds is that day; no dates means no date filter at all.
            Assert.Equal(oldId, Assert.Single(await dao.GetPenChartImages(patient, new DateTime(2020, 2, 28), new DateTime(2020, 3, 1))).Id);
            // The image made today falls in a range ending today and in today alone. The old image
            // is outside both ranges.
            Assert.Equal(newId, Assert.Single(await dao.GetPenChartImages(patient, DateTime.Today.AddDays(-1), DateTime.Today)).Id);
            Assert.Equal(newId, Assert.Single(await dao.GetPenChartImages(patient, DateTime.Today, DateTime.Today)).Id);
            Assert.Equal(2, (await dao.GetPenChartImages(patient, DateTime.MinValue, DateTime.MinValue)).Count());

            // Touching UsedAt on the old image moves it to the front of GetLatest, so that list
            // follows use, not creation.
            Assert.Equal(1, await dao.UpdateUsedAt(oldId));
            Assert.Equal(oldId, (await dao.GetLatest(patient)).First().Id);

            // Each Delete answers 1, and with both gone GetLatest is empty.
            Assert.Equal(1, await dao.Delete(oldId));
            Assert.Equal(1, await dao.Delete(newId));
            Assert.Empty(await dao.GetLatest(patient));
        }

        [Fact]
        public async Task StickersAreTheUsersOwnOrTheDefaults()
        {
            var categories = TestDatabase.Get<IPenChartStickerCategoryDao>();
            var stickers = TestDatabase.Get<IPenChartStickerDao>();
            var user = TestDatabase.Unique("user");

            // Categories and stickers belong to the user id passed in, and GetAll reads them back
            // by that user.
            Assert.Equal(1, await categories.Insert("화살표", user));
            var category = Assert.Single(await categories.GetAll(user));
            Assert.Equal("화살표", category.Name);
            Assert.Equal(1, await stickers.Insert(new PenChartSticker { CategoryId = category.ID, StickerHashPath = "own-hash", StickerUBRSPath = "own.ubrs", ThumbnailHashPath = "own-thumb", ThumbnailUBRSPath = "own-thumb.ubrs", CreatedUserID = user }));
            var own = Assert.Single(await stickers.GetAll(user));
            Assert.Equal("own.ubrs", own.StickerUBRSPath);
            // GetStickers lists by category id and finds the same sticker.
            Assert.Equal(own.ID, Assert.Single(await stickers.GetStickers(category.ID)).ID);

            // The default set is shipped in its own tables.
            var defaultCategoryId = TestDatabase.Query<int>(
                "INSERT INTO PenChartDefaultStickerCategory (Name, CreatedUserID) VALUES (@name, 'system') RETURNING ID",
                new { name = TestDatabase.Unique("기본") }).Single();
            // The default sticker needs its category's id, so it is inserted after the category.
            var defaultId = TestDatabase.Query<int>(
                "INSERT INTO PenChartDefaultSticker (CategoryId, StickerHashPath, UsedAt) VALUES (@defaultCategoryId, 'default-hash', '2020-01-01') RETURNING ID",
                new { defaultCategoryId }).Single();
            // The default tables are shared, so the finally block removes these rows even when an
            // assertion fails.
            try
            {
                Assert.Contains(await categories.GetAllDefault(), c => c.ID == defaultCategoryId);
                Assert.Equal(defaultId, Assert.Single(await stickers.GetStickersDefault(defaultCategoryId)).ID);
                Assert.Equal("default-hash", stickers.GetDefault(defaultId).StickerHashPath);

                // The bool selects the table: true updates the default sticker's UsedAt, false the
                // user's own. Each call answers 1 row.
                Assert.Equal(1, await stickers.UpdateUsedAt(defaultId, true));
                // UsedAt was seeded with an old date, so any later value shows the update ran.
                Assert.True(stickers.GetDefault(defaultId).UsedAt > new DateTime(2020, 1, 1));
                Assert.Equal(1, await stickers.UpdateUsedAt(own.ID, false));
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM PenChartDefaultSticker WHERE ID = @defaultId; DELETE FROM PenChartDefaultStickerCategory WHERE ID = @defaultCategoryId", new { defaultId, defaultCategoryId });
            }

            Assert.Equal(1, await categories.Update(category.ID, "도형"));
            Assert.Equal("도형", categories.Get(category.ID).Name);
            Assert.Equal(1, await stickers.Delete(own.ID));
            Assert.Equal(1, await categories.Delete(category.ID));
            // With the sticker and category deleted, both of the user's lists are empty.
            Assert.Empty(await stickers.GetAll(user));
            Assert.Empty(await categories.GetAll(user));
        }

        [Fact]
        public async Task ConsultMemoIsWrittenEditedAndHidden()
        {
            var dao = TestDatabase.Get<IPatientConsultMemoDao>();
            var cno = TestDatabase.Unique("C");
            // The memo holds a single quote, to check that it is stored and read back as written.
            Assert.Equal(1, await dao.InsertAsync(new PatientConsultMemo { Cno = cno, Type = 1, Category = 2, Adviser = "상담1", Memo = "O'Neil 상담", MemoRTF = "{\\rtf1 상담}", Pin = 1 }));

            var memo = Assert.Single(await dao.GetPatientConsultMemosAsync(cno));
            Assert.Equal("O'Neil 상담", memo.Memo);
            // ModifyAdviser starts equal to Adviser and CsDate is today, though the insert set
            // neither.
            Assert.Equal("상담1", memo.ModifyAdviser);
            Assert.Equal(1, memo.Pin);
            Assert.Equal(DateTime.Today, memo.CsDate);

            memo.Memo = "수정된 상담";
            memo.MemoRTF = "{\\rtf1 수정}";
            memo.ModifyAdviser = "상담2";
            memo.ModifyDate = new DateTime(2026, 2, 3);
            memo.ModifyTime = new TimeSpan(14, 5, 0);
            memo.Pin = 0;
            // UpdateAsync writes the memo, RTF, modify fields and pin, but leaves Adviser as first
            // written.
            Assert.Equal(1, await dao.UpdateAsync(memo));
            var edited = Assert.Single(await dao.GetPatientConsultMemosAsync(cno));
            Assert.Equal("수정된 상담", edited.Memo);
            Assert.Equal("{\\rtf1 수정}", edited.MemoRTF);
            Assert.Equal("상담1", edited.Adviser);
            Assert.Equal("상담2", edited.ModifyAdviser);
            Assert.Equal(new DateTime(2026, 2, 3), edited.ModifyDate);
            Assert.Equal(new TimeSpan(14, 5, 0), edited.ModifyTime);
            Assert.Equal(0, edited.Pin);

            // Deletion needs both the patient number and Sno. The right Sno under another patient
            // number deletes nothing.
            Assert.Equal(0, await dao.DeleteAsync(TestDatabase.Unique("C"), memo.Sno));
            Assert.Equal(1, await dao.DeleteAsync(cno, memo.Sno));
            Assert.Empty(await dao.GetPatientConsultMemosAsync(cno));
        }

        [Fact]
        public async Task ReservationsAreReadByWeekAndPatientDayAndMovedToASpaceAndKind()
        {
            var cno = TestDatabase.Unique("C");
            // These tables take explicit ids, so every row gets one from Key().
            int monday = Key(), wednesday = Key(), nextWeek = Key();
            int spaceId = Key(), closedSpaceId = Key(), kind = Key(), unusedKind = Key();
            // The data has three visits, two in the week read below and one the following Monday.
            // It also has one open and one closed space, and one kind in use and one not, with
            // duration info only for the kind in use.
            TestDatabase.Execute(@"
INSERT INTO SCHED (SNO, CNO, PATIENT, SDATE, STIME, SMEMO, GUBUN, RSVSPACE, JINRYOSIL) VALUES
    (@monday, @cno, '홍길동', '2021-07-05', '09:30', '초진', 0, 0, '1진료실'),
    (@wednesday, @cno, '홍길동', '2021-07-07', '10:00', '재진', 0, 0, '1진료실'),
    (@nextWeek, @cno, '홍길동', '2021-07-12', '11:00', '재진', 0, 0, '1진료실');
INSERT INTO RESERVATION_SPACE (ID, SEQ, NAME, ACTIVE) VALUES (@spaceId, 1, '상담실', 1), (@closedSpaceId, 2, '폐쇄실', 0);
INSERT INTO RESERVATION_GUBUN (RGNO, GRIDORDER, RESGUBUN, INUSE, MSG) VALUES (@kind, 1, '검진', 1, ''), (@unusedKind, 2, '폐지', 0, '');
INSERT INTO RESERVATION_GUBUNINFO (RGNO, COLOR, MINUTES) VALUES (@kind, 255, 30);",
                new { cno, monday, wednesday, nextWeek, spaceId, closedSpaceId, kind, unusedKind });
            // The space and kind tables are shared lookups deleted in finally. The SCHED rows
            // stay, keyed by the unique patient number.
            try
            {
                var sched = TestDatabase.Get<ISchedDao>();
                // The week read returns every patient's visits, so the test keeps only this
                // patient's. The next week's visit falls outside the five days.
                var week = await sched.GetAllAsync(new DateTime(2021, 7, 5), new DateTime(2021, 7, 9));
                Assert.Equal(new[] { monday, wednesday }.OrderBy(i => i), week.Where(s => s.Cno == cno).Select(s => s.Sno).OrderBy(i => i));
                // The per-patient overload takes one day and finds only that day's visit.
                var visit = Assert.Single(await sched.GetAllAsync(cno, new DateTime(2021, 7, 7)));
                Assert.Equal(wednesday, visit.Sno);
                Assert.Equal(new TimeSpan(10, 0, 0), visit.STime);

                visit.SMemo = "검진 예약";
                visit.Jinryosil = "2진료실";
                visit.RsvSpace = spaceId;
                visit.Gubun = kind;
                // Moving the visit changes its memo, room, space and kind, while the date read
                // back is unchanged.
                Assert.True(await sched.UpdateAsync(visit));
                var moved = sched.Get(wednesday);
                Assert.Equal("검진 예약", moved.SMemo);
                Assert.Equal("2진료실", moved.Jinryosil);
                Assert.Equal(new DateTime(2021, 7, 7), moved.SDate);

                var spaces = TestDatabase.Get<IReservationSpaceDao>();
                Assert.Equal("상담실", spaces.Get(moved.RsvSpace).Name);
                // GetAllAsync lists only active spaces, while GetReservationSpaces by id returns
                // the closed one too.
                var openSpaces = await spaces.GetAllAsync();
                Assert.Contains(openSpaces, s => s.Id == spaceId);
                Assert.DoesNotContain(openSpaces, s => s.Id == closedSpaceId);
                Assert.Equal(new[] { spaceId, closedSpaceId }.OrderBy(i => i), spaces.GetReservationSpaces(new[] { spaceId, closedSpaceId }).Select(s => s.Id).OrderBy(i => i));

                var kinds = await TestDatabase.Get<IReservationGubunDao>().GetAllAsync();
                Assert.Equal("검진", Assert.Single(kinds, k => k.Rgno == moved.Gubun).ResGubun);
                // The kind not in use is left out of GetAllAsync.
                Assert.DoesNotContain(kinds, k => k.Rgno == unusedKind);
                var kindInfos = TestDatabase.Get<IReservationGubunInfoDao>();
                Assert.Equal(30, kindInfos.Get(moved.Gubun).Minutes);
                // Only the kind in use has an info row, so asking for both ids yields one.
                Assert.Equal(255, Assert.Single(kindInfos.GetReservationGubunInfos(new[] { kind, unusedKind })).Color);
            }
            finally
            {
                TestDatabase.Execute(@"
DELETE FROM RESERVATION_SPACE WHERE ID IN (@spaceId, @closedSpaceId);
DELETE FROM RESERVATION_GUBUN WHERE RGNO IN (@kind, @unusedKind);
DELETE FROM RESERVATION_GUBUNINFO WHERE RGNO = @kind;", new { spaceId, closedSpaceId, kind, unusedKind });
            }
        }

        [Fact]
        public async Task RoutesAreReadAcrossYearTablesAndTakeAWaitStatus()
        {
            var cno = TestDatabase.Unique("C");
            int lastYear = Key(), newYear = Key(), inTreatment = Key();
            // Routes live in one table per year. These rows span the year change: one visit in the
            // earlier table and two in the later one, one of those with another ProgId and
            // DestStat.
            TestDatabase.Execute(@"
INSERT INTO ROUTEO2024 (ROUTEID, WNO, CNO, PROGID, DESTSTAT, JSDATE, JSTIME, WAITSTATUS) VALUES (@lastYear, @lastYear, @cno, 1, 1, '2024-12-31', '17:00', 0);
INSERT INTO ROUTEO2025 (ROUTEID, WNO, CNO, PROGID, DESTSTAT, JSDATE, JSTIME, WAITSTATUS) VALUES
    (@newYear, @newYear, @cno, 1, 1, '2025-01-02', '09:00', 0),
    (@inTreatment, @inTreatment, @cno, 2, 2, '2025-01-02', '09:10', 0);",
                new { cno, lastYear, newYear, inTreatment });
            // Unique names let the test find its wait status codes among existing ones and delete
            // them afterwards.
            var liveName = TestDatabase.Unique("접수대기");
            var firstName = TestDatabase.Unique("호출");
            var deletedName = TestDatabase.Unique("폐기");
            // The two live codes get large ViewIdx values, with the one inserted second given the
            // lower index. The third code carries a DeleteDateTime.
            TestDatabase.Execute(@"
INSERT INTO WaitStatusCode (ViewIdx, Name, ProgId) VALUES (2000000002, @liveName, 1), (2000000001, @firstName, 1);
INSERT INTO WaitStatusCode (ViewIdx, Name, ProgId, DeleteDateTime) VALUES (0, @deletedName, 1, now());",
                new { liveName, firstName, deletedName });
            try
            {
                var routes = TestDatabase.Get<IRouteDao>();
                DateTime from = new DateTime(2024, 12, 30), to = new DateTime(2025, 1, 3);
                // The range spans both year tables, and each row comes back with the Year of the
                // table it was read from.
                var all = (await routes.GetRoutesAsync(환자구분.외래, from, to)).Where(r => r.Cno == cno).ToList();
                Assert.Equal(3, all.Count);
                Assert.Equal(2024, all.Single(r => r.RouteId == lastYear).Year);
                Assert.Equal(2025, all.Single(r => r.RouteId == newYear).Year);
                // Narrowing by program and wait state drops the visit with the other ProgId and
                // DestStat, leaving one visit from each year.
                var atDesk = (await routes.GetRoutesAsync(환자구분.외래, 프로그램구분.수납실, 대기상태.대기, from, to)).Where(r => r.Cno == cno);
                Assert.Equal(new[] { lastYear, newYear }.OrderBy(i => i), atDesk.Select(r => r.RouteId).OrderBy(i => i));

                var codes = (await TestDatabase.Get<IWaitStatusCodeDao>().GetAllAsync()).ToList();
                // Codes with a DeleteDateTime are left out. The rest follow ViewIdx, so the
                // lower-indexed code comes before the live one although it was inserted after it.
                Assert.DoesNotContain(codes, c => c.Name == deletedName);
                var code = Assert.Single(codes, c => c.Name == liveName);
                Assert.True(codes.FindIndex(c => c.Name == firstName) < codes.IndexOf(code));

                // GetRouteAsync needs the year to pick the table, and UpdateRouteAsync the patient
                // kind. The earlier-year route keeps its wait status of 0.
                var route = await routes.GetRouteAsync(환자구분.외래, 2025, newYear);
                route.WaitStatus = code.Id;
                Assert.Equal(1, await routes.UpdateRouteAsync(환자구분.외래, route));
                Assert.Equal(code.Id, (await routes.GetRouteAsync(환자구분.외래, 2025, newYear)).WaitStatus);
                Assert.Equal(0, routes.GetRoutesByVisitNumber(환자구분.외래, 2024, lastYear).Single().WaitStatus);
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM WaitStatusCode WHERE Name IN (@liveName, @firstName, @deletedName)", new { liveName, firstName, deletedName });
            }
        }

        [Fact]
        public void VisitDaysAreReadWithinThePeriod_AndChartReviewsAreKeptPerYear()
        {
            var cno = TestDatabase.Unique("C");
            int march = Key(), july = Key();
            TestDatabase.Execute("INSERT INTO JSO2024 (WNO, CNO, JSDATE) VALUES (@march, @cno, '2024-03-05'), (@july, @cno, '2024-07-05')", new { cno, march, july });
            // Only the visit inside the month comes back, not the one four months later.
            var days = TestDatabase.Get<IInDateDao>().GetInDateList(cno, "", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
            Assert.Equal(march, Assert.Single(days).Wno);

            var reviews = TestDatabase.Get<IChartReviewDao>();
            // The same visit number gets review rows for two years. The memo saved with a date in
            // one year is read back only for that year's date, and the other year's row answers
            // with a null Memo.
            Assert.Equal(1, reviews.SetChartReviewData(march, 2023, 환자구분.외래));
            Assert.Equal(1, reviews.SetChartReviewData(march, 2024, 환자구분.외래));
            Assert.Equal(1, reviews.SaveChartReviewMemo("재검 필요", "doc1", march, new DateTime(2024, 3, 5)));
            Assert.Equal("재검 필요", reviews.GetChartReviewByVisitNumber(march, new DateTime(2024, 3, 5)).Memo);
            Assert.Null(reviews.GetChartReviewByVisitNumber(march, new DateTime(2023, 3, 5)).Memo);
            // Only the review rows are removed here. The JSO rows stay under the unique patient
            // number.
            TestDatabase.Execute("DELETE FROM ChartReview WHERE VisitNumber = @march", new { march });
        }

        [Fact]
        public async Task PaymentListsShowTheVisitWaitingAtTheDeskAndTheVisitPaid()
        {
            var cno = TestDatabase.Unique("C");
            int waiting = Key(), paid = Key(), bill = Key();
            // One visit waits at the desk with an open bill. The other is paid: its bill has
            // income of 7000 and 5000 under two pay methods plus a cash receipt of 7000, which the
            // completed list reports as cash and card amounts. The waiting visit has two procedure
            // rows, one marked done.
            TestDatabase.Execute(@"
INSERT INTO PATIENT (CNO, PATIENT, PREGI, BIRTHDAY, TEL, ADDRESS, GENDER) VALUES (@cno, '김수납', '800102-2', '1980-01-02', '010-1111-2222', '서울', 'F');
INSERT INTO PATIENT1 (CNO, TEL2) VALUES (@cno, '02-333-4444');
INSERT INTO JSO2023 (WNO, CNO, JSDATE, JSTIME, JINRYOSIL, CHOJAE, KTFLAG, BCG, TR04) VALUES
    (@waiting, @cno, '2023-05-10', '09:00', '1진료실', 1, 'N', 0, 0),
    (@paid, @cno, '2023-05-10', '08:30', '1진료실', 2, 'N', 0, 1);
INSERT INTO ROUTEO2023 (ROUTEID, WNO, CNO, PROGID, DESTSTAT, JSDATE, UDEPT, USERID, DESTID) VALUES
    (@waiting, @waiting, @cno, 1, 1, '2023-05-10', 1, 'doc1', 'desk'),
    (@paid, @paid, @cno, 1, 3, '2023-05-10', 1, 'doc1', 'desk');
INSERT INTO BILLO (BNO, WNO, CNO, ATTACHEDYEAR, ACTIVE, ISDEL, ORDERPRI2, BONGY, BONNGY) VALUES (@waiting, @waiting, @cno, 2023, 1, 0, 12000, 9000, 3000);
INSERT INTO BILLO (BNO, WNO, CNO, ATTACHEDYEAR, ACTIVE, ISDEL, PAYDATE, PROCDATE, PROCTIME) VALUES (@bill, @paid, @cno, 2023, 1, 0, '2023-05-10', '2023-05-10', '10:15');
INSERT INTO INCOMEO (BNO, AMOUNT, PAYMETHOD) VALUES (@bill, 7000, 1), (@bill, 5000, 2);
INSERT INTO CASHRECEIPT2023 (WNO, CASHAMT, GUBUN, AUTHNUM) VALUES (@paid, 7000, 1, '123456789');
INSERT INTO CPPROCEDURE (CNO, WNO, INDATE, DONE) VALUES (@cno, @waiting, '2023-05-10', 'Y'), (@cno, @waiting, '2023-05-10', 'N');",
                new { cno, waiting, paid, bill });
            DateTime from = new DateTime(2023, 5, 10), to = new DateTime(2023, 5, 11);

            // Assert.Single with a filter picks this patient's row out of every patient's desk
            // list.
            var due = Assert.Single(await TestDatabase.Get<IPaymentWaitingDao>().GetPaymentWaitingAsync(from, to), p => p.Cno == cno);
            Assert.Equal(waiting, due.Wno);
            Assert.Equal(2023, due.Year);
            Assert.Equal("김수납", due.Patient);
            // Tel2 comes from PATIENT1, so the waiting list reads the second patient table too.
            Assert.Equal("02-333-4444", due.Tel2);
            Assert.Equal(12000m, due.OrderPri2);
            Assert.Equal(9000m, due.Bongy);
            Assert.Equal(new TimeSpan(9, 0, 0), due.JsTime);
            // TotalCnt counts both procedure rows, and TreatedCnt the one with DONE 'Y'.
            Assert.Equal(2, due.TotalCnt);
            Assert.Equal(1, due.TreatedCnt);

            var done = Assert.Single(await TestDatabase.Get<IPaymentCompletedDao>().GetPaymentCompletedAsync(from, to), p => p.Cno == cno);
            Assert.Equal(paid, done.Wno);
            Assert.Equal(7000, done.CashAmount);
            Assert.Equal(5000, done.CardAmount);
            Assert.Equal("현금영수증/카드", done.SnGubun);
            Assert.Equal("물", done.TrCheck);
            // PayDate and PayTime match the bill's PAYDATE and PROCTIME.
            Assert.Equal(from, done.PayDate);
            Assert.Equal(new TimeSpan(10, 15, 0), done.PayTime);
        }

        [Fact]
        public async Task CheckupIsReadAndUpdated_WithItsQuestionnaireAndConsent()
        {
            var cno = TestDatabase.Unique("C");
            // The patient has two checkups on one day: a normal one and one of category 134.
            var checkupId = TestDatabase.Query<int>(@"
INSERT INTO Checkup (CheckupCategoryTypeCodeID, PatientNumber, CheckupDate, EncounterYear, CheckupStatusCodeID, NoticeReceptionTypeCodeID)
VALUES (1, @cno, '2022-04-05', 2022, 1, 1) RETURNING ID", new { cno }).Single();
            var hiddenId = TestDatabase.Query<int>(@"
INSERT INTO Checkup (CheckupCategoryTypeCodeID, PatientNumber, CheckupDate, EncounterYear) VALUES (134, @cno, '2022-04-05', 2022) RETURNING ID", new { cno }).Single();
            var sampleTitle = TestDatabase.Unique("개인정보동의");
            var sampleId = TestDatabase.Query<int>(
                "INSERT INTO CheckupConsentSample (Title, UBRSPathName, Width, Height, OrderNumber) VALUES (@sampleTitle, 'sample.ubrs', 595, 842, 1) RETURNING ID",
                new { sampleTitle }).Single();

            var checkups = TestDatabase.Get<ICheckupDao>();
            // Both the per-patient read and the date-range list leave out the category-134
            // checkup.
            Assert.Equal(checkupId, Assert.Single(await checkups.GetCheckupsByPatientNumber(cno)).ID);
            var listed = (await checkups.GetCheckupList(new DateTime(2022, 4, 1), new DateTime(2022, 4, 30))).Select(c => c.ID).ToList();
            Assert.Contains(checkupId, listed);
            Assert.DoesNotContain(hiddenId, listed);
            // GetCheckupAsync looks up by year and patient number and finds the normal checkup.
            var checkup = await checkups.GetCheckupAsync(2022, cno);
            Assert.Equal(checkupId, checkup.ID);
            checkup.CheckupStatusCodeID = 3;
            checkup.NoticeReceptionTypeCodeID = 2;
            checkup.PostNumber = "06236";
            checkup.Address = "서울 강남구";
            checkup.AddressJson = "{\"zip\":\"06236\"}";
            // UpdateCheckupStatusReceptionAddress writes the status, reception type and address
            // fields, while the order JSON goes through its own update.
            Assert.Equal(1, await checkups.UpdateCheckupStatusReceptionAddress(checkup));
            Assert.Equal(1, await checkups.UpdateCheckupOrderJson(checkupId, "[\"A01\"]"));
            var updated = Assert.Single(await checkups.GetCheckupsAsync(cno, new DateTime(2022, 4, 5)));
            Assert.Equal(3, updated.CheckupStatusCodeID);
            Assert.Equal("서울 강남구", updated.Address);
            Assert.Equal("[\"A01\"]", updated.OrderJson);

            var questionnaires = TestDatabase.Get<ICheckupQuestionnaireDao>();
            // Questionnaires are kept per checkup and type, and a new one starts not completed.
            Assert.True(await questionnaires.InsertAsync(new CheckupQuestionnaire { PatientNumber = cno, CheckupID = checkupId, CheckupYear = 2022, CheckupDate = new DateTime(2022, 4, 5), QuestionnaireType = 2, Questionnaire = "{\"q1\":1}" }));
            var questionnaire = await questionnaires.GetCheckupQuestionnaireAsync(checkupId, 2);
            Assert.False(questionnaire.IsCompleted);
            questionnaire.IsCompleted = true;
            questionnaire.Questionnaire = "{\"q1\":2}";
            Assert.True(await questionnaires.UpdateAsync(questionnaire));
            // Read back by its own id, the questionnaire keeps the checkup date set at insert.
            var answered = await questionnaires.GetCheckupQuestionnaire(questionnaire.ID);
            Assert.True(answered.IsCompleted);
            Assert.Equal("{\"q1\":2}", answered.Questionnaire);
            Assert.Equal(new DateTime(2022, 4, 5), answered.CheckupDate);
            Assert.Equal(1, await questionnaires.DeleteAsync(questionnaire.ID));
            Assert.Empty(await questionnaires.GetCheckupQuestionnairesAsync(checkupId));

            // The sample starts not deleted, and the consent below copies its id and title.
            var sample = TestDatabase.Get<ICheckupConsentSampleDao>().GetCheckupConsentSample(sampleId);
            Assert.Equal(sampleTitle, sample.Title);
            Assert.False(sample.IsDeleted);
            var consents = TestDatabase.Get<ICheckupConsentDao>();
            Assert.Equal(1, await consents.Insert(new CheckupConsent { CheckupId = checkupId, PatientNumber = cno, PatientName = "김검진", CheckupConsentSampleId = sample.ID, ConsentTitle = sample.Title, UBRSPathName = "signed.ubrs" }));
            var consent = await consents.GetCheckupConsent(checkupId, sampleId);
            Assert.Equal("김검진", consent.PatientName);
            Assert.Equal("signed.ubrs", consent.UBRSPathName);
            // Consents are keyed by checkup and sample id for both lookup and delete.
            Assert.Equal(1, await consents.Delete(checkupId, sampleId));
            Assert.Empty(await consents.GetCheckupConsentsAsync(checkupId));
            // The sample row is removed by hand because its table is shared. The checkup rows stay
            // under the unique patient number.
            TestDatabase.Execute("DELETE FROM CheckupConsentSample WHERE ID = @sampleId", new { sampleId });
        }

        [Fact]
        public void ConsentWaitingListShowsOpenRequestsAndTakesTheIssuedDocument()
        {
            var cno = TestDatabase.Unique("C");
            // Sorting the generated ids lines them up with the rows as written, in states 0, 1 and
            // 2.
            var ids = TestDatabase.Query<int>(@"
INSERT INTO ConsentWaitingList (DocumentId, Title, ReqPCId, ReqUserId, CNo, Patient, State, IssueDatetime) VALUES
    (11, '수술동의서', 'pc1', 'doc1', @cno, '이동의', 0, now()),
    (11, '수술동의서', 'pc1', 'doc1', @cno, '이동의', 1, now()),
    (11, '수술동의서', 'pc1', 'doc1', @cno, '이동의', 2, now())
RETURNING WaitId", new { cno }).OrderBy(i => i).ToArray();
            int waiting = ids[0], saved = ids[1], completed = ids[2];
            var dao = TestDatabase.Get<IConsentWaitingListDao>();

            // GetAll leaves out the state-2 entry and lists the newer entry first.
            Assert.Equal(new[] { saved, waiting }, dao.GetAll().Where(w => w.CNo == cno).Select(w => w.WaitId));
            // The state-2 entry is left out even when asked for by id, and an empty id array gives
            // an empty result.
            Assert.Equal(new[] { waiting }, dao.GetConsentWaitingLists(new[] { waiting, completed }).Select(w => w.WaitId));
            Assert.Empty(dao.GetConsentWaitingLists(new int[0]));

            var documents = TestDatabase.Get<IUBEDocumentDao>();
            // One call writes the issued document and its customer row and answers the new id.
            // IssuedDocumentNo goes in as the number 5 and comes back as the text "5", and
            // UBRSPath is kept as DocumentSavedPath.
            var issuedId = documents.InsertUBEIssuedDocumentAndCustomer(new UBEDocumentInsertModel { DocumentId = 11, IssuedDocumentNo = 5, UserId = "doc1", Title = "수술동의서", UBRSPath = "issued.ubrs", Cno = cno, PatientName = "이동의" });
            Assert.True(issuedId > 0);
            var issued = documents.GetIssuedDocument(issuedId);
            Assert.Equal("5", issued.IssuedDocumentNo);
            Assert.Equal("issued.ubrs", issued.DocumentSavedPath);
            Assert.Equal(issuedId, Assert.Single(documents.GetIssuedDocumentCustomer(cno, 11)).IssuedDocumentsID);

            // Linking the issued id and setting Completed removes the entry from GetAll, leaving
            // only the state-1 entry.
            dao.UpdateIssuedDocumentId(waiting, issuedId);
            Assert.True(dao.UpdateWaitingState(waiting, ConsentWaitingState.Completed));
            var signed = dao.Get(waiting);
            Assert.Equal(issuedId, signed.IssuedDocumentsId);
            Assert.Equal((int) ConsentWaitingState.Completed, signed.State);
            Assert.Equal(new[] { saved }, dao.GetAll().Where(w => w.CNo == cno).Select(w => w.WaitId));

            foreach (var id in ids)
            {
                // Delete answers true for each of the three entries, whatever its state.
                Assert.True(dao.Delete(id));
            }
            Assert.Null(dao.Get(saved));
            documents.DeleteIssuedDocumentCustomer(issuedId);
            documents.DeleteIssuedDocument(issuedId);
            Assert.Null(documents.GetIssuedDocument(issuedId));
        }

        [Fact]
        public async Task UserPasswordIsLockedAndChanged_AndSettingsAreKeptPerUser()
        {
            var users = TestDatabase.Get<IUserInfoDao>();
            var userId = TestDatabase.Unique("u");
            // The user is seeded with raw SQL, since only reads and updates go through the DAO.
            TestDatabase.Execute("INSERT INTO UserInfo (UserId, Password, UName, Doctor, AccessDeny, PwdInvalid) VALUES (@userId, 'old', '김의사', 1, 0, 0)", new { userId });

            var user = users.Get(userId);
            Assert.Equal("김의사", user.UName);
            Assert.Equal("old", user.Password);
            user.PwdInvalid = 5;
            // PwdInvalid writes the counter taken from the object.
            users.PwdInvalid(user);
            Assert.Equal(5, (await users.GetAsync(userId)).PwdInvalid);

            // UpdateAsync(id, password) answers the rows changed, which is 0 for an unknown user,
            // and stamps PwdSetDate with today.
            Assert.Equal(1, await users.UpdateAsync(userId, "new"));
            Assert.Equal(0, await users.UpdateAsync(TestDatabase.Unique("u"), "new"));
            Assert.Equal("new", users.Get(userId).Password);
            Assert.Equal(DateTime.Today, TestDatabase.Query<DateTime>("SELECT PwdSetDate FROM UserInfo WHERE UserId = @userId", new { userId }).Single());

            var settings = TestDatabase.Get<IUserSettingDao>();
            // A new setting reads back with Type 3, though none was given.
            await settings.Insert(new UserSetting { UserID = userId, Key = "PenThickness", Value = "2" });
            var setting = await settings.GetUserSetting("PenThickness", userId);
            Assert.Equal("2", setting.Value);
            Assert.Equal(3, setting.Type);
            setting.Value = "4";
            await settings.Update(setting);
            Assert.Equal("4", (await settings.GetUserSetting("PenThickness", userId)).Value);
            await settings.Delete(userId, "PenThickness");
            // After Delete by user and key, the read answers null.
            Assert.Null(await settings.GetUserSetting("PenThickness", userId));
            TestDatabase.Execute("DELETE FROM UserInfo WHERE UserId = @userId", new { userId });
        }

        [Fact]
        public async Task HospitalIsReadByItsCareInstitutionNumber()
        {
            var yoyangNum = TestDatabase.Unique("H");
            TestDatabase.Execute("INSERT INTO HOSINFO (YOYANGNUM, HNAME, TELNO, SECT, OPENDATE, SPECIALHOS) VALUES (@yoyangNum, '알로멕스의원', '02-123-4567', 3, '2010-03-02', NULL)", new { yoyangNum });
            var dao = TestDatabase.Get<IHosInfoDao>();

            // Get and GetAsync both look up by YOYANGNUM, and the NULL SPECIALHOS reads back as
            // null.
            var hospital = dao.Get(yoyangNum);
            Assert.Equal("알로멕스의원", hospital.HName);
            Assert.Equal("02-123-4567", hospital.TelNo);
            Assert.Equal(3, hospital.Sect);
            Assert.Equal(new DateTime(2010, 3, 2), hospital.OpenDate);
            Assert.Null(hospital.SpecialHos);
            Assert.Equal("알로멕스의원", (await dao.GetAsync(yoyangNum)).HName);
            Assert.Contains(await dao.GetAllAsync(), h => h.YoyangNum == yoyangNum);
            TestDatabase.Execute("DELETE FROM HOSINFO WHERE YOYANGNUM = @yoyangNum", new { yoyangNum });
        }

        [Fact]
        public async Task PcsAreReadByIdAndListedInIdOrder()
        {
            var stem = TestDatabase.Unique("PC");
            // The -b row is written first, yet the list comes back in id order with -a first. The
            // -a row has a NULL JINRYO.
            TestDatabase.Execute("INSERT INTO PCINFO (PCID, IPADDR, JINRYO, SUBJECT, SNO) VALUES (@b, '10.0.0.12', 1, '내과', 2), (@a, '10.0.0.11', NULL, '접수', 1)", new { a = stem + "-a", b = stem + "-b" });
            var dao = TestDatabase.Get<IPcInfoDao>();

            var pc = dao.GetPcInfo(stem + "-b");
            Assert.Equal("10.0.0.12", pc.IpAddr);
            Assert.Equal(1, pc.Jinryo);
            Assert.Equal("내과", pc.Subject);
            Assert.Null(dao.GetPcInfo(stem + "-a").Jinryo);
            Assert.Equal(new[] { stem + "-a", stem + "-b" }, (await dao.GetAllAsync()).Select(p => p.PcId).Where(id => id.StartsWith(stem)));
            // The stem followed by -% matches both rows made here and nothing else.
            TestDatabase.Execute("DELETE FROM PCINFO WHERE PCID LIKE @stem", new { stem = stem + "-%" });
        }

        [Fact]
        public void QueryFactoryAnswersWriteErrorsWithCodesAndLogsThem_AndThrowsOnReadErrors()
        {
            // The module setting DAO is used only for its ExecuteQuery methods, not for module
            // settings.
            var dao = TestDatabase.Get<IModuleSettingDao>();
            // The unique name gives each run a table of its own, dropped again in finally.
            var table = TestDatabase.Unique("dba.querytest");

            // Valid DDL: ExecuteDdl answers 0 rows, which ExecuteQuery reports as int.MaxValue.
            Assert.Equal(int.MaxValue, dao.ExecuteQuery($"CREATE TABLE {table} (id integer)"));
            try
            {
                TestDatabase.Execute($"INSERT INTO {table} VALUES (1)");
                // Updating a table that doesn't exist yields QueryError from ExecuteQuery and
                // false from ExecuteQueryTransaction. The failing SQL is written to today's file
                // under Log.
                Assert.Equal(Constants.Numbers.Errors.QueryError, dao.ExecuteQuery($"UPDATE {table}_missing SET id = 2"));
                Assert.False(dao.ExecuteQueryTransaction($"UPDATE {table}_missing SET id = 2"));
                var log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
                // The log is opened with ReadWrite and Delete sharing, so it can be read while
                // another handle may still have it open for writing.
                using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                {
                    Assert.Contains($"{table}_missing", reader.ReadToEnd());
                }

                // A row another session holds: the lock code, which ExecuteQuery turns into IntendedQueryError.
                using (var holder = new NpgsqlConnection(TestDatabase.ConnectionString))
                {
                    holder.Open();
                    using (var transaction = holder.BeginTransaction())
                    {
                        // The holder session keeps the row locked until its transaction ends with
                        // the using block. NOWAIT makes the DAO's query fail at once instead of
                        // waiting.
                        holder.Execute($"SELECT * FROM {table} FOR UPDATE", transaction: transaction);
                        Assert.Equal(Constants.Numbers.Errors.IntendedQueryError, dao.ExecuteQuery($"SELECT * FROM {table} FOR UPDATE NOWAIT"));
                    }
                }

                // A read of a year the database has no tables for throws.
                Assert.ThrowsAny<DbException>(() => TestDatabase.Get<IRouteDao>().GetRoutes(환자구분.외래, 2000, new[] { 1 }));
            }
            finally
            {
                // The table is dropped through the same ExecuteQuery in finally, so it goes even
                // if a check fails.
                dao.ExecuteQuery($"DROP TABLE {table}");
            }
        }
    }
}

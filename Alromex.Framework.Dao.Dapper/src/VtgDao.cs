/*
 * Reads and writes VTG rows through QueryFactory, building every parameter set from Key so that
 * the names match the shared Select text. The reads narrow by group, then chart, date and time, in
 * SEQUENCE order. Insert returns the generated SEQUENCE. Update and Delete discard QueryFactory's
 * result, so a failed write is only logged and never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alromex.Framework.Dao.Dapper.Factory;
using Alromex.Framework.Dao.Model;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Dao.Dapper.Repository
{
    public class VtgDao : IVtgDao
    {
        private const string Select = "SELECT * FROM VTG WHERE GROUPVITALID = @GROUPVITALID";

        public IEnumerable<Vtg> GetVtgs(int groupVitalId)
        {
            return QueryFactory.Get<Vtg>(Select + " ORDER BY SEQUENCE", Key(groupVitalId));
        }

        public IEnumerable<Vtg> GetVtgs(int groupVitalId, string chartNo)
        {
            return QueryFactory.Get<Vtg>(Select + " AND CHARTNO = @CHARTNO ORDER BY SEQUENCE", Key(groupVitalId, chartNo));
        }

        public IEnumerable<Vtg> GetVtgs(int groupVitalId, string chartNo, DateTime inDate)
        {
            // Key sends only the date part of INDATE, so a DateTime that carries a time of day
            // still matches the stored date.
            return QueryFactory.Get<Vtg>(Select + " AND CHARTNO = @CHARTNO AND INDATE = @INDATE ORDER BY SEQUENCE", Key(groupVitalId, chartNo, inDate));
        }

        public Vtg GetVtg(int groupVitalId, string chartNo, DateTime inDate, TimeSpan inTime)
        {
            // FirstOrDefault returns one row even when several share these values, and with no
            // ORDER BY nothing decides which one.
            return QueryFactory.Get<Vtg>(Select + " AND CHARTNO = @CHARTNO AND INDATE = @INDATE AND INTIME = @INTIME",
                Key(groupVitalId, chartNo, inDate, inTime)).FirstOrDefault();
        }

        public Vtg GetVtg(int sequence)
        {
            return QueryFactory.Get<Vtg>("SELECT * FROM VTG WHERE SEQUENCE = @SEQUENCE",
                new Dictionary<string, object> { ["@SEQUENCE"] = sequence }).SingleOrDefault();
        }

        public int Insert(Vtg entity)
        {
            // With keyColumn "SEQUENCE", QueryFactory returns the new row's SEQUENCE instead of a
            // row count, or an error code if the insert fails.
            return QueryFactory.Execute(@"
INSERT INTO VTG (GROUPVITALID, CHARTNO, INDATE, INTIME, VALUE)
VALUES (@GROUPVITALID, @CHARTNO, @INDATE, @INTIME, @VALUE)
;", "SEQUENCE", Parameters(entity));
        }

        public void Update(Vtg entity)
        {
            QueryFactory.Execute(@"
UPDATE VTG
SET GROUPVITALID = @GROUPVITALID, CHARTNO = @CHARTNO, INDATE = @INDATE, INTIME = @INTIME, VALUE = @VALUE
WHERE SEQUENCE = @SEQUENCE
;", null, Parameters(entity));
        }

        public void Delete(Vtg entity)
        {
            // Only the entity's Sequence is read.
            QueryFactory.Execute("DELETE FROM VTG WHERE SEQUENCE = @SEQUENCE", null,
                new Dictionary<string, object> { ["@SEQUENCE"] = entity.Sequence });
        }

        private static Dictionary<string, object> Key(int groupVitalId, string chartNo = null, DateTime? inDate = null, TimeSpan? inTime = null)
        {
            return new Dictionary<string, object>
            {
                ["@GROUPVITALID"] = groupVitalId,
                ["@CHARTNO"] = chartNo,
                ["@INDATE"] = inDate?.Date,
                ["@INTIME"] = inTime
            };
        }

        private static Dictionary<string, object> Parameters(Vtg entity)
        {
            // Passing InDate and InTime through Key drops any time part of InDate; @VALUE and
            // @SEQUENCE are then added on top of the key names.
            var parameters = Key(entity.GroupVitalId, entity.ChartNo, entity.InDate, entity.InTime);
            parameters["@VALUE"] = entity.Value;
            parameters["@SEQUENCE"] = entity.Sequence;
            return parameters;
        }
    }
}

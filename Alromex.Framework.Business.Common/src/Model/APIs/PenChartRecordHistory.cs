using System;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// One line of a patient's past records (지난기록): a visit's symptom, a diagnosis or a
    /// prescription line. group is the 과거기록구분 value (1 증상, 2 병명, 4 처방, 6 의료재료,
    /// 7 수술); patient_class the 환자구분 value (0 입원, 1 외래).
    /// </summary>
    public class PenChartRecordHistory
    {
        public int year { get; set; }
        public int patient_class { get; set; }
        public int wno { get; set; }
        public int adm_no { get; set; }
        public string visit_date { get; set; }
        public string visit_time { get; set; }
        public string doctor { get; set; }
        public int group { get; set; }
        public string group_name { get; set; }
        public string code { get; set; }
        public string key_code { get; set; }
        public string name { get; set; }
        public string dose { get; set; }
        public string days { get; set; }
        public string count { get; set; }
        public int clr { get; set; }
        public int ono { get; set; }
    }
}

/*
 * Flat record of person details, identifiers, status, ranking and times, with no logic.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class DdocDocReceipt
    {
        public int Id { get; set; }
        public string JKey { get; set; }
        public string Name { get; set; }
        public DateTime Birthday { get; set; }
        public string Gender { get; set; }
        public string Phone { get; set; }
        public string Memo { get; set; }
        public int Status { get; set; }
        public string Cno { get; set; }
        public int Wno { get; set; }
        public DateTime JsDate { get; set; }
        /// <summary>
        /// JsDate and JsTime split one moment, while WriteTime holds a full DateTime on its own.
        /// </summary>
        public TimeSpan JsTime { get; set; }
        public DateTime WriteTime { get; set; }
        public string Jinryosil { get; set; }
        /// <summary>
        /// JsYear is a string here, whereas DdocDocRsv stores its JsYear as an int, so moving
        /// values between them needs conversion.
        /// </summary>
        public string JsYear { get; set; }
        public int WaitRank { get; set; }
        /// <summary>
        /// IsNewPatient and ReceiptType are bytes, so each holds 0 to 255 rather than a bool or an
        /// enum.
        /// </summary>
        public byte IsNewPatient { get; set; }
        public byte ReceiptType { get; set; }
    }
}

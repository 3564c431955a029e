/*
 * Plain data for a checkup's questionnaire: the kind is a QuestionnaireType enum and the content
 * one string, next to the checkup's ids, year, date and IsCompleted flag.
 */
using System;
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Business.Common.Model.Checkup
{
    public class CheckupQuestionnaire
    {
        public int ID { get; set; }
        public string PatientNumber { get; set; }
        public int CheckupID { get; set; }
        public int CheckupYear { get; set; }
        public DateTime CheckupDate { get; set; }
        public bool IsCompleted { get; set; }
        public QuestionnaireType QuestionnaireType { get; set; }
        public string Questionnaire { get; set; }
    }
}

/*
 * Converts a patient's registered-disease details between two text forms and a set of typed
 * section objects, one object per kind of registration. GetData takes a string of per-section flag
 * digits and a '|'-separated data string, and keeps both in private fields. It then runs one
 * parser per section; each parser reads its section's flag digit and the data field at the same
 * index, and cuts that field into fixed-width slots defined in Constants.DisReg. GetFlags and
 * GetDataSet go the other way: they rebuild the flag digits and a 16-field data string from the
 * section objects. Both outputs use one shared section order, and that order must match the Flag
 * indexes the parsers read, so that output fed back into GetData lands in the same sections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alromex.Framework.Common.Global.Constant;
using Alromex.Framework.Common.Global.Enums;
using Alromex.Framework.Common.Global.Helper;

namespace Alromex.Framework.Common.Global.DisReg
{
    /// <summary>
    /// Holds one object per registration section. The public properties are the state that the
    /// parsers fill and the builders read, so a caller can also set them directly and then call
    /// GetFlags and GetDataSet without calling GetData.
    /// </summary>
    public class DisRegClass
    {
        /// <summary>
        /// The data string split on '|' by GetData. Element i is the field of the section whose
        /// flag digit sits at position i of _flag, so each parser indexes this list with its own
        /// Flag value.
        /// </summary>
        private List<string> _diseaseList;
        /// <summary>
        /// The flag string kept from the last GetData call that got non-null input. Each parser
        /// reads one character of it, at its section's Flag index, and first checks that the string
        /// is long enough to have that position.
        /// </summary>
        private string _flag;

        /// <summary>
        /// Every section object is created here, so GetFlags and GetDataSet can read their
        /// properties even when GetData has never run or returned early on null input.
        /// </summary>
        public DisRegClass()
        {
            HSickCur = new List<HSickCur>();
            RDisCur = new RDisCur();
            DbCur = new DbCur();
            ChronicCur = new ChronicCur();
            PretermChildCur = new PretermChildCur();
            DementiaMainCur = new DementiaMainCur();
            RDisExtremeCur = new RDisExtremeCur();
            RDisUnsecifiedCur = new RDisUnsecifiedCur();
            ConvalescentHosAdmStatusCur = new ConvalescentHosAdmStatusCur();
            QualRestrictCur = new QualRestrictCur();
            Etc = new Etc();
            SecondGrade = new SecondGrade();
            IncureSick = new IncureSick();
        }

        /// <summary>
        /// 희귀난치성질환 - 코드유효일자
        /// </summary>
        public List<HSickCur> HSickCur { get; set; }
        /// <summary>
        /// 희귀난치성질환
        /// </summary>
        public RDisCur RDisCur { get; set; }
        /// <summary>
        /// 당뇨병
        /// </summary>
        public DbCur DbCur { get; set; }
        /// <summary>
        /// 만성질환
        /// </summary>
        public ChronicCur ChronicCur { get; set; }
        /// <summary>
        /// 조산아
        /// </summary>
        public PretermChildCur PretermChildCur { get; set; }
        /// <summary>
        /// 치매 본인부담
        /// </summary>
        public DementiaMainCur DementiaMainCur { get; set; }
        /// <summary>
        /// 희귀난치성질환(중증)
        /// </summary>
        public RDisExtremeCur RDisExtremeCur { get; set; }
        /// <summary>
        /// 희귀난치성질환(중증에 해당하지 않는 자)
        /// </summary>
        public RDisUnsecifiedCur RDisUnsecifiedCur { get; set; }
        /// <summary>
        /// 요양병원입원관련 - 요양병원명
        /// </summary>
        public ConvalescentHosAdmStatusCur ConvalescentHosAdmStatusCur { get; set; }
        /// <summary>
        /// 자격제약 - 자격제약구분
        /// </summary>
        public QualRestrictCur QualRestrictCur { get; set; }
        /// <summary>
        /// 등록장애 - 구분
        /// </summary>
        public Etc Etc { get; set; }
        /// <summary>
        /// 등록장애 - 구분
        /// </summary>
        public SecondGrade SecondGrade { get; set; }
        /// <summary>
        /// 난임질환자
        /// </summary>
        public IncureSick IncureSick { get; set; }
        
        /// <summary>
        /// Both strings are required. A null in either one returns at once and leaves _flag,
        /// _diseaseList and every section as they were, so null input does not clear earlier
        /// results.
        /// </summary>
        public void GetData(string registeredDiseaseFlags, string registeredDiseaseData)
        {
            if(registeredDiseaseFlags == null || registeredDiseaseData == null)
            {
                return;
            }
            _flag = registeredDiseaseFlags;

            // The output of GetDataSet ends with '|', so splitting it gives 17 elements with an
            // empty last one; for example, 16 pipes split into 17 empty strings. A parser whose
            // flag position exists in _flag but lies past the last element throws
            // ArgumentOutOfRangeException when it indexes this list. GetHSick indexes the list
            // whatever its digit is, and most other parsers index it only when their digit is not
            // "0".
            _diseaseList = registeredDiseaseData.Split('|').ToList();

            // GetHSick and GetIncureSick replace HSickCur's entries and IncureSick.Disease, so
            // calling GetData again on the same instance keeps no entries of the earlier call.
            GetHSick();
            // Each parser writes only its own section and reads only _flag and _diseaseList, never
            // another section's result. The calls can run in any order, as long as the two fields
            // above are set first.
            GetRDis();
            GetDb();
            GetChronic();
            GetPretermChild();
            GetDementiaMain();
            GetRDisExtreme();
            GetRDisUnspecified();
            GetConvalescentHosAdmStatus();
            GetQualRestrict();
            GetEtc();
            GetSecondGrade();
            GetIncureSick();
        }

        /// <summary>
        /// Convert.ToInt32 of a bool is 1 or 0, and adding an int to a string appends its decimal
        /// text, so each line normally adds one character. With no section holding data, the result
        /// is sixteen "0" characters.
        /// </summary>
        public string GetFlags()
        {
            string strFlags = @"";

            // Each character is the "0"/"1" of one section, except that the second grade and
            // diabetes digits carry the grade and type the parsers read from them. The order here
            // must match the Flag positions the parsers read and the field order in GetDataSet.
            // Any HSick record with data sets this digit.
            strFlags += Convert.ToInt32(this.HSickCur.Any(item => item.IsData));
            strFlags += Convert.ToInt32(this.IncureSick.IsData);
            // A grade of 2 or more is written as the digit itself, any other grade with data as
            // "1", and no data as "0". For example, Division 3 gives "3", and Division 0 with
            // IsData true gives "1". GetSecondGrade reads this digit back into Division. A grade
            // of 10 or more would add two characters and shift every later position.
            strFlags += this.SecondGrade.IsData && this.SecondGrade.Division > 1 ? this.SecondGrade.Division : Convert.ToInt32(this.SecondGrade.IsData);
            strFlags += Convert.ToInt32(this.RDisCur.IsData);
            // 제2형 writes "2". Any other Division with IsData true writes "1", which GetDb maps
            // back to 제1형, so a 없음 with data set comes back as 제1형 after a round trip.
            strFlags += this.DbCur.IsData && this.DbCur.Division == 당뇨병등급.제2형 ? 2 : Convert.ToInt32(this.DbCur.IsData);
            // The four Etc positions come from Etc's own booleans and have no data field of their
            // own. Their slots in GetDataSet are always empty.
            strFlags += Convert.ToInt32(this.Etc.IsOstomy);
            strFlags += Convert.ToInt32(this.ChronicCur.IsData);
            strFlags += Convert.ToInt32(this.QualRestrictCur.IsData);
            strFlags += Convert.ToInt32(this.PretermChildCur.IsData);
            strFlags += Convert.ToInt32(this.Etc.IsPregnant);
            strFlags += Convert.ToInt32(this.Etc.IsLatentTuber);
            strFlags += Convert.ToInt32(this.DementiaMainCur.IsData);
            strFlags += Convert.ToInt32(this.Etc.IsHardPregnant);
            strFlags += Convert.ToInt32(this.RDisExtremeCur.IsData);
            strFlags += Convert.ToInt32(this.RDisUnsecifiedCur.IsData);
            strFlags += Convert.ToInt32(this.ConvalescentHosAdmStatusCur.IsData);

            return strFlags;
        }

        /// <summary>
        /// Builds the data string that GetData reads. Each section gives its fixed-width text, or
        /// an empty field when it holds no data, and the fields are joined with '|', with one more
        /// '|' after the last field.
        /// </summary>
        public string GetDataSet()
        {
            // Each builder runs on the thread pool. The builders only read the section objects and
            // return new strings, so they write no shared state, but other code must not change
            // the sections until WaitAll returns.
            Task<string> getHSickSetTask = Task.Run(GetHSickSet);
            Task<string> getRDisSetTask = Task.Run(GetRDisSet);
            Task<string> getDbSetTask = Task.Run(GetDbSet);
            Task<string> getChronicSetTask = Task.Run(GetChronicSet);
            Task<string> getPretermChildSetTask = Task.Run(GetPretermChildSet);
            Task<string> getDementiaMainSetTask = Task.Run(GetDementiaMainSet);
            Task<string> getRDisExtremeSetTask = Task.Run(GetRDisExtremeSet);
            Task<string> getRDisUnSpecifiedSetTask = Task.Run(GetRDisUnspecifiedSet);
            Task<string> getConvalescentHosAdmStatusSetTask = Task.Run(GetConvalescentHosAdmStatusSet);
            Task<string> getQualRestrictSetTask = Task.Run(GetQualRestrictSet);

            Task<string> getOstomySetTask = Task.Run(GetOstomySet);
            Task<string> getPregnantSetTask = Task.Run(GetPregnantSet);
            Task<string> getLatentTuberSetTask = Task.Run(GetLatentTuberSet);
            Task<string> getHardPregnantSetTask = Task.Run(GetHardPregnantSet);

            Task<string> getSecondGradeSetTask = Task.Run(GetSecondGradeSet);
            Task<string> getIncureSickSetTask = Task.Run(GetIncureSickSet);

            // Blocks until all 16 tasks have finished. If any builder throws, for example on a
            // short IncureSick.Disease list, WaitAll throws an AggregateException and no string is
            // returned.
            Task.WaitAll(getHSickSetTask, getRDisSetTask, getDbSetTask, getChronicSetTask,
                         getPretermChildSetTask,  getDementiaMainSetTask, getRDisExtremeSetTask, getRDisUnSpecifiedSetTask, 
                         getConvalescentHosAdmStatusSetTask, getQualRestrictSetTask,
                         getOstomySetTask, getPregnantSetTask, getLatentTuberSetTask, getHardPregnantSetTask,
                         getSecondGradeSetTask, getIncureSickSetTask);

            // The order of these arguments, not the order in which the tasks were started, sets
            // each field's position, and it matches GetFlags. The four Etc builders return null,
            // which string.Format writes as an empty string, so fields 5, 9, 10 and 12 (counting
            // from 0) are always empty. With no section holding data, the result is 16 pipes.
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}|"
                               , getHSickSetTask.Result
                               , getIncureSickSetTask.Result
                               , getSecondGradeSetTask.Result
                               , getRDisSetTask.Result
                               , getDbSetTask.Result
                               , getOstomySetTask.Result
                               , getChronicSetTask.Result
                               , getQualRestrictSetTask.Result
                               , getPretermChildSetTask.Result
                               , getPregnantSetTask.Result
                               , getLatentTuberSetTask.Result                               
                               , getDementiaMainSetTask.Result
                               , getHardPregnantSetTask.Result
                               , getRDisExtremeSetTask.Result
                               , getRDisUnSpecifiedSetTask.Result
                               , getConvalescentHosAdmStatusSetTask.Result);
        }

        #region Private메소드
        /// <summary>
        /// Writes one entry per HSickCur record, and each entry ends in '$'. A record without data
        /// adds only the '$', so the number of records survives. For example, two records, the
        /// first without data, give "$" followed by the second record's text and "$". GetHSick
        /// splits on '$', drops the final empty piece, and gets back two records, the first marked
        /// without data.
        /// </summary>
        private string GetHSickSet()
        {
            string strResult = string.Empty;
            
            foreach (var item in this.HSickCur)
            {
                if(item.IsData)
                {
                    string line = @"";
                    // "".PadLeft(TotalLength) gives a line of TotalLength spaces, and each field
                    // is then placed at its StartIndex with its Length. CorporalCode,
                    // CorporalSerialNumber and Division are not written, so their slots stay
                    // blank, and GetHSick reads Division back as 해당없음.
                    line = line.PadLeft(Constants.DisReg.HSick.TotalLength);
                    line = line.ReplaceAt(Constants.DisReg.HSick.SpecificCode.StartIndex, Constants.DisReg.HSick.SpecificCode.Length, item.SpecificCode.PadRight(Constants.DisReg.HSick.SpecificCode.Length));
                    line = line.ReplaceAt(Constants.DisReg.HSick.RegisteredCode.StartIndex, Constants.DisReg.HSick.RegisteredCode.Length, item.RegisteredCode.PadRight(Constants.DisReg.HSick.RegisteredCode.Length));

                    // Dates are written as eight "yyyyMMdd" digits, the form GetHSick parses back
                    // with ParseExact.
                    string registeredDate = item.RegisteredDate.ToString("yyyyMMdd");
                    line = line.ReplaceAt(Constants.DisReg.HSick.RegisteredDate.StartIndex, Constants.DisReg.HSick.RegisteredDate.Length, registeredDate);

                    string validity = item.Validity.ToString("yyyyMMdd");
                    line = line.ReplaceAt(Constants.DisReg.HSick.Validity.StartIndex, Constants.DisReg.HSick.Validity.Length, validity);

                    strResult += line;
                }
                            
                strResult += "$";
            }
            return strResult;
        }

        /// <summary>
        /// With no data the field is empty. SpecificCode, which GetRDis reads, is not written here,
        /// so its slot stays blank in the output.
        /// </summary>
        private string GetRDisSet()
        {
            string strResult = string.Empty;

            if(!this.RDisCur.IsData)
            {
                return strResult;
            }

            strResult = strResult.PadLeft(Constants.DisReg.RDis.TotalLength);
            strResult = strResult.ReplaceAt(Constants.DisReg.RDis.RegisteredCode.StartIndex, Constants.DisReg.RDis.RegisteredCode.Length, RDisCur.RegisteredCode.PadRight(Constants.DisReg.RDis.RegisteredCode.Length));
            string registeredDate = RDisCur.RegisteredDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.RDis.RegisteredDate.StartIndex, Constants.DisReg.RDis.RegisteredDate.Length, registeredDate);
            string validity = RDisCur.Validity.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.RDis.Validity.StartIndex, Constants.DisReg.RDis.Validity.Length, validity);

            return strResult;
        }

        /// <summary>
        /// With no data the field is empty, and GetDb then returns before it changes
        /// RegisteredDate.
        /// </summary>
        private string GetDbSet()
        {
            string strResult = string.Empty;
            if (!this.DbCur.IsData)
            {
                return strResult;
            }
            // Only the date is written. The diabetes type travels in the flag digit, which
            // GetFlags emits.
            strResult = strResult.PadLeft(Constants.DisReg.Db.TotalLength);
            string registeredDate = this.DbCur.RegisteredDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.Db.RegisteredDate.StartIndex, Constants.DisReg.Db.RegisteredDate.Length, registeredDate);
            return strResult;
        }

        /// <summary>
        /// Both dates are written whenever IsData is true, with no check like the one in
        /// GetDementiaMainSet. A date that GetChronic left unparsed goes out as whatever value the
        /// property holds.
        /// </summary>
        private string GetChronicSet()
        {
            string strResult = string.Empty;
            if (!this.ChronicCur.IsData)
            {
                return strResult;
            }
            strResult = strResult.PadLeft(Constants.DisReg.Chronic.TotalLength);
            string startDate = this.ChronicCur.StartDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.Chronic.StartDate.StartIndex, Constants.DisReg.Chronic.StartDate.Length, startDate);

            string endDate = this.ChronicCur.EndDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.Chronic.EndDate.StartIndex, Constants.DisReg.Chronic.EndDate.Length, endDate);
            return strResult;
        }

        /// <summary>
        /// Writes the registered date, end date and registered code into their slots. These are the
        /// three slots GetPretermChild reads back, and GetPretermChild keeps the code's padding
        /// spaces as they are.
        /// </summary>
        private string GetPretermChildSet()
        {
            string strResult = string.Empty;
            if (!this.PretermChildCur.IsData)
            {
                return strResult;
            }
            strResult = strResult.PadLeft(Constants.DisReg.PretermChild.TotalLength);
            string registeredDate = this.PretermChildCur.RegisteredDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.PretermChild.RegisteredDate.StartIndex, Constants.DisReg.PretermChild.RegisteredDate.Length, registeredDate);

            string endDate = this.PretermChildCur.EndDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.PretermChild.EndDate.StartIndex, Constants.DisReg.PretermChild.EndDate.Length, endDate);

            strResult = strResult.ReplaceAt(Constants.DisReg.PretermChild.RegisteredCode.StartIndex, Constants.DisReg.PretermChild.RegisteredCode.Length, this.PretermChildCur.RegisteredCode.PadRight(Constants.DisReg.PretermChild.RegisteredCode.Length));

            return strResult;
        }

        private string GetDementiaMainSet()
        {
            string strResult = string.Empty;
            if (!this.DementiaMainCur.IsData)
            {
                return strResult;
            }

            // The four codes and the ApprovedDate and EndDate are written whenever IsData is true.
            // The year dates and the three text fields below are written only when set.
            strResult = strResult.PadLeft(Constants.DisReg.DementiaMain.TotalLength);
            strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.SpecificCode.StartIndex, Constants.DisReg.DementiaMain.SpecificCode.Length, this.DementiaMainCur.SpecificCode.PadRight(Constants.DisReg.DementiaMain.SpecificCode.Length));
            strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.CorporalCode.StartIndex, Constants.DisReg.DementiaMain.CorporalCode.Length, this.DementiaMainCur.CorporalCode.PadRight(Constants.DisReg.DementiaMain.CorporalCode.Length));
            strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.CorporalSerialNumber.StartIndex, Constants.DisReg.DementiaMain.CorporalSerialNumber.Length, this.DementiaMainCur.CorporalSerialNumber.PadRight(Constants.DisReg.DementiaMain.CorporalSerialNumber.Length));
            strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.RegisteredCode.StartIndex, Constants.DisReg.DementiaMain.RegisteredCode.Length, this.DementiaMainCur.RegisteredCode.PadRight(Constants.DisReg.DementiaMain.RegisteredCode.Length));

            string approvedDate = this.DementiaMainCur.ApprovedDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.ApprovedDate.StartIndex, Constants.DisReg.DementiaMain.ApprovedDate.Length, approvedDate);
            
            string endDate = this.DementiaMainCur.EndDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.EndDate.StartIndex, Constants.DisReg.DementiaMain.EndDate.Length, endDate);

            // DateTime.MinValue is the default, meaning no date was parsed. Such a date is left as
            // blanks instead of being written as "00010101".
            if (this.DementiaMainCur.YearStartDay != DateTime.MinValue)
            {
                string yearStartDay = this.DementiaMainCur.YearStartDay.ToString("yyyyMMdd");
                strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.YearStartDay.StartIndex, Constants.DisReg.DementiaMain.YearStartDay.Length, yearStartDay);
            }
            
            if (this.DementiaMainCur.YearEndDay != DateTime.MinValue)
            {
                string yearEndDay = this.DementiaMainCur.YearEndDay.ToString("yyyyMMdd");
                strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.YearEndDay.StartIndex, Constants.DisReg.DementiaMain.YearEndDay.Length, yearEndDay);
            }

            // BeforeDays, AfterDays and ApprovalNum are written only when IsNotNull passes;
            // otherwise their slots stay as spaces from the template.
            if(this.DementiaMainCur.BeforeDays.IsNotNull())
            {
                strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.BeforeDays.StartIndex, Constants.DisReg.DementiaMain.BeforeDays.Length, this.DementiaMainCur.BeforeDays.PadRight(Constants.DisReg.DementiaMain.BeforeDays.Length));
            }

            if (this.DementiaMainCur.AfterDays.IsNotNull())
            {
                strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.AfterDays.StartIndex, Constants.DisReg.DementiaMain.AfterDays.Length, this.DementiaMainCur.AfterDays.PadRight(Constants.DisReg.DementiaMain.AfterDays.Length));
            }

            if (this.DementiaMainCur.ApprovalNum.IsNotNull())
            {
                strResult = strResult.ReplaceAt(Constants.DisReg.DementiaMain.ApprovalNum.StartIndex, Constants.DisReg.DementiaMain.ApprovalNum.Length, this.DementiaMainCur.ApprovalNum.PadRight(Constants.DisReg.DementiaMain.ApprovalNum.Length));
            }
            return strResult;
        }

        /// <summary>
        /// Uses the same steps as GetRDisSet, with the RDisExtreme slots. SpecificCode is again not
        /// written, so its slot stays blank.
        /// </summary>
        private string GetRDisExtremeSet()
        {
            string strResult = string.Empty;
            if (!this.RDisExtremeCur.IsData)
            {
                return strResult;
            }

            strResult = strResult.PadLeft(Constants.DisReg.RDisExtreme.TotalLength);
            strResult = strResult.ReplaceAt(Constants.DisReg.RDisExtreme.RegisteredCode.StartIndex, Constants.DisReg.RDisExtreme.RegisteredCode.Length, this.RDisExtremeCur.RegisteredCode.PadRight(Constants.DisReg.RDisExtreme.RegisteredCode.Length));

            string registeredDate = this.RDisExtremeCur.RegisteredDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.RDisExtreme.RegisteredDate.StartIndex, Constants.DisReg.RDisExtreme.RegisteredDate.Length, registeredDate);
            
            string validity = this.RDisExtremeCur.Validity.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.RDisExtreme.Validity.StartIndex, Constants.DisReg.RDisExtreme.Validity.Length, validity);
            return strResult;
        }

        /// <summary>
        /// Uses the same steps as GetRDisSet, with the RDisUnspecified slots. SpecificCode is not
        /// written here either.
        /// </summary>
        private string GetRDisUnspecifiedSet()
        {
            string strResult = string.Empty;
            if (!this.RDisUnsecifiedCur.IsData)
            {
                return strResult;
            }

            strResult = strResult.PadLeft(Constants.DisReg.RDisUnspecified.TotalLength);
            strResult = strResult.ReplaceAt(Constants.DisReg.RDisUnspecified.RegisteredCode.StartIndex, Constants.DisReg.RDisUnspecified.RegisteredCode.Length, this.RDisUnsecifiedCur.RegisteredCode.PadRight(Constants.DisReg.RDisUnspecified.RegisteredCode.Length));

            string registeredDate = this.RDisUnsecifiedCur.RegisteredDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.RDisUnspecified.RegisteredDate.StartIndex, Constants.DisReg.RDisUnspecified.RegisteredDate.Length, registeredDate);

            string validity = this.RDisUnsecifiedCur.Validity.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.RDisUnspecified.Validity.StartIndex, Constants.DisReg.RDisUnspecified.Validity.Length, validity);
            return strResult;
        }

        /// <summary>
        /// There is no multi-slot template here. The field is just HospitalCode right-padded to the
        /// code slot's length, and GetConvalescentHosAdmStatus trims the padding back off.
        /// </summary>
        private string GetConvalescentHosAdmStatusSet()
        {
            if (!this.ConvalescentHosAdmStatusCur.IsData)
            {
                return string.Empty;
            }
            return this.ConvalescentHosAdmStatusCur.HospitalCode.PadRight(Constants.DisReg.ConvalescentHosAdmStatus.HosptalCode.Length);
        }

        /// <summary>
        /// Division is returned as it is, with no padding, and GetQualRestrict stores the field
        /// untrimmed, so the text goes out and comes back unchanged.
        /// </summary>
        private string GetQualRestrictSet()
        {
            if(!this.QualRestrictCur.IsData)
            {
                return string.Empty;
            }
            return this.QualRestrictCur.Division;
        }

        /// <summary>
        /// With no data the field is empty, and the grade digit is written only by GetFlags.
        /// </summary>
        private string GetSecondGradeSet()
        {
            string strResult = string.Empty;
                        
            if (!this.SecondGrade.IsData)
            {
                return strResult;
            }

            // The grade number is not written here. GetFlags emits it as this section's flag
            // digit.
            strResult = strResult.PadLeft(Constants.DisReg.SecondGrade.TotalLength);
            strResult = strResult.ReplaceAt(Constants.DisReg.SecondGrade.SpecificCode.StartIndex, Constants.DisReg.SecondGrade.SpecificCode.Length, this.SecondGrade.SpecificCode.PadRight(Constants.DisReg.SecondGrade.SpecificCode.Length));

            string approvedDate = this.SecondGrade.ApprovedDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.SecondGrade.ApprovedDate.StartIndex, Constants.DisReg.SecondGrade.ApprovedDate.Length, approvedDate);

            string endDate = this.SecondGrade.EndDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.SecondGrade.EndDate.StartIndex, Constants.DisReg.SecondGrade.EndDate.Length, endDate);
            return strResult;
        }

        /// <summary>
        /// Builds the IncureSick field: a code, two dates and five disease slots on a template of
        /// spaces.
        /// </summary>
        private string GetIncureSickSet()
        {
            string strResult = string.Empty;

            if (!this.IncureSick.IsData)
            {
                return strResult;
            }

            strResult = strResult.PadLeft(Constants.DisReg.IncureSick.TotalLength);
            strResult = strResult.ReplaceAt(Constants.DisReg.IncureSick.SpecificCode.StartIndex, Constants.DisReg.IncureSick.SpecificCode.Length, this.IncureSick.SpecificCode.PadRight(Constants.DisReg.IncureSick.SpecificCode.Length));

            string approvedDate = this.IncureSick.ApprovedDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.IncureSick.ApprovedDate.StartIndex, Constants.DisReg.IncureSick.ApprovedDate.Length, approvedDate);

            string endDate = this.IncureSick.EndDate.ToString("yyyyMMdd");
            strResult = strResult.ReplaceAt(Constants.DisReg.IncureSick.EndDate.StartIndex, Constants.DisReg.IncureSick.EndDate.Length, endDate);

            // Reading Disease[0] through Disease[4] needs at least five entries. A shorter list
            // throws ArgumentOutOfRangeException inside the task, which then surfaces from WaitAll
            // in GetDataSet.
            strResult = strResult.ReplaceAt(Constants.DisReg.IncureSick.Disease1.StartIndex, Constants.DisReg.IncureSick.Disease1.Length, this.IncureSick.Disease[0].PadRight(Constants.DisReg.IncureSick.Disease1.Length));
            strResult = strResult.ReplaceAt(Constants.DisReg.IncureSick.Disease2.StartIndex, Constants.DisReg.IncureSick.Disease2.Length, this.IncureSick.Disease[1].PadRight(Constants.DisReg.IncureSick.Disease2.Length));
            strResult = strResult.ReplaceAt(Constants.DisReg.IncureSick.Disease3.StartIndex, Constants.DisReg.IncureSick.Disease3.Length, this.IncureSick.Disease[2].PadRight(Constants.DisReg.IncureSick.Disease3.Length));
            strResult = strResult.ReplaceAt(Constants.DisReg.IncureSick.Disease4.StartIndex, Constants.DisReg.IncureSick.Disease4.Length, this.IncureSick.Disease[3].PadRight(Constants.DisReg.IncureSick.Disease4.Length));
            strResult = strResult.ReplaceAt(Constants.DisReg.IncureSick.Disease5.StartIndex, Constants.DisReg.IncureSick.Disease5.Length, this.IncureSick.Disease[4].PadRight(Constants.DisReg.IncureSick.Disease5.Length));

            return strResult;
        }
        /// <summary>
        /// The four Etc sections carry only flag digits. Returning null makes string.Format in
        /// GetDataSet write an empty field for each of them.
        /// </summary>
        private string GetOstomySet()
        {
            return null;
        }

        private string GetPregnantSet()
        {
            return null;
        }

        private string GetLatentTuberSet()
        {
            return null;
        }

        private string GetHardPregnantSet()
        {
            return null;
        }
        #endregion

        #region Data Parser     
        /// <summary>
        /// Rebuilds HSickCur from a '$'-separated list of fixed-width records.
        /// </summary>
        private void GetHSick()
        {
            int intFlag = Constants.DisReg.HSick.Flag;

            // A flag string too short to hold this position returns before HSickCur is cleared, so
            // the records from an earlier call remain.
            if(_flag.Length <= intFlag)
            {
                return;
            }

            // Clearing comes before the empty-field check. With a long enough flag string and an
            // empty field, HSickCur ends up empty.
            this.HSickCur.Clear();

            if (_diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }

            // Each record must end with '$'. Splitting "A$B$" gives "A", "B" and an empty last
            // piece, which the RemoveAt below discards. Without the final '$', the last real
            // record would be the one discarded.
            string[] segments = _diseaseList[intFlag].Split('$');
            foreach (var item in segments)
            {
                HSickCur data = new HSickCur();

                // When the flag digit is "0", every record is still added but marked without data,
                // so the count is kept. A blank or all-space record is also kept as a record
                // without data.
                if (_flag.Substring(intFlag, 1) == "0" || item == string.Empty || item.Trim().IsNullOrEmpty())
                {
                    data.IsData = false;
                }
                else
                {
                    data.IsData = true;                    
                    // A record with data must be long enough for every slot, or Substring throws
                    // ArgumentOutOfRangeException. Each date slot must hold eight yyyyMMdd digits,
                    // or ParseExact throws FormatException. SpecificCode and RegisteredCode keep
                    // their padding spaces, while CorporalCode and CorporalSerialNumber are
                    // trimmed.
                    data.SpecificCode = item.Substring(Constants.DisReg.HSick.SpecificCode.StartIndex, Constants.DisReg.HSick.SpecificCode.Length);
                    data.RegisteredCode = item.Substring(Constants.DisReg.HSick.RegisteredCode.StartIndex, Constants.DisReg.HSick.RegisteredCode.Length);

                    string registeredDate = item.Substring(Constants.DisReg.HSick.RegisteredDate.StartIndex, Constants.DisReg.HSick.RegisteredDate.Length);
                    data.RegisteredDate = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

                    registeredDate = item.Substring(Constants.DisReg.HSick.Validity.StartIndex, Constants.DisReg.HSick.Validity.Length);
                    data.Validity = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

                    data.CorporalCode = item.Substring(Constants.DisReg.HSick.CorporalCode.StartIndex, Constants.DisReg.HSick.CorporalCode.Length).Trim();
                    data.CorporalSerialNumber = item.Substring(Constants.DisReg.HSick.CorporalSerialNumber.StartIndex, Constants.DisReg.HSick.CorporalSerialNumber.Length).Trim();

                    var divisionString = item.Substring(Constants.DisReg.HSick.Division.StartIndex, Constants.DisReg.HSick.Division.Length).Trim();
                    // A blank division field becomes 해당없음 rather than a Convert failure. Any other
                    // text must be an integer, or Convert.ToInt32 throws FormatException.
                    data.Division = divisionString.IsNullOrEmpty() ? 중증등록구분.해당없음 : (중증등록구분)Convert.ToInt32(divisionString);
                }

                this.HSickCur.Add(data);
            }

            // Split returns at least one piece, and this line runs only for a non-empty field, so
            // the list always has an entry to remove.
            this.HSickCur.RemoveAt(this.HSickCur.Count - 1);
        }

        /// <summary>
        /// Follows the pattern most parsers share: check that the flag string is long enough, set
        /// IsData from the digit, then return early when there is no data or the field is empty. On
        /// an early return, the codes and dates from any earlier call stay as they were.
        /// </summary>
        private void GetRDis()
        {
            int intFlag = Constants.DisReg.RDis.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }

            // Any character other than "0", including "2" or a space, marks data.
            this.RDisCur.IsData = _flag.Substring(intFlag, 1) != "0";                        
            
            if(!this.RDisCur.IsData || _diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }

            string strTemp = _diseaseList[intFlag];
            // Both codes are trimmed here, while GetRDisExtreme and GetRDisUnspecified keep the
            // padding spaces.
            this.RDisCur.SpecificCode = strTemp.Substring(Constants.DisReg.RDis.SpecificCode.StartIndex, Constants.DisReg.RDis.SpecificCode.Length).Trim();
            this.RDisCur.RegisteredCode = strTemp.Substring(Constants.DisReg.RDis.RegisteredCode.StartIndex, Constants.DisReg.RDis.RegisteredCode.Length).Trim();

            string registeredDate = strTemp.Substring(Constants.DisReg.RDis.RegisteredDate.StartIndex, Constants.DisReg.RDis.RegisteredDate.Length);
            this.RDisCur.RegisteredDate = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            registeredDate = strTemp.Substring(Constants.DisReg.RDis.Validity.StartIndex, Constants.DisReg.RDis.Validity.Length);
            this.RDisCur.Validity= DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the diabetes type from the flag digit and the date from the whole field.
        /// </summary>
        private void GetDb()
        {
            int intFlag = Constants.DisReg.Db.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }

            this.DbCur.IsData = _flag.Substring(intFlag, 1) != "0";

            if (!this.DbCur.IsData || this._diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }

            // Only "1" and "2" choose a type. Any other nonzero character leaves IsData true and
            // gives 없음; for example, "3" gives 없음, which GetFlags then writes back as "1".
            switch(_flag.Substring(intFlag, 1))
            {
                case "0":
                    this.DbCur.Division = 당뇨병등급.없음;
                    break;
                case "1":
                    this.DbCur.Division = 당뇨병등급.제1형;
                    break;
                case "2":
                    this.DbCur.Division = 당뇨병등급.제2형;
                    break;
                default:
                    this.DbCur.Division = 당뇨병등급.없음;
                    break;
            }

            // The whole field, trimmed, is the date and must be exactly eight yyyyMMdd digits. A
            // field of only spaces returns with RegisteredDate unchanged, but Division has already
            // been set above.
            string strTemp = _diseaseList[intFlag].Trim();
            if(strTemp.IsNullOrEmpty())
            {
                return;
            }

            this.DbCur.RegisteredDate = DateTime.ParseExact(strTemp, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a start date and an end date from fixed slots. The field must reach the end of the
        /// EndDate slot even when that slot is blank, or Substring throws.
        /// </summary>
        private void GetChronic()
        {
            int intFlag = Constants.DisReg.Chronic.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }

            this.ChronicCur.IsData = _flag.Substring(intFlag, 1) != "0";
            if (!this.ChronicCur.IsData || _diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }

            string strTemp = _diseaseList[intFlag].Substring(Constants.DisReg.Chronic.StartDate.StartIndex, Constants.DisReg.Chronic.StartDate.Length).Trim();
            // A blank start slot returns before the end slot is read, so both dates keep their
            // earlier values. A blank end slot keeps only the earlier EndDate.
            if(strTemp.IsNullOrEmpty())
            {
                return;
            }
            this.ChronicCur.StartDate = DateTime.ParseExact(strTemp, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            strTemp = _diseaseList[intFlag].Substring(Constants.DisReg.Chronic.EndDate.StartIndex, Constants.DisReg.Chronic.EndDate.Length).Trim();
            if (strTemp.IsNullOrEmpty())
            {
                return;
            }

            this.ChronicCur.EndDate = DateTime.ParseExact(strTemp, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// There is no blank check or trimming here, so both date slots must hold eight yyyyMMdd
        /// digits whenever the field is non-empty.
        /// </summary>
        private void GetPretermChild()
        {
            int intFlag = Constants.DisReg.PretermChild.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }

            this.PretermChildCur.IsData = _flag.Substring(intFlag, 1) != "0";

            if (!this.PretermChildCur.IsData || _diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }

            string strTemp = _diseaseList[intFlag].Substring(Constants.DisReg.PretermChild.RegisteredDate.StartIndex, Constants.DisReg.PretermChild.RegisteredDate.Length);
            this.PretermChildCur.RegisteredDate = DateTime.ParseExact(strTemp, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            strTemp = _diseaseList[intFlag].Substring(Constants.DisReg.PretermChild.EndDate.StartIndex, Constants.DisReg.PretermChild.EndDate.Length);
            this.PretermChildCur.EndDate = DateTime.ParseExact(strTemp, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            // RegisteredCode keeps its padding spaces, matching the padded code that
            // GetPretermChildSet writes.
            this.PretermChildCur.RegisteredCode = _diseaseList[intFlag].Substring(Constants.DisReg.PretermChild.RegisteredCode.StartIndex, Constants.DisReg.PretermChild.RegisteredCode.Length);
        }

        /// <summary>
        /// Reads four codes, four optional dates and three text fields from one fixed-width field.
        /// </summary>
        private void GetDementiaMain()
        {
            int intFlag = Constants.DisReg.DementiaMain.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }

            this.DementiaMainCur.IsData = _flag.Substring(intFlag, 1) != "0";

            if (!this.DementiaMainCur.IsData || this._diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }
            
            string strTemp = _diseaseList[intFlag];
            // Each code is trimmed, so GetDementiaMainSet pads it back to the slot length on
            // output.
            this.DementiaMainCur.SpecificCode = strTemp.Substring(Constants.DisReg.DementiaMain.SpecificCode.StartIndex, Constants.DisReg.DementiaMain.SpecificCode.Length).Trim();
            this.DementiaMainCur.CorporalCode = strTemp.Substring(Constants.DisReg.DementiaMain.CorporalCode.StartIndex, Constants.DisReg.DementiaMain.CorporalCode.Length).Trim();
            this.DementiaMainCur.CorporalSerialNumber = strTemp.Substring(Constants.DisReg.DementiaMain.CorporalSerialNumber.StartIndex, Constants.DisReg.DementiaMain.CorporalSerialNumber.Length).Trim();
            this.DementiaMainCur.RegisteredCode = strTemp.Substring(Constants.DisReg.DementiaMain.RegisteredCode.StartIndex, Constants.DisReg.DementiaMain.RegisteredCode.Length).Trim();

            // Each date is parsed only when its slot is not blank. A blank slot leaves the default
            // DateTime.MinValue, which GetDementiaMainSet then skips.
            string tempDate = strTemp.Substring(Constants.DisReg.DementiaMain.ApprovedDate.StartIndex, Constants.DisReg.DementiaMain.ApprovedDate.Length).Trim();
            if (!tempDate.IsNullOrEmpty())
            {
                this.DementiaMainCur.ApprovedDate = DateTime.ParseExact(tempDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            }

            tempDate = strTemp.Substring(Constants.DisReg.DementiaMain.EndDate.StartIndex, Constants.DisReg.DementiaMain.EndDate.Length).Trim();
            if (!tempDate.IsNullOrEmpty())
            {
                this.DementiaMainCur.EndDate = DateTime.ParseExact(tempDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            }

            tempDate = strTemp.Substring(Constants.DisReg.DementiaMain.YearStartDay.StartIndex, Constants.DisReg.DementiaMain.YearStartDay.Length).Trim();
            if (!tempDate.IsNullOrEmpty())
            {
                this.DementiaMainCur.YearStartDay = DateTime.ParseExact(tempDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            }

            tempDate = strTemp.Substring(Constants.DisReg.DementiaMain.YearEndDay.StartIndex, Constants.DisReg.DementiaMain.YearEndDay.Length).Trim();
            if (!tempDate.IsNullOrEmpty())
            {
                this.DementiaMainCur.YearEndDay = DateTime.ParseExact(tempDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            }

            // The text fields are trimmed, so a blank slot becomes an empty string.
            this.DementiaMainCur.BeforeDays = strTemp.Substring(Constants.DisReg.DementiaMain.BeforeDays.StartIndex, Constants.DisReg.DementiaMain.BeforeDays.Length).Trim();
            this.DementiaMainCur.AfterDays = strTemp.Substring(Constants.DisReg.DementiaMain.AfterDays.StartIndex, Constants.DisReg.DementiaMain.AfterDays.Length).Trim();
            this.DementiaMainCur.ApprovalNum = strTemp.Substring(Constants.DisReg.DementiaMain.ApprovalNum.StartIndex, Constants.DisReg.DementiaMain.ApprovalNum.Length).Trim();
        }

        /// <summary>
        /// Reads the severe-case registration: two codes kept untrimmed and two dates that must be
        /// filled.
        /// </summary>
        private void GetRDisExtreme()
        {
            int intFlag = Constants.DisReg.RDisExtreme.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }

            this.RDisExtremeCur.IsData = _flag.Substring(intFlag, 1) != "0";

            if (!this.RDisExtremeCur.IsData || this._diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }

            string strTemp = _diseaseList[intFlag];
            // The codes keep their padding spaces, unlike GetRDis, and each date slot must hold
            // eight digits or ParseExact throws FormatException.
            this.RDisExtremeCur.SpecificCode = strTemp.Substring(Constants.DisReg.RDisExtreme.SpecificCode.StartIndex, Constants.DisReg.RDisExtreme.SpecificCode.Length);           
            this.RDisExtremeCur.RegisteredCode = strTemp.Substring(Constants.DisReg.RDisExtreme.RegisteredCode.StartIndex, Constants.DisReg.RDisExtreme.RegisteredCode.Length);
            string registeredDate = strTemp.Substring(Constants.DisReg.RDisExtreme.RegisteredDate.StartIndex, Constants.DisReg.RDisExtreme.RegisteredDate.Length);
            this.RDisExtremeCur.RegisteredDate = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            registeredDate = strTemp.Substring(Constants.DisReg.RDisExtreme.Validity.StartIndex, Constants.DisReg.RDisExtreme.Validity.Length);
            this.RDisExtremeCur.Validity = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Same as GetRDisExtreme with the RDisUnspecified slots. The codes stay untrimmed.
        /// </summary>
        private void GetRDisUnspecified()
        {
            int intFlag = Constants.DisReg.RDisUnspecified.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }

            this.RDisUnsecifiedCur.IsData = _flag.Substring(intFlag, 1) != "0";

            if (!this.RDisUnsecifiedCur.IsData || this._diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }

            string strTemp = _diseaseList[intFlag];
            this.RDisUnsecifiedCur.SpecificCode = strTemp.Substring(Constants.DisReg.RDisUnspecified.SpecificCode.StartIndex, Constants.DisReg.RDisUnspecified.SpecificCode.Length);
            this.RDisUnsecifiedCur.RegisteredCode = strTemp.Substring(Constants.DisReg.RDisUnspecified.RegisteredCode.StartIndex, Constants.DisReg.RDisUnspecified.RegisteredCode.Length);
            string registeredDate = strTemp.Substring(Constants.DisReg.RDisUnspecified.RegisteredDate.StartIndex, Constants.DisReg.RDisUnspecified.RegisteredDate.Length);
            this.RDisUnsecifiedCur.RegisteredDate = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            registeredDate = strTemp.Substring(Constants.DisReg.RDisUnspecified.Validity.StartIndex, Constants.DisReg.RDisUnspecified.Validity.Length);
            this.RDisUnsecifiedCur.Validity = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The field is indexed only when the digit marks data, and the whole field, trimmed,
        /// becomes HospitalCode. An empty field gives an empty code. When the digit is "0", the
        /// earlier code is kept.
        /// </summary>
        private void GetConvalescentHosAdmStatus()
        {
            int intFlag = Constants.DisReg.ConvalescentHosAdmStatus.Flag;
            if(_flag.Length <= intFlag)
            {
                return;
            }
            this.ConvalescentHosAdmStatusCur.IsData = _flag.Substring(intFlag, 1) != "0";
            if (this.ConvalescentHosAdmStatusCur.IsData)
            {
                this.ConvalescentHosAdmStatusCur.HospitalCode = this._diseaseList[intFlag].Trim();
            }
        }

        /// <summary>
        /// The field is stored as it is, without trimming. When the digit is "0", the earlier
        /// Division is kept.
        /// </summary>
        private void GetQualRestrict()
        {
            int intFlag = Constants.DisReg.QualReStrict.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }
            this.QualRestrictCur.IsData = _flag.Substring(intFlag, 1) != "0";
            if (this.QualRestrictCur.IsData)
            {
                this.QualRestrictCur.Division = this._diseaseList[intFlag];
            }
        }

        /// <summary>
        /// Only the HardPregnant position is checked for length, and the other three are read
        /// without their own check, so they must sit at lower positions, as in GetFlags, where
        /// HardPregnant comes last of the four. No data field is read for these.
        /// </summary>
        private void GetEtc()
        {
            if (_flag.Length <= Constants.DisReg.Etc.Flag.HardPregnant)
            {
                return;
            }
            this.Etc.IsPregnant = _flag.Substring(Constants.DisReg.Etc.Flag.Pregnant, 1) != "0";
            this.Etc.IsHardPregnant = _flag.Substring(Constants.DisReg.Etc.Flag.HardPregnant, 1) != "0";
            this.Etc.IsLatentTuber = _flag.Substring(Constants.DisReg.Etc.Flag.LatentTuber, 1) != "0";
            this.Etc.IsOstomy = _flag.Substring(Constants.DisReg.Etc.Flag.Ostomy, 1) != "0";            
            // Etc.IsData is derived: it is true when any one of the four flags is set.
            this.Etc.IsData = this.Etc.IsPregnant || this.Etc.IsHardPregnant || this.Etc.IsLatentTuber || this.Etc.IsOstomy;
        }

        /// <summary>
        /// Reads the grade from the flag digit and a code and two dates from the field.
        /// </summary>
        private void GetSecondGrade()
        {
            int intFlag = Constants.DisReg.SecondGrade.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }
            this.SecondGrade.IsData = _flag.Substring(intFlag, 1) != "0";
            if (!this.SecondGrade.IsData || _diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }
            // The grade is the flag digit itself: "3" gives 3 and "1" gives 1, while a non-digit
            // such as "A" makes Convert.ToInt32 throw FormatException. The grade is set only when
            // the data field is non-empty, so an empty field keeps an earlier grade.
            this.SecondGrade.Division = Convert.ToInt32(_flag.Substring(Constants.DisReg.SecondGrade.Flag, 1));

            // Only trailing spaces are trimmed, so a field of spaces is skipped and the slot
            // offsets still count from the field's first character, blank code slot included.
            string strTemp = _diseaseList[intFlag].TrimEnd();
            if (strTemp.IsNullOrEmpty())
            {
                return;
            }

            // The code keeps its padding spaces, and both date slots must hold eight digits. After
            // TrimEnd, the field must still reach the end of the EndDate slot, or Substring
            // throws.
            this.SecondGrade.SpecificCode = strTemp.Substring(Constants.DisReg.SecondGrade.SpecificCode.StartIndex, Constants.DisReg.SecondGrade.SpecificCode.Length);
            string registeredDate = strTemp.Substring(Constants.DisReg.SecondGrade.ApprovedDate.StartIndex, Constants.DisReg.SecondGrade.ApprovedDate.Length);
            this.SecondGrade.ApprovedDate = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            registeredDate = strTemp.Substring(Constants.DisReg.SecondGrade.EndDate.StartIndex, Constants.DisReg.SecondGrade.EndDate.Length);
            this.SecondGrade.EndDate = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a code, two dates and five disease codes from one fixed-width field.
        /// </summary>
        private void GetIncureSick()
        {
            int intFlag = Constants.DisReg.IncureSick.Flag;
            if (_flag.Length <= intFlag)
            {
                return;
            }

            this.IncureSick.IsData = _flag.Substring(intFlag, 1) != "0";
            if (!this.IncureSick.IsData || _diseaseList[intFlag].IsNullOrEmpty())
            {
                return;
            }

            string strTemp = _diseaseList[intFlag];
            // The code keeps its padding spaces, and each date slot must hold eight yyyyMMdd
            // digits or ParseExact throws FormatException.
            this.IncureSick.SpecificCode = strTemp.Substring(Constants.DisReg.IncureSick.SpecificCode.StartIndex, Constants.DisReg.IncureSick.SpecificCode.Length);

            string registeredDate = strTemp.Substring(Constants.DisReg.IncureSick.ApprovedDate.StartIndex, Constants.DisReg.IncureSick.ApprovedDate.Length);
            this.IncureSick.ApprovedDate = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            registeredDate = strTemp.Substring(Constants.DisReg.IncureSick.EndDate.StartIndex, Constants.DisReg.IncureSick.EndDate.Length);
            this.IncureSick.EndDate = DateTime.ParseExact(registeredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            // Always five entries, blank ones included, so GetIncureSickSet can index Disease[0]
            // through Disease[4]. They replace whatever the list held before.
            var diseases = new List<string>();
            diseases.Add(strTemp.Substring(Constants.DisReg.IncureSick.Disease1.StartIndex, Constants.DisReg.IncureSick.Disease1.Length).Trim());
            diseases.Add(strTemp.Substring(Constants.DisReg.IncureSick.Disease2.StartIndex, Constants.DisReg.IncureSick.Disease2.Length).Trim());
            diseases.Add(strTemp.Substring(Constants.DisReg.IncureSick.Disease3.StartIndex, Constants.DisReg.IncureSick.Disease3.Length).Trim());
            diseases.Add(strTemp.Substring(Constants.DisReg.IncureSick.Disease4.StartIndex, Constants.DisReg.IncureSick.Disease4.Length).Trim());
            diseases.Add(strTemp.Substring(Constants.DisReg.IncureSick.Disease5.StartIndex, Constants.DisReg.IncureSick.Disease5.Length).Trim());
            this.IncureSick.Disease = diseases;
        }
        #endregion
    }
}

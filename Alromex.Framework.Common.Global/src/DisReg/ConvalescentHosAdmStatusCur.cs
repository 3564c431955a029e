/*
 * Holds a display flag and a hospital code. The constructor sets the flag to false and the code to
 * an empty string, so HospitalCode is never null on a new instance.
 */
namespace Alromex.Framework.Common.Global.DisReg
{
    public class ConvalescentHosAdmStatusCur
    {
        public ConvalescentHosAdmStatusCur()
        {
            IsData = false;                                      //표시여부
            HospitalCode = string.Empty;                         //요양기관기호
        }
                
        public bool IsData { get; set; }                        //표시여부
        public string HospitalCode { get; set; }                //요양기관기호
    }
}

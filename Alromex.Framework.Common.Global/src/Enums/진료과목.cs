/*
 * Medical departments; each Description starts with a two-digit code and a colon before the
 * department name.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// There is no member for 0, so a default field of this type holds a value with no name and no
    /// Description.
    /// </summary>
    public enum 진료과목
    {
        [Description("01:내과")]
        내과 = 1,
        [Description("02:신경과")]
        신경과 = 2,
        [Description("03:정신건강의학과")]
        정신건강의학과 = 3,
        [Description("04:외과")]
        외과 = 4,
        [Description("05:정형외과")]
        정형외과 = 5,
        [Description("06:신경외과")]
        신경외과 = 6,
        [Description("07:흉부외과")]
        흉부외과 = 7,
        [Description("08:성형외과")]
        성형외과 = 8,
        [Description("09:마취통증의학과")]
        마취통증의학과 = 9,
        [Description("10:산부인과")]
        산부인과 = 10,
        [Description("11:소아청소년과")]
        소아청소년과 = 11,
        [Description("12:안과")]
        안과 = 12,
        [Description("13:이비인후과")]
        이비인후과 = 13,
        [Description("14:피부과")]
        피부과 = 14,
        [Description("15:비뇨기과")]
        비뇨기과 = 15,
        [Description("16:영상의학과")]
        영상의학과 = 16,
        [Description("17:방사선종양학과")]
        방사선종양학과 = 17,
        [Description("18:병리과")]
        병리과 = 18,
        [Description("19:진단검사의학과")]
        진단검사의학과 = 19,
        [Description("20:결핵과")]
        결핵과 = 20,
        [Description("21:재활의학과")]
        재활의학과 = 21,
        [Description("22:핵의학과")]
        핵의학과 = 22,
        [Description("23:가정의학과")]
        가정의학과 = 23,
        [Description("24:응급의학과")]
        응급의학과 = 24,
        [Description("25:산업및일반의과")]
        산업및일반의과 = 25,
        /// <summary>
        /// Here the Description prefix (28) and the value (26) differ; every other member's prefix
        /// equals its value.
        /// </summary>
        [Description("28:응급실")]
        응급실 = 26,
        /// <summary>
        /// After 26 the values jump to 55, 80 and 99, so casting any number between them gives an
        /// unnamed value.
        /// </summary>
        [Description("55:치과")]
        치과 = 55,
        [Description("80:한방")]
        한방 = 80,
        [Description("99:기타")]
        기타 = 99,        
    }
}

/*
 * Veterans' grades, 0 to 7, each with a Description display text.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{    
    public enum 보훈등급
    {
        /// <summary>
        /// The zero member is named 보훈없음 rather than 없음, while its Description text is 없음.
        /// </summary>
        [Description("없음")]
        보훈없음 = 0,
        [Description("국가유공자")]
        국가유공자 = 1,
        [Description("고엽제등급환자")]
        고엽제등급환자 = 2,
        [Description("고엽제등외환자")]
        고엽제등외환자 = 3,
        [Description("경상이자")]
        경상이자 = 4,
        [Description("상이등급7급")]
        상이등급7급 = 5
        , [Description("보훈 60%감면")]
        보훈60퍼센트감면 = 6
        , [Description("보훈 90%감면")]
        보훈90퍼센트감면 = 7
    }
}

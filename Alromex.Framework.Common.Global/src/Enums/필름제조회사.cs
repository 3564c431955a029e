/*
 * Film supplier choices 0 to 8, each with a display label.
 */
using System.ComponentModel;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Unlike most enums here, 없음 is the last value, 8, not 0, so a default field of this type
    /// holds the first supplier rather than none.
    /// </summary>
    public enum 필름제조회사
    {
        [Description("대화기기 [KODAK]")]
        대화기기 = 0,
        [Description("아그파코리아")]
        아그파코리아 = 1,
        [Description("신기사 [FUJI]")]
        신기사 = 2,
        [Description("한영무역 [KONICA]")]
        한영무역 = 3,
        [Description("가교영상 [CEA]")]
        가교영상 = 4,
        [Description("페라니아")]
        페라니아 = 5,
        [Description("한국코닥 [KODAK INDUSTRIE]")]
        한국코닥 = 6,
        [Description("선경필름 [CHINA LUCKY FILM]")]
        선경필름 = 7,
        [Description("없음")]
        없음 = 8
    }
}

/*
 * Codes where 없음 is zero; 기타 is 1 and 의사랑 is 2.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 검진구분
    {
        없음 = 0,
        기타 = 1,
        의사랑 = 2
    }
}

/*
 * Special code kinds 0 to 14, 일반 at 0; the two burn surface-area members, 10 and 11, are separate
 * from the plain 화상 at 7.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 특정기호구분
    {
        일반 = 0,
        희귀난치 = 1,
        치매 = 2,
        중증난치 = 3,
        신장투석 = 4,
        결핵 = 5,
        암 = 6,
        화상 = 7,
        특정내역입력병명 = 8,
        동일상병특정기호분리 = 9,
        화상체표면적10 = 10,
        화상체표면적20 = 11,
        극희귀 = 12,
        상세불명희귀 = 13,
        가정간호 = 14
    }
}

/*
 * 없음 is zero, 동의 and 거부 are 1 and 2, and paired 동의/거부 message codes run from 3 to 8.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 개인정보제공동의여부
    {
        없음 = 0,
        동의 = 1,
        거부 = 2,
        동의메시지 = 3,
        거부메시지 = 4,
        동의다음백신메시지 = 5,
        거부다음백신메시지 = 6,
        동의알레르기메시지 = 7,
        거부알레르기메시지 = 8,
    }
}

/*
 * Lists how a visit is made, numbered 0 to 3, with 0 meaning none.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 똑닥방문방법
    {
        없음 = 0,
        방문 = 1,
        전화 = 2,
        화상 = 3
    }
}

/*
 * Co-payment calculation kinds, 0 to 4, with 0 meaning none.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 정률정액구분
    {
        없음 = 0,
        산정특례 = 1,
        정률 = 2,
        정액 = 3,
        정액나이기준 = 4
    }
}

/*
 * Hospital location with implicit values: 시내 is 0 and 시외 is 1.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 병원위치
    {
        시내,
        시외
    }
}

/*
 * Birth and newborn categories 0 to 7; 제왕절개분만 takes the last value, 7.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 출산구분
    {
        없음 = 0,
        자연분만 = 1,
        조산아또는저체중아 = 2,
        신생아 = 3,
        신생아집중치료실 = 4,
        육세미만소아입원 = 5,
        고위험임신부 = 6,
        제왕절개분만 = 7
    }
}

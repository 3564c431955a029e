/*
 * Treatment categories 0 to 10; 장애2차 is 6 and 장애1차 is 7, in that order.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 진료구분
    {
        일반 = 0,
        신장투석 = 1,
        공상 = 2,
        불임 = 3,
        행려 = 4,
        성병 = 5,
        장애2차 = 6,
        장애1차 = 7,
        긴급복지의료지원 = 8,
        노숙인 = 9,
        산재후유장애 = 10,
    }
}

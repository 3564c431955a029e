/*
 * Program kinds 0 to 11; the first eight have Korean names and the last four English ones.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum 프로그램구분
    {
        접수실 = 0,
        수납실 = 1,
        진료실 = 2,
        약제실 = 3,
        임상병리 = 4,
        방사선촬영 = 5,
        물리치료 = 6,
        메리디안검사실 = 7,
        Ekg = 8,
        SendServer = 9,
        BloodExamDeviceManager = 10,
        Oriental = 11
    }
}

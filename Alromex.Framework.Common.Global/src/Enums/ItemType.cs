/*
 * Item kinds are numbered 0 to 2, with MPenChart as the default value.
 */
namespace Alromex.Framework.Common.Global.Enums
{
    public enum ItemType
    {
        MPenChart = 0,
        Checkup = 1,
        Consent = 2
    }
}

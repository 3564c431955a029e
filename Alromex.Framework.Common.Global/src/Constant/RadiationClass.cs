/*
 * Holds Head, KName and EName strings; the constructor sets all three together, but each property
 * stays publicly settable afterwards.
 */
namespace Alromex.Framework.Common.Global.Constant
{
    public class RadiationClass
    {
        public RadiationClass(string head, string kName, string eName)
        {
            Head = head;
            KName = kName;
            EName = eName;
        }

        public string Head { get; set; }
        public string KName { get; set; }
        public string EName { get; set; }
    }
}

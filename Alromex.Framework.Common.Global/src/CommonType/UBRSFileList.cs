/*
 * Despite its name, holds a single service code and UBRS path pair, not a collection.
 */
namespace Alromex.Framework.Common.Global.CommonType
{
    public class UBRSFileList
    {
        public string ServiceCode { get; set; }
        public string UBRSPath { get; set; }
    }
}

using System.Linq;
using Alromex.Framework.Business.Common.DI;
using Alromex.Framework.Dao.Repository;

namespace Alromex.Framework.Business.Common.Configuration
{
    /// <summary>
    /// The clinic's metadata, read from the database on first use.
    /// </summary>
    public static class Meta
    {
        private static HospitalInfo hospital;

        public static HospitalInfo Hospital => hospital ??= LoadHospital();

        /// <summary>
        /// Reads the metadata again, so a change in the database shows from the next request on.
        /// </summary>
        public static void ReloadOptions()
        {
            hospital = LoadHospital();
        }

        private static HospitalInfo LoadHospital()
        {
            var hosInfo = DependencyResolver.Get<IHosInfoDao>().GetAll().FirstOrDefault();
            return new HospitalInfo { Id = hosInfo?.YoyangNum ?? string.Empty, Name = hosInfo?.HName ?? string.Empty };
        }
    }

    public class HospitalInfo
    {
        /// <summary>
        /// The clinic's care-institution number (YoyangNum).
        /// </summary>
        public string Id { get; set; }

        public string Name { get; set; }
    }
}

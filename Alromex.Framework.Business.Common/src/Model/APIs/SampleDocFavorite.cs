using System.Collections.Generic;

namespace Alromex.Framework.Business.Common.Model.APIs
{
    /// <summary>
    /// The answer to a favorite toggle: whether the sample document is now a favorite, and the
    /// user's favorite ids.
    /// </summary>
    public class SampleDocFavorite
    {
        public string id { get; set; }
        public bool favorite { get; set; }
        public List<string> favorites { get; set; }
    }
}

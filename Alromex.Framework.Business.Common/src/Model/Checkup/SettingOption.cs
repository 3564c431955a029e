using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Alromex.Framework.Business.Common.Model.Checkup
{
    /// <summary>
    /// A user's checkup app options, kept as given: every member of the body is kept and answered
    /// back as it came.
    /// </summary>
    public class SettingOption
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Options { get; set; } = new Dictionary<string, JToken>();
    }
}

using System;

namespace Alromex.Framework.Dao.Model
{
    /// <summary>
    /// A setting a user keeps per module under a key.
    /// </summary>
    public class UserSetting
    {
        public int ID { get; set; }
        public string UserID { get; set; }
        public string Module { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public int Type { get; set; }
        public DateTime? ModifiedDateTime { get; set; }
    }
}

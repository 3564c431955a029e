namespace Alromex.Framework.Dao.Model
{
    /// <summary>
    /// A group of vital values; GNo is the key.
    /// </summary>
    public class VtGroup
    {
        public int GNo { get; set; }
        public string Name { get; set; }
    }
}

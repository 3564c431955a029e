namespace Alromex.Framework.Common.Global.CommonType
{
    /// <summary>
    /// No defaults are set: ScreenName is null and every number is 0 until filled in, so a division
    /// by FactorWidth or FactorHeight before it is set divides by zero.
    /// </summary>
    public class ScreenResolution
    {
        /// <summary>
        /// Screen Name
        /// </summary>
        public string ScreenName { get; set; }

        /// <summary>
        /// Screen Desktop Width.
        /// </summary>
        public int DeskTopWidth { get; set; }

        /// <summary>
        /// Screen Desktop Height
        /// </summary>
        public int DeskTopHeight { get; set; }

        /// <summary>
        /// Screen Resolution Factor Width.
        /// </summary>
        public int FactorWidth { get; set; }

        /// <summary>
        /// ScreenResolution 배율 계산을 위한 Height 값
        /// </summary>
        public int FactorHeight { get; set; }

        /// <summary>
        /// ScreenResolution 배율.
        /// </summary>
        public float ScreenScalingFactor { get; set; }
    }
}

using System;

namespace Alromex.Framework.Common.Global.Enums
{
    /// <summary>
    /// Enum of annotation type
    /// </summary>
    public enum AnnotationType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Label
        /// </summary>
        Label = 1,

        /// <summary>
        /// Only necessary annotation
        /// </summary>
        Necessary = 2    
    }
}

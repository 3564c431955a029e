/*
 * Pairs an annotation's type and category enums with a numeric PrintType and a free-form Style
 * string, with no logic of its own.
 */
using Alromex.Framework.Common.Global.Enums;

namespace Alromex.Framework.Common.Global.CommonType
{
    public class Annotation
    {
        public AnnotationType AnnotationType { get; set; }
        public AnnotationCategory AnnotationCategory { get; set; }
        public int PrintType { get; set; }
        public string Style { get; set; }
    }
}

// Stand-in for Mapster's AdaptMemberAttribute (Mapster serves nothing for net48): it names the member
// of the other type that a property maps to. Only the attribute is used by the project.
using System;

namespace Mapster
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public sealed class AdaptMemberAttribute : Attribute
    {
        public AdaptMemberAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

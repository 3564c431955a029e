// Stand-in for the EmbedIO web server library (not served for net48): [QueryField] on a handler parameter binds it
// to the query-string field of the same name (or the given name), case-insensitively; a missing field gives the
// parameter's default value.
using System;

namespace EmbedIO.WebApi
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class QueryFieldAttribute : Attribute
    {
        public QueryFieldAttribute()
        {
        }

        public QueryFieldAttribute(string fieldName)
        {
            FieldName = fieldName;
        }

        /// <summary>The query field's name; null means the parameter's name.</summary>
        public string FieldName { get; }
    }
}

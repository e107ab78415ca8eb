/*
 * Tags a property with a path string, fixed once by the constructor because the setter is private.
 */
namespace LANBERO.Domain.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class QueryFilterAttribute : Attribute
    {
        public QueryFilterAttribute(string path) => Path = path;

        public string Path { get; private set; }
    }
}

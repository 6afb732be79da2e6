/*
 * Copies each public property value from source onto the same-named property of target by
 * reflection; a name missing on target makes it throw.
 */
namespace Telneria.Link.SDK.Utilities
{
    public static class ApiModelHelper
    {
        public static void copySchemaProperties<T>(object source, ref T target)
        {
            foreach (var sourceProperty in source.GetType().GetProperties())
            {
                target.GetType().GetProperty(sourceProperty.Name).SetValue(target, sourceProperty.GetValue(source));
            }
        }
    }
}

/*
 * Generic wrapper giving named-property access to an input object, with copy, removal, and an
 * optional unit of measure when setting.
 */
namespace Telneria.Link.SDK.Services
{
    public interface Transformable<T>
    {
        object GetProperty(string propertyName);
        void SetProperty(string propertyName, object propertyValue, string unitOfMeasure = null);
        Transformable<T> Copy();
        T GetInputObject();
        void RemoveProperty(string propertyName);
    }
}

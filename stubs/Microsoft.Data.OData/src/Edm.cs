// Stands in for Microsoft.Data.Edm (ODataLib 5.x): the model a metadata document is read into, with the members
// 002 calls (EntityContainers(), Namespace, FindEntitySet(), ElementType); each wraps the Microsoft.OData.Edm model.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Data.Edm
{
    /// <summary>
    /// Declares no members, unlike the library's IEdmModel, which exposes schema elements and
    /// lookups.
    /// </summary>
    public interface IEdmModel
    {
    }

    public interface IEdmEntityType
    {
        string Name { get; }
    }

    public interface IEdmEntitySet
    {
        string Name { get; }
        IEdmEntityType ElementType { get; }
    }

    public interface IEdmEntityContainer
    {
        string Name { get; }
        string Namespace { get; }
        IEdmEntitySet FindEntitySet(string setName);
    }

    public static class ExtensionMethods
    {
        public static IEnumerable<IEdmEntityContainer> EntityContainers(this IEdmModel model)
        {
            // Throws InvalidCastException for any model this stub's reader did not make, unlike
            // the library, which accepts any IEdmModel.
            var inner = ((EdmModelWrapper)model).Inner;
            return inner.EntityContainer == null
                ? Enumerable.Empty<IEdmEntityContainer>()
                : new IEdmEntityContainer[] { new EdmEntityContainerWrapper(inner.EntityContainer) };
        }
    }

    internal class EdmModelWrapper : IEdmModel
    {
        internal EdmModelWrapper(Microsoft.OData.Edm.IEdmModel inner)
        {
            Inner = inner;
        }

        internal Microsoft.OData.Edm.IEdmModel Inner { get; }
    }

    internal class EdmEntityTypeWrapper : IEdmEntityType
    {
        internal EdmEntityTypeWrapper(Microsoft.OData.Edm.IEdmEntityType inner)
        {
            Inner = inner;
        }

        internal Microsoft.OData.Edm.IEdmEntityType Inner { get; }
        public string Name => Inner.Name;
    }

    internal class EdmEntitySetWrapper : IEdmEntitySet
    {
        internal EdmEntitySetWrapper(Microsoft.OData.Edm.IEdmEntitySet inner)
        {
            Inner = inner;
        }

        internal Microsoft.OData.Edm.IEdmEntitySet Inner { get; }
        public string Name => Inner.Name;
        public IEdmEntityType ElementType => new EdmEntityTypeWrapper(Microsoft.OData.Edm.ExtensionMethods.EntityType(Inner));
    }

    internal class EdmEntityContainerWrapper : IEdmEntityContainer
    {
        private readonly Microsoft.OData.Edm.IEdmEntityContainer inner;

        internal EdmEntityContainerWrapper(Microsoft.OData.Edm.IEdmEntityContainer inner)
        {
            this.inner = inner;
        }

        public string Name => inner.Name;
        public string Namespace => inner.Namespace;

        public IEdmEntitySet FindEntitySet(string setName)
        {
            var set = inner.FindEntitySet(setName);
            return set == null ? null : new EdmEntitySetWrapper(set);
        }
    }
}

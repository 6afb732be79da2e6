/*
 * Chooses between real and mock implementations of the connector interfaces, using a flag fixed
 * when the one shared instance is created. CreateInstance must run before Instance is read, and it
 * can only run again after DestroyInstance has cleared it. In real mode, OSIsoft objects are
 * turned into wrappers through GetOrWrap, which builds its type table on first use and caches one
 * wrapper per underlying object. In mock mode, one PIServers mock is kept for the factory's
 * lifetime, and attribute lists are Moq mocks built from the supplied attributes.
 */
using System;
using System.Collections;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Wrapper.Mock;
using System.Collections.Generic;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Moq;

// this class manages the mock/not-mock choices for the Connector.

namespace Telneria.Link.Connector.PI.Common.Wrapper
{
    public class ClassFactory
    {
        #region Singleton

        /// <summary>
        /// Null until CreateInstance runs and again after DestroyInstance, so Instance returns null
        /// in those windows.
        /// </summary>
        private static ClassFactory singleton;
        readonly bool mock;

        /// <summary>
        /// Throws if an instance already exists, so a second setup, for example between tests, must
        /// call DestroyInstance first.
        /// </summary>
        public static void CreateInstance(bool _mock = false)
        {
            if (ClassFactory.singleton != null)
                throw new Exception("Singleton for ClassFactory already instantiated.");
            ClassFactory.singleton = new ClassFactory(_mock);
        } // method CreateInstance

        public static void DestroyInstance()
        {
            ClassFactory.singleton = null;
        } // method DestroyInstance

        /// <summary>
        /// The singleton instance of this class.
        /// </summary>
        public static ClassFactory Instance => ClassFactory.singleton;

        #endregion

        private ClassFactory()
        {
            this.mock = false;

        } // constructor


        private ClassFactory(bool _mock)
        {
            this.mock = _mock;

        } // constructor


        /// <summary>
        /// In mock mode CreatePIServers returns this same object on every call, so callers can
        /// prepare it through MockPIServers beforehand.
        /// </summary>
        readonly PIServers mockPIServers = new PIServers();
        Dictionary<System.Type, System.Type> typeMap;


        public PIServers MockPIServers => this.mockPIServers;


        public IPIServers CreatePIServers()
        {
            // A real PIServers goes through GetOrWrap, which maps it to Real.PIServers through the
            // type table.
            return this.mock== false ? (IPIServers)GetOrWrap(new OSIsoft.AF.PI.PIServers()) : this.mockPIServers;

        } // method CreatePIServers


        public IPIPointList CreatePIPointList()
        {
            return this.mock == false ? (IPIPointList)new Real.PIPointList() : new Mock.PIPointList();

        } // method CreatePIPointList

        /// <summary>
        /// Lazily unwraps each interface attribute to the OSIsoft attribute exposed by its Real
        /// property.
        /// </summary>
        private static IEnumerable<OSIsoft.AF.Asset.AFAttribute> afAttributeListEnumerable(IEnumerable<IAFAttribute> attributeList)
        {
            foreach (IAFAttribute attribute in attributeList)
                yield return attribute.Real;
        } // method afAttributeListEnumerable

        public IAFAttributeList CreateAFAttributeList(IEnumerable<IAFAttribute> attributeList)
        {
            if (!this.mock)
                return new Real.AFAttributeList(new OSIsoft.AF.Asset.AFAttributeList(afAttributeListEnumerable(attributeList)));

            // The PIPoint list is built with ToList while Returns is set up. Later changes to an
            // attribute's PIPoint do not show up in GetPIPointValues.
            var result = new Moq.Mock<IAFAttributeList>();

            result.Setup(al => al.GetPIPointValues())
                .Returns(attributeList.Select(x => x.PIPoint).ToList());

            return result.Object;

        } // method CreateAFAttributeList


        /// <summary>
        /// Returns null for null. Otherwise it returns the cached wrapper for that object, or
        /// builds one with the registered wrapper type's constructor that takes the real object.
        /// </summary>
        internal object GetOrWrap(object realObject)
        {
            if (realObject == null)
                return null;

            if (this.typeMap == null)
            {
                this.typeMap = new Dictionary<Type, Type>();
                this.typeMap.Add( typeof( OSIsoft.AF.PI.PIServer ), typeof( Real.PIServer ) );
                this.typeMap.Add( typeof( OSIsoft.AF.PI.PIServers ), typeof( Real.PIServers ) );
                this.typeMap.Add( typeof( OSIsoft.AF.PI.PIConnectionInfo ), typeof( Real.PIConnectionInfo ) );
                this.typeMap.Add( typeof( OSIsoft.AF.PI.PICollective ), typeof( Real.PICollective ) );
            } // if

            object result;
            if (this.wrapperMap.TryGetValue(realObject, out result))
                return result;

            // The lookup uses the exact runtime type, so a subclass of a registered type is not
            // found and throws.
            if (!this.typeMap.TryGetValue(realObject.GetType(), out Type classToCreate))
                throw new Exception("Type '" + realObject.GetType().Name + "' wrapper not registered.");

            result = Activator.CreateInstance(classToCreate, realObject);
            // The cache keeps strong references, so every wrapped object and its wrapper live as
            // long as this factory.
            this.wrapperMap.Add( realObject, result );
            return result;

        } // method GetOrWrap

        /// <summary>
        /// Keyed by the underlying OSIsoft object, using the default equality comparer for object.
        /// </summary>
        readonly Dictionary<object, object> wrapperMap = new Dictionary<object, object>();

    } // class ClassFactory
} // connector wrapper namespace

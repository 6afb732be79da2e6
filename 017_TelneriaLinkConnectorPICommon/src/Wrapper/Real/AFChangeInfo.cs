/*
 * A value type that wraps one AF change record. FindObject resolves the changed item in a given PI
 * system and returns the matching wrapper for its runtime type.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using System;
using System.Runtime.InteropServices;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    public struct AFChangeInfo : IAFChangeInfo
    {
        OSIsoft.AF.AFChangeInfo real;


        /// <summary>
        /// As a struct, this wrapper is copied on assignment. A default instance holds no
        /// underlying record.
        /// </summary>
        public AFChangeInfo(OSIsoft.AF.AFChangeInfo _real)
        {
            this.real = _real;

        } // constructor

        public OSIsoft.AF.AFChangeInfo Real => this.real;
        public Guid ID => this.real.ID;
        public OSIsoft.AF.AFIdentity Identity => this.real.Identity;

        /// <summary>
        /// Looks up the object using only system.Real. Elements, attributes and element templates
        /// are wrapped. Any other type throws NotImplementedException, and a null result fails on
        /// GetType with a NullReferenceException.
        /// </summary>
        public IAFObject FindObject(IPISystem system, bool autoLoad)
        {
            OSIsoft.AF.AFObject result = this.real.FindObject(system.Real);

            if (result is OSIsoft.AF.Asset.AFElement)
                return PIUtilities.GetAFElement((OSIsoft.AF.Asset.AFElement)result);

            if (result is OSIsoft.AF.Asset.AFAttribute)
                return AFAttribute.wrap((OSIsoft.AF.Asset.AFAttribute)result);

            if (result is OSIsoft.AF.Asset.AFElementTemplate)
                return AFElementTemplate.wrap((OSIsoft.AF.Asset.AFElementTemplate)result);

            throw new NotImplementedException(string.Format("Did not recognize AFObject type: {0}", result.GetType()));
        } // method FindObject

    } // class AFChangeInfo
} // wrapper namespace

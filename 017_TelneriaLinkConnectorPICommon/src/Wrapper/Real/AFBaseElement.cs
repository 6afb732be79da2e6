/*
 * Wraps an OSIsoft base element and exposes only its ID. The static wrap turns null into null,
 * while the public constructor accepts any value.
 */
using System;
using Telneria.Link.Connector.PI.Common.Interfaces;
using OSIsoft.AF.Asset;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    class AFBaseElement : IAFBaseElement
    {
        readonly OSIsoft.AF.Asset.AFBaseElement real;

        public static AFBaseElement wrap(OSIsoft.AF.Asset.AFBaseElement _real)
        {
            return _real == null
                ? null
                : new AFBaseElement(_real);
        } // static wrap


        public AFBaseElement(OSIsoft.AF.Asset.AFBaseElement _real)
        {
            this.real = _real;

        } // constructor

        public Guid ID => this.real.ID;
    } // class AFBaseElement
} // wrapper namespace

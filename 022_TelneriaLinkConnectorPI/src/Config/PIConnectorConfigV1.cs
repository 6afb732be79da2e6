/*
 * Holds the first settings layout, with PI server entries kept in its own Servers list.
 */
using System;
using System.Collections.Generic;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;

namespace Telneria.Link.Connector.PI.Config
{
    public class PIConnectorConfigV1 : ConfigObject
    {
        public List<PIServerConfigV1> Servers { get; set; }
        public string ApplicationIdentity { get; set; }

        public PIConnectorConfigV1()
        {
            // Starting empty lets callers loop over Servers without a null check.
            Servers = new List<PIServerConfigV1>();
        }
    }
}

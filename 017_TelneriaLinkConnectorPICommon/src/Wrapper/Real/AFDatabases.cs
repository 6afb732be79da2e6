/*
 * Wraps an OSIsoft database collection by converting the default database and every database into
 * wrappers once, when constructed, through PIUtilities.GetAFDatabase. DefaultDatabase and
 * ElementAt then read that snapshot, while Count reads the live underlying collection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;

namespace Telneria.Link.Connector.PI.Common.Wrapper.Real
{
    class AFDatabases : IAFDatabases
    {
        readonly OSIsoft.AF.AFDatabases real;
        readonly IList<IAFDatabase> databases;
        readonly IAFDatabase defaultDatabase;

        public AFDatabases(OSIsoft.AF.AFDatabases _real)
        {
            this.real = _real;
            this.defaultDatabase = PIUtilities.GetAFDatabase(this.real.DefaultDatabase);
            this.databases = new List<IAFDatabase>();
            // Each database is wrapped at construction, so a database added later is not reachable
            // through ElementAt.
            for (int i = 0; i < this.real.Count; i++)
                this.databases.Add(PIUtilities.GetAFDatabase(this.real.ElementAt(i)));
        }

        public IAFDatabase DefaultDatabase => this.defaultDatabase;
        /// <summary>
        /// Indexes the snapshot list, so an index outside the captured range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public IAFDatabase ElementAt(int i) => this.databases[i];
        public int Count => this.real.Count;
    } // class AFDatabases
} // wrapper namespace

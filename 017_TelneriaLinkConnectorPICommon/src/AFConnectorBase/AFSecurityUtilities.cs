/*
 * Converts an AF object's security into Telneria's permission format on an asset input. The raw AF
 * security string is copied unchanged. A second string is built from the entries that allow
 * access, with AF rights mapped onto four read/write flags and the AF "World" identity optionally
 * renamed.
 */
using OSIsoft.AF;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.Connector.PI.Common.AFConnectorBase
{
    public class AFSecurityUtilities
    {
        public static void SetAssetSecurityAttributes(PutAssetInputV1 assetInput, IAFSecurity afSecurity, string afWorldMapping)
        {
            assetInput.SourceSecurityString = afSecurity.GetSecurityString();
            assetInput.SecurityString = buildSecurityStringFromAFSecurity(afSecurity, afWorldMapping);
        }

        private static string buildSecurityStringFromAFSecurity(IAFSecurity afSecurity, string afWorldMapping)
        {
            var permissions = new List<TelneriaPermission>();
            foreach (var securityEntry in afSecurity.GetSecurityEntries())
            {
                var entryName = securityEntry.Identity.Name;
                // Deny entries are skipped entirely rather than subtracted, so a denied right on
                // one identity does not change what other entries grant.
                if (securityEntry.AllowAccess)
                {
                    var permission = new TelneriaPermission();

                    // The match is case-insensitive, so "World" or "WORLD" is replaced by the
                    // mapping; with a null mapping the name is kept as is.
                    if (afWorldMapping != null && entryName.ToLower().Equals("world".ToLower()))
                        permission.Identity = afWorldMapping;
                    else
                        permission.Identity = entryName;

                    var rights = securityEntry.Rights;
                    if ((rights & AFSecurityRights.Read) == AFSecurityRights.Read)
                        permission.ReadMetadata = true;
                    if ((rights & AFSecurityRights.Write) == AFSecurityRights.Write)
                        permission.WriteMetadata = true;
                    if ((rights & AFSecurityRights.ReadData) == AFSecurityRights.ReadData)
                        permission.ReadData = true;
                    if ((rights & AFSecurityRights.WriteData) == AFSecurityRights.WriteData)
                        permission.WriteData = true;
                    // Admin sets all four flags, whatever the individual bits checked above were.
                    if ((rights & AFSecurityRights.Admin) == AFSecurityRights.Admin)
                    {
                        permission.WriteData = true;
                        permission.WriteMetadata = true;
                        permission.ReadData = true;
                        permission.ReadMetadata = true;
                    }

                    if (!permission.IsEmpty())
                        permissions.Add(permission);
                }
            }

            // Example: World with Read and ReadData plus an identity holding only Admin yields two
            // permission strings joined by "|". When no entries qualify, the result is an empty
            // string.
            return string.Join("|", permissions.Select(r => r.ToTelneriaString()));
        }
    }
}

// Stand-in for the OPC UA .NET libraries' application configuration, security and endpoint types the UA connector
// uses: ApplicationConfiguration and its parts, the certificate store identifiers, CertificateValidator, X509Utils,
// endpoint descriptions and user identities. Certificates are not made or checked here (the in-process servers need
// none); the values are kept as set.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace Opc.Ua
{
    public enum ApplicationType
    {
        Server = 0,
        Client = 1,
        ClientAndServer = 2,
        DiscoveryServer = 3
    }

    public class CertificateStoreIdentifier
    {
        public string StoreType { get; set; }
        public string StorePath { get; set; }
    }

    public class CertificateTrustList : CertificateStoreIdentifier
    {
    }

    public class CertificateIdentifier
    {
        public string StoreType { get; set; }
        public string StorePath { get; set; }
        public string SubjectName { get; set; }
        public X509Certificate2 Certificate { get; set; }
    }

    public class SecurityConfiguration
    {
        public CertificateIdentifier ApplicationCertificate { get; set; }
        public CertificateTrustList TrustedIssuerCertificates { get; set; }
        public CertificateTrustList TrustedPeerCertificates { get; set; }
        public CertificateStoreIdentifier RejectedCertificateStore { get; set; }
        public bool AutoAcceptUntrustedCertificates { get; set; }
        public bool RejectSHA1SignedCertificates { get; set; }
        public ushort MinimumCertificateKeySize { get; set; }
    }

    public class TransportQuotas
    {
        public int OperationTimeout { get; set; }
        public int MaxStringLength { get; set; }
        public int MaxByteStringLength { get; set; }
        public int MaxArrayLength { get; set; }
        public int MaxMessageSize { get; set; }
        public int MaxBufferSize { get; set; }
        public int ChannelLifetime { get; set; }
        public int SecurityTokenLifetime { get; set; }
    }

    public class ClientConfiguration
    {
        public int DefaultSessionTimeout { get; set; }
    }

    public class CertificateValidationEventArgs : EventArgs
    {
        public CertificateValidationEventArgs(ServiceResult error, X509Certificate2 certificate)
        {
            Error = error;
            Certificate = certificate;
        }

        public ServiceResult Error { get; }
        public X509Certificate2 Certificate { get; }
        public bool Accept { get; set; }
    }

    public delegate void CertificateValidationEventHandler(CertificateValidator sender, CertificateValidationEventArgs e);

    /// <summary>
    /// Holds the security configuration; the in-process servers present no certificate, so no validation event is
    /// ever raised.
    /// </summary>
    public class CertificateValidator
    {
        public event CertificateValidationEventHandler CertificateValidation;

        internal SecurityConfiguration Configuration { get; private set; }

        public Task Update(SecurityConfiguration configuration)
        {
            // Update only stores the configuration and completes at once; unlike the library's
            // CertificateValidator.Update, it opens no trusted, issuer or rejected certificate
            // store.
            Configuration = configuration;
            return Task.FromResult(0);
        }
    }

    public class ApplicationConfiguration
    {
        public string ApplicationName { get; set; }
        public string ApplicationUri { get; set; }
        public string ProductUri { get; set; }
        public ApplicationType ApplicationType { get; set; }
        public SecurityConfiguration SecurityConfiguration { get; set; }
        public TransportQuotas TransportQuotas { get; set; }
        public ClientConfiguration ClientConfiguration { get; set; }
        public CertificateValidator CertificateValidator { get; set; }
        public bool DisableHiResClock { get; set; }
    }

    public static class X509Utils
    {
        /// <summary>
        /// The application URI a certificate names in its subject alternative name (a "URL=" or "URI:" entry); null
        /// without a certificate or such an entry.
        /// </summary>
        public static string GetApplicationUriFromCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
                return null;
            foreach (var extension in certificate.Extensions)
            {
                if (extension.Oid?.Value != "2.5.29.17")
                    continue;
                foreach (var part in extension.Format(false).Split(','))
                {
                    var entry = part.Trim();
                    foreach (var prefix in new[] { "URL=", "URI:" })
                        if (entry.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                            return entry.Substring(prefix.Length);
                }
            }
            return null;
        }
    }

    public enum UserTokenType
    {
        Anonymous = 0,
        UserName = 1,
        Certificate = 2,
        IssuedToken = 3
    }

    public class UserTokenPolicy
    {
        public UserTokenPolicy(UserTokenType tokenType)
        {
            TokenType = tokenType;
        }

        public UserTokenType TokenType { get; set; }
    }

    public class UserTokenPolicyCollection : List<UserTokenPolicy>
    {
    }

    public class EndpointDescription
    {
        public string EndpointUrl { get; set; }
        public UserTokenPolicyCollection UserIdentityTokens { get; set; } = new UserTokenPolicyCollection();
    }

    public class EndpointConfiguration
    {
        public int OperationTimeout { get; set; }
        public int MaxMessageSize { get; set; }
        public int MaxArrayLength { get; set; }

        public static EndpointConfiguration Create(ApplicationConfiguration applicationConfiguration)
        {
            var quotas = applicationConfiguration?.TransportQuotas;
            // A missing configuration or TransportQuotas gives zero for all three limits in this
            // stub, whereas the library falls back to its default endpoint settings.
            return new EndpointConfiguration
            {
                OperationTimeout = quotas?.OperationTimeout ?? 0,
                MaxMessageSize = quotas?.MaxMessageSize ?? 0,
                MaxArrayLength = quotas?.MaxArrayLength ?? 0
            };
        }
    }

    public class ConfiguredEndpoint
    {
        public ConfiguredEndpoint(object collection, EndpointDescription description, EndpointConfiguration configuration)
        {
            // The collection argument is ignored and not kept, unlike the library, which records
            // it as the endpoint's owning collection.
            Description = description;
            Configuration = configuration;
        }

        public EndpointDescription Description { get; }
        public EndpointConfiguration Configuration { get; }
    }

    public class UserIdentityToken
    {
    }

    public class AnonymousIdentityToken : UserIdentityToken
    {
    }

    public interface IUserIdentity
    {
        UserTokenType TokenType { get; }
    }

    public class UserIdentity : IUserIdentity
    {
        public UserIdentity(string username, string password)
        {
            TokenType = UserTokenType.UserName;
            UserName = username;
            Password = password;
        }

        public UserIdentity(X509Certificate2 certificate)
        {
            TokenType = UserTokenType.Certificate;
            Certificate = certificate;
        }

        public UserIdentity(UserIdentityToken token)
        {
            // Any token that is not an AnonymousIdentityToken is taken as IssuedToken in this
            // stub, while the library sets the type from the token's class, such as user-name or
            // X.509 tokens.
            TokenType = token is AnonymousIdentityToken ? UserTokenType.Anonymous : UserTokenType.IssuedToken;
        }

        public UserTokenType TokenType { get; }
        public string UserName { get; }
        internal string Password { get; }
        internal X509Certificate2 Certificate { get; }
    }
}

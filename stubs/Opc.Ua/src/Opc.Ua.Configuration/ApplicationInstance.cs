// Stand-in for Opc.Ua.Configuration.ApplicationInstance of the OPC UA .NET libraries: the client application with
// its configuration. The in-process servers need no application certificate, so none is made: the check passes and
// SecurityConfiguration.ApplicationCertificate.Certificate stays as configured (null unless set).
using System;
using System.Threading.Tasks;

namespace Opc.Ua.Configuration
{
    public class ApplicationInstance
    {
        public ApplicationInstance(ApplicationConfiguration applicationConfiguration)
        {
            ApplicationConfiguration = applicationConfiguration;
        }

        public ApplicationConfiguration ApplicationConfiguration { get; }
        public string ApplicationName { get; set; }
        public ApplicationType ApplicationType { get; set; }

        /// <summary>
        /// True when the configuration names an application certificate (by store path or subject); a certificate that
        /// is set must not be expired.
        /// </summary>
        public Task<bool> CheckApplicationInstanceCertificate(bool silent, ushort minimumKeySize)
        {
            var identifier = ApplicationConfiguration?.SecurityConfiguration?.ApplicationCertificate;
            if (identifier == null || (identifier.StorePath == null && identifier.SubjectName == null))
                return Task.FromResult(false);
            var certificate = identifier.Certificate;
            return Task.FromResult(certificate == null || certificate.NotAfter.ToUniversalTime() > DateTime.UtcNow);
        }

        /// <summary>
        /// Fills what a configuration built in code leaves out: the client part and the transport quotas.
        /// </summary>
        public static ApplicationConfiguration FixupAppConfig(ApplicationConfiguration configuration)
        {
            if (configuration.ClientConfiguration == null)
                configuration.ClientConfiguration = new ClientConfiguration { DefaultSessionTimeout = 60000 };
            if (configuration.TransportQuotas == null)
                configuration.TransportQuotas = new TransportQuotas();
            if (configuration.CertificateValidator == null)
                configuration.CertificateValidator = new CertificateValidator();
            return configuration;
        }
    }
}

/*
 * Declares the WCF REST contract under emailsmgr/ for reading, writing and checking SMTP settings
 * and for sending a test email. Settings travel as SmtpServerSettings in both directions, and
 * every operation declares ServerError as its fault.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Emails
{
    [ServiceContractAttribute(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("emailsmgr/")]
    [Description(@"This interface allows configuring SMTP settings. Through this interface, SMTP server settings can be retrieved and set as well queried to determine if the settings have been configured. In addition, a test email can be sent via this interface.")]
    public interface IEmailsManagement
    {
        /// <summary>
        /// Lives at config/test, apart from the settings routes, and takes the configuration to
        /// test from its request body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "config/test")]
        [FaultContract(typeof(ServerError))]
        [Description("Generates and sends a test email using the specified email configuration.")]
        void SendTestEmail(SendTestEmailRequest request);

        /// <summary>
        /// Lives at settings/check, one segment below settings, so GET settings and GET
        /// settings/check reach different operations.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "settings/check")]
        [Description("Indicates whether SMTP server settings have been set by user.")]
        [FaultContract(typeof(ServerError))]
        bool IsConfigured();

        [OperationContract]
        [WebGet(UriTemplate = "settings")]
        [Description("Returns SMTP server settings from emails service configuration.")]
        [FaultContract(typeof(ServerError))]
        SmtpServerSettings GetSmtpServerSettings();

        /// <summary>
        /// Uses the same settings path as GetSmtpServerSettings: PUT writes the settings and GET
        /// reads them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "settings")]
        [Description("Sets SMTP server settings within emails service configuration.")]
        [FaultContract(typeof(ServerError))]
        void SetSmtpServerSettings(SmtpServerSettings settings);
    }
}

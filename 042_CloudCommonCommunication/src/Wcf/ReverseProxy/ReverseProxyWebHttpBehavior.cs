/*
 * Rewrites the URI template of each operation in the client contract so that requests carry the
 * partition key and kind in the query string. It then applies the web HTTP client behavior with
 * Cloud fault handling, which passes exceptions through unwrapped and has no callback. Singleton
 * partitions leave templates unchanged.
 */
using System.Globalization;
using System.Linq;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using Cloud.Common.Communication.Wcf.ErrorHandling;

namespace Cloud.Common.Communication.Wcf.ReverseProxy
{
    internal class ReverseProxyWebHttpBehavior : CloudWebHttpBehavior
    {
        /// <summary>
        /// For example, a named partition "p1" gives PartitionKey=p1&amp;PartitionKind=Named.
        /// </summary>
        private const string UriTemplateFormatString = "PartitionKey={0}&PartitionKind={1}";
        private readonly string _partitionKey;
        private readonly PartitionKind _partitionKind;

        public ReverseProxyWebHttpBehavior(PartitionKind partitionKind, string partitionKey)
            : base(new TransparentWcfExceptionWrappingStrategy(), null)
        {
            _partitionKey = partitionKey;
            _partitionKind = partitionKind;
        }

        public override void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Templates must be changed before base.ApplyClientBehavior, which reads them to build
            // each operation's request formatting.
            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                var webGetAttribute = operation.Behaviors.Find<WebGetAttribute>();
                if (webGetAttribute != null)
                {
                    webGetAttribute.UriTemplate = ModifyUriTemplateIfNeeded(webGetAttribute.UriTemplate, operation, true);
                }
                var webInvokeAttribute = operation.Behaviors.Find<WebInvokeAttribute>();
                if (webInvokeAttribute != null)
                {
                    // Only a WebInvoke whose method is exactly "GET" gets a default template with
                    // its parameters in the query.
                    webInvokeAttribute.UriTemplate = ModifyUriTemplateIfNeeded(webInvokeAttribute.UriTemplate, operation, webInvokeAttribute.Method == "GET");
                }
            }

            base.ApplyClientBehavior(endpoint, clientRuntime);
        }

        private string ModifyUriTemplateIfNeeded(string uriTemplate, OperationDescription operation, bool isGet)
        {
            if (_partitionKind == PartitionKind.Int64Range || _partitionKind == PartitionKind.Named)
            {
                // An unset template stands for the default one: the operation's name and, for a
                // GET, each parameter in the query. The suffix is added to that.
                if (uriTemplate == null)
                {
                    // The first message of an operation is its request, whose body parts supply
                    // the parameter names.
                    var parts = operation.Messages[0].Body.Parts;
                    // Example: a GET operation Find with parameters id and name and no template
                    // becomes Find?id={id}&name={name}.
                    uriTemplate = isGet && parts.Count > 0
                                      ? operation.Name + "?" + string.Join("&", parts.Select(part => part.Name + "={" + part.Name + "}"))
                                      : operation.Name;
                }

                var templateSuffix = string.Format(CultureInfo.InvariantCulture, UriTemplateFormatString, _partitionKey, _partitionKind);

                // A template that already has a query gets the suffix after &, e.g.
                // Find?id={id}&PartitionKey=7&PartitionKind=Int64Range; otherwise the suffix
                // starts the query with ?.
                if (uriTemplate.Contains("?"))
                {
                    return uriTemplate + "&" + templateSuffix;
                }

                return uriTemplate + "?" + templateSuffix;
            }

            return uriTemplate;
        }
    }
}

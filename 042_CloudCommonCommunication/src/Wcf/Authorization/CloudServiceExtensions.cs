/*
 * Lets callers invoke a cloud service while passing a CallerContext along with the request.
 * CallInternal runs the call through the partition client's InvokeWithRetry, using a context
 * marked as not a user context, optionally with an account id. CallWithContext decides per call.
 * For a WCF channel it opens an operation scope and writes the serialized context into an outgoing
 * HTTP header. For any other implementation it just calls the delegate, so no context travels.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Communication.Wcf.ServiceFabric;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.Serialization;

namespace Cloud.Common.Communication.Wcf.Authorization
{
    public static class CloudServiceExtensions
    {
        /// <summary>
        /// A new instance is built on each read, so no caller can change a shared one.
        /// </summary>
        static CallerContext InternalContext
        {
            get
            {
                return new CallerContext { IsUserContext = false };
            }
        }

        public static void CallInternal<TService>(
            this IWcfRestServicePartitionClient<TService> client,
            Action<TService> action)
            where TService : class, ICloudService
        {
            // The context is attached inside the delegate, once for each time InvokeWithRetry
            // invokes it.
            client.InvokeWithRetry(c => c.CallWithContextInternal(action));
        }

        public static TResult CallInternal<TService, TResult>(
            this IWcfRestServicePartitionClient<TService> client,
            Func<TService, TResult> func)
            where TService : class, ICloudService
        {
            return client.InvokeWithRetry(c => c.CallWithContextInternal(func));
        }

        public static TResult CallInternal<TService, TResult>(
            this IWcfRestServicePartitionClient<TService> client,
            Guid accountId,
            Func<TService, TResult> func)
            where TService : class, ICloudService
        {
            // Unlike the overloads above, this context names the account while still marking the
            // call as not a user context.
            var internalAccountContext = new CallerContext { IsUserContext = false, AccountId = accountId };
            return client.InvokeWithRetry(c => c.CallWithContext(internalAccountContext, func));
        }

        public static void CallInternal<TService>(
            this IWcfRestServicePartitionClient<TService> client,
            Guid accountId,
            Action<TService> func)
            where TService : class, ICloudService
        {
            var internalAccountContext = new CallerContext { IsUserContext = false, AccountId = accountId };
            client.InvokeWithRetry(c => c.CallWithContext(internalAccountContext, func));
        }

        public static void CallWithContext<TService>(this TService cloudService, CallerContext context, Action<TService> action)
            where TService : ICloudService
        {
            var contextChannel = cloudService as IContextChannel;
            if (contextChannel != null)
            {
                // The scope makes the channel's OperationContext current, which
                // WebOperationContext.Current relies on in AddContextToHttpHeaders. The scope must
                // therefore exist before the header is added, and it stays open until the call
                // returns.
                using (new OperationContextScope(contextChannel))
                {
                    AddContextToHttpHeaders(context);

                    action(cloudService);
                }
            }
            else
            {
                action(cloudService);
            }
        }

        public static TResult CallWithContext<TService, TResult>(this TService cloudService, CallerContext context, Func<TService, TResult> function)
            where TService : ICloudService
        {
            var contextChannel = cloudService as IContextChannel;
            if (contextChannel != null)
            {
                using (new OperationContextScope(contextChannel))
                {
                    AddContextToHttpHeaders(context);

                    return function(cloudService);
                }
            }
            else
            {
                return function(cloudService);
            }
        }

        public static void CallWithContextInternal<TService>(this TService cloudService, Action<TService> action)
            where TService : ICloudService
        {
            cloudService.CallWithContext(InternalContext, action);
        }

        public static TResult CallWithContextInternal<TService, TResult>(this TService cloudService, Func<TService, TResult> function)
            where TService : ICloudService
        {
            return cloudService.CallWithContext(InternalContext, function);
        }

        private static void AddContextToHttpHeaders(CallerContext context)
        {
            var headers = WebOperationContext.Current.OutgoingRequest.Headers;
            var serializedContext = SerializationHelper.SerializeToJsonString(context, typeof(CallerContext));
            // The JSON is URL-encoded so it fits in a header value; HttpCallerContextResolver
            // decodes it from the same "rr-uc" header.
            headers.Add("rr-uc", WebUtility.UrlEncode((serializedContext)));
        }
    }
}

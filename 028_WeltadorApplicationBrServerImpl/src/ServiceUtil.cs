/*
 * Shared helpers for the client services: they build projection URIs and OData containers that
 * carry the session's headers, turn name-value pairs into an equality predicate, check
 * authorization, and download a stream into memory.
 */
using Weltador.Application.Br.Authenticator.Enumerations;
using Weltador.Application.Br.Authenticator.Interfaces;
using Weltador.Application.Br.Authorizer;
using Weltador.Application.Br.Server.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Net;

namespace Weltador.Application.Br.Server.Impl
{
    /// <summary>
    /// Utility class to hold all helper methods that are common for all services.
    /// </summary>
    /// <remarks>Generated code, do not modify</remarks>
    internal class ServiceUtil
    {
        public static Uri GetUri(string connectionString, string projectionPath, EndpointTypeEnum endpointType, string projectionVersion)
        {
            return new Uri(string.Format(projectionPath, connectionString, endpointType == EndpointTypeEnum.Internal ? "int" : "main", projectionVersion).Replace("//", "/").Replace(":/", "://"));
        }

        /// <summary>
        /// Creates the container of one projection for the session: the URI is built from the
        /// session's connect string, endpoint and projection version, and every request gets the
        /// session's headers (authorization, language) through the session context.
        /// </summary>
        public static T InitContainer<T>(ISessionContext sessionContext, string projectionPath, Func<Uri, T> create) where T : Microsoft.OData.Client.DataServiceContext
        {
            T container = create(GetUri(sessionContext.ConnectString.ToString(), projectionPath, sessionContext.EndPointType, sessionContext.ProjectionVersion));
            // A full SessionContext supplies its own message and response handlers. Any other
            // session only has its server injection properties copied as headers.
            if (sessionContext is Weltador.Application.Br.Authenticator.SessionContext session)
            {
                container.Configurations.RequestPipeline.OnMessageCreating = session.OnMessageCreating;
                container.ReceivingResponse += session.ReceivingResponse;
            }
            else
            {
                container.Configurations.RequestPipeline.OnMessageCreating = args =>
                {
                    var message = new Microsoft.OData.Client.HttpWebRequestMessage(args);
                    // Read on each message, so the headers reflect the session's values at request
                    // time.
                    foreach (var header in sessionContext.GetServerInjectionProperties())
                    {
                        message.SetHeader(header.Key, header.Value.ToString());
                    }
                    return message;
                };
            }
            return container;
        }

        public static Func<T, bool> GetEqualsExpression<T>(Dictionary<string, object> attributeNameValues)
        {
            Expression bodyExpression = null;
            var parameterExpression = Expression.Parameter(typeof(T));
            // An empty filter is rejected rather than producing a match-all predicate.
            if (attributeNameValues == null || attributeNameValues.Count == 0)
            {
                throw new NotSupportedException();
            }

            foreach (var keyValuePair in attributeNameValues)
            {
                ConstantExpression trueExpression = Expression.Constant(true);
                // Expression.Property throws if T has no property of that name. Expression.Equal
                // throws if the value's runtime type differs from the property's type, for example
                // a long given for an int property.
                Expression equalExpression = Expression.Equal(
                    Expression.Property(parameterExpression, keyValuePair.Key),
                    Expression.Constant(keyValuePair.Value));
                Expression andAlsoExpression = Expression.AndAlso(trueExpression, equalExpression);
                // Terms are chained with AndAlso. For example, {Id: 5, Name: "x"} yields p =>
                // (true && p.Id == 5) && (true && p.Name == "x").
                bodyExpression = bodyExpression != null ? Expression.AndAlso(bodyExpression, andAlsoExpression) : andAlsoExpression;
            }
            // Compiled to a delegate, so the predicate filters in memory and cannot be sent to the
            // service as part of a query.
            return Expression.Lambda<Func<T, bool>>(bodyExpression, new[] { parameterExpression }).Compile();
        }

        public static void CheckAuthorized(ISessionContext sessionContext, AuthorizationInfo authInfo)
        {
            // Throws ServerSecurityException carrying the checked info when the session's
            // authorization service denies it.
            if (!sessionContext.GetService<IAuthorizationService>().IsAuthorized(authInfo))
            {
                throw new ServerSecurityException(authInfo);
            }
        }

        public static Stream GetHttpStream(ISessionContext sessionContext, Uri streamLink, string keyref)
        {
            var Client = (HttpWebRequest)WebRequest.Create(streamLink);
            foreach (var Header in sessionContext.GetServerInjectionProperties())
            {
                Client.Headers.Add(Header.Key.ToString(), Header.Value.ToString());
            }
            // keyref is sent as If-Match, so the request applies only to that version of the
            // resource.
            Client.Headers.Add("If-Match", keyref);

            // GetResponse throws WebException for error statuses, before any stream is read.
            var Response = (HttpWebResponse)Client.GetResponse();
            var inputStream = Response.GetResponseStream();
            if (inputStream == null)
            {
                throw new InvalidOperationException("Response stream is null.");
            }
            try
            {
                // The body is fully buffered before the response is disposed, so the returned
                // stream stays readable afterwards.
                return ServiceUtil.CopyAndClose(inputStream);
            }
            finally
            {
                Response.Dispose();
            }
        }

        private static Stream CopyAndClose(Stream inputStream)
        {
            // Reads chunks of up to 256 bytes until Read returns 0. For example, a 600-byte body
            // can take reads of 256, 256, 88 and a final 0.
            const int readSize = 256;
            byte[] buffer = new byte[readSize];
            var ms = new MemoryStream();

            int count = inputStream.Read(buffer, 0, readSize);
            while (count > 0)
            {
                ms.Write(buffer, 0, count);
                count = inputStream.Read(buffer, 0, readSize);
            }
            // Rewound so the caller reads from the start.
            ms.Position = 0;
            inputStream.Close();
            return ms;
        }
    }
}

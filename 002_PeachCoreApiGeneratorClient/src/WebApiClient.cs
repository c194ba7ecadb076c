/*
 * Base class for typed clients that call a JSON web API by action name. Derived methods call
 * ExecuteMethod or ExecuteGETMethod, which build the URL from RestUrl and the caller's member
 * name, send a JSON POST or a GET with a query string, then run the response through Validate
 * before deserializing. Network failures and non-success status codes both surface as
 * ConnectionException. One HttpClient, created in the constructor, serves every call until
 * Dispose.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;

namespace Peach.Core.ApiGenerator.Client
{
    public abstract class WebApiClient : IDisposable
    {
        /// <summary>
        /// Reads the body before checking the status so it serves both outcomes: 200 and 204 return
        /// it raw, 400 throws with the first message from its ValidationErrors JSON, and 500 or any
        /// other status throws a fixed message, the latter including the status name.
        /// </summary>
        private async Task<string> Validate(HttpResponseMessage response)
        {
            var result = await response.Content.ReadAsStringAsync();
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.NoContent:
                    
                    break;
                case HttpStatusCode.BadRequest:
                    var errors = Deserialize<ValidationErrors>(result);
                    throw new ConnectionException(errors.Errors[0]);
                case HttpStatusCode.InternalServerError:
                    throw new ConnectionException("Server error occured");
                default:
                    throw new ConnectionException("Communication Error Occured " + response.StatusCode);
            }
            return result;
        }

        public string RestUrl { get; set; }

        public HttpClient Client { get; protected set; }

        protected WebApiClient(string rootUrl)
        {
            // Custom handler that only accepts server certificates passing validation
            var handler = new HttpClientHandler
            {
                ClientCertificateOptions = ClientCertificateOption.Manual,
                ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
                {
                    // Accepts the server certificate only when chain, name and availability checks
                    // report no errors.
                    return policyErrors == SslPolicyErrors.None;
                }
            };

            Client = new HttpClient(handler);
            RestUrl = rootUrl;
            Client.Timeout = TimeSpan.FromSeconds(30);
        }
        /// <summary>
        /// No certificate callback is set here; the supplied handler decides, and disposing the
        /// client also disposes it.
        /// </summary>
        protected WebApiClient(string rootUrl, HttpMessageHandler handler)
        {
            Client = new HttpClient(handler);
            RestUrl = rootUrl;
            Client.Timeout = TimeSpan.FromSeconds(30);
        }
        /// <summary>
        /// The caller's member name becomes the action, so a derived method named Save posts to the
        /// Save endpoint; any response body is discarded.
        /// </summary>
        protected async Task ExecuteMethod(object parameter = null, 
            [System.Runtime.CompilerServices.CallerMemberName] string method = ""
            )
        {
            await PostAsync(parameter, method);
        }

        protected async Task<T> ExecuteMethod<T>(object parameter = null,
            [System.Runtime.CompilerServices.CallerMemberName] string method = "")
        {
            var result = await PostAsync(parameter, method);
            return Deserialize<T>(result);
        }

        protected async Task<T> ExecuteGETMethod<T>(object parameter = null,
            [System.Runtime.CompilerServices.CallerMemberName] string method = "")
        {
            string urlParams = "";
            // The collection from ParseQueryString URL-encodes names and values in its ToString.
            NameValueCollection queryString = System.Web.HttpUtility.ParseQueryString(string.Empty);
            if (parameter != null)
            {
                // Each public property becomes one pair; Id = 5 and Name = "a b" give Id=5 and
                // Name=a+b.
                var properties = parameter.GetType().GetProperties();
                foreach (var prop in properties)
                {
                    // Interpolation turns null into an empty string, so the name is still sent
                    // without a value.
                    var value = $"{prop.GetValue(parameter)}";
                    queryString[prop.Name] = value;
                }
            }
            urlParams = queryString.ToString();
            // Adds the separator only when there is at least one pair, so a null parameter
            // requests the bare action URL.
            if (urlParams != "")
                urlParams = "?" + urlParams;

            var url = BuildUrl(method);
            var response = await SendGetAsync(url + urlParams);
            var result = await Validate(response); 
            return Deserialize<T>(result);
        }

        /// <summary>
        /// A null parameter serializes to the text null; the body is posted as UTF-8
        /// application/json.
        /// </summary>
        private async Task<string> PostAsync(object parameter = null, string method = "")
        {
            try
            {
                var url = BuildUrl(method);
                var response = await PostAsync(url,
                    new StringContent(Serialize(parameter), Encoding.UTF8, "application/json"));
                return await Validate(response);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        /// <summary>
        /// An {action} suffix is replaced, so api/{action} with Save gives api/Save; otherwise a
        /// slash is added only when missing, so api and api/ both give api/Save.
        /// </summary>
        private string BuildUrl (string method)
        {
            if (RestUrl.EndsWith("{action}"))
                return RestUrl.Replace("{action}", method);
            else if (RestUrl.EndsWith("/"))
                return RestUrl + method;
            else
                return RestUrl + "/" + method;
        }

        /// <summary>
        /// Appends the text straight to RestUrl, skipping BuildUrl and Validate, so the caller must
        /// check the response.
        /// </summary>
        protected async Task<HttpResponseMessage> GetAsync(string urlParams = "")
        {
            return await SendGetAsync(RestUrl + urlParams);
        }

        /// <summary>
        /// Timeouts and name-resolution or connect failures get specific messages; other
        /// WebExceptions get the generic one, and other exception types pass through.
        /// </summary>
        private async Task<HttpResponseMessage> SendGetAsync(string url)
        {
            try
            {
                return await Client.GetAsync(url);
            }
            catch (TimeoutException ex)
            {
                throw new ConnectionException(ex, "Operation timedout");
            }
            catch (WebException ex)
            {
                switch (ex.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure:
                        throw new ConnectionException(ex, "Connection problems, please verify your connection settings");
                    case WebExceptionStatus.ConnectFailure:
                        throw new ConnectionException(ex, "Failed to make a connection to the server");
                    default:
                        throw new ConnectionException(ex);
                }
            }
        }
        
        /// <summary>
        /// Same exception mapping as SendGetAsync, for POST.
        /// </summary>
        private async Task<HttpResponseMessage> PostAsync(string url, HttpContent content)
        {
            try
            {
                return await Client.PostAsync(url, content);
            }
            catch (TimeoutException ex)
            {
                throw new ConnectionException(ex, "Operation timedout");
            }
            catch (WebException ex)
            {
                switch (ex.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure:
                        throw new ConnectionException(ex, "Connection problems, please verify your connection settings");
                    case WebExceptionStatus.ConnectFailure:
                        throw new ConnectionException(ex, "Failed to make a connection to the server");
                    default:
                        throw new ConnectionException(ex);
                }
            }
        }

        public void Dispose()
        {
            // Tolerates a null Client, which derived classes can set through its protected setter.
            Client?.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Default Newtonsoft.Json settings; property names match JSON keys regardless of case.
        /// </summary>
        protected T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Default settings keep property names as declared.
        /// </summary>
        protected string Serialize<T>(T model)
        {
            return JsonConvert.SerializeObject(model);
        }
    }
}

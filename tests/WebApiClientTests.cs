/*
 * Tests the generated web API client in two ways: once against the running fleet service, and once
 * against an HttpMessageHandler that records the request and returns a fixed status and body. The
 * cases cover how error statuses become ConnectionException messages, how No Content gives the
 * default value, and how a GET puts the parameter object into the query string.
 */
using System.Net;
using Peach.Core.ApiGenerator.Client;
using Pelbenor.PelbeNorApi.Models;
using Pelbenor.PelbeNorApi.V1Api;

namespace Pelbenor.Tests;

public class WebApiClientTests
{
    /// <summary>
    /// Keeps the last request for inspection, and answers every call with the status and body it
    /// was built with.
    /// </summary>
    private class Handler(HttpStatusCode status, string body) : HttpMessageHandler
    {
        public HttpRequestMessage Request { get; private set; }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Request = request;
            return Task.FromResult(new HttpResponseMessage(status) { Content = new StringContent(body) });
        }
    }

    /// <summary>
    /// Makes the protected call methods public so that raw statuses can be tested without a
    /// generated action.
    /// </summary>
    private class Client(HttpMessageHandler handler) : WebApiClient("http://fleet.test/api/V1/{action}", handler)
    {
        public Task<T> Post<T>(string action) => ExecuteMethod<T>(null, action);

        public Task<T> Get<T>(object parameter, string action) => ExecuteGETMethod<T>(parameter, action);
    }

    [Fact]
    public async Task TypedPostActionAnswersItsModel()
    {
        TestApp.Start();
        // The stored server URL has {0} where the company code goes.
        var api = new V1ApiClient(string.Format(Preferences.Get(Utilities.MobiConstants.SERVER_URL, ""), "demo"));

        var result = await api.Login(new LoginModel { Username = "admin", Password = "admin1" });

        Assert.Equal("Anna", result.User.FirstName);
        Assert.Null(result.Driver);
    }

    /// <summary>
    /// Bad Request shows the first of the body's errors, while 500 and 404 show fixed messages.
    /// </summary>
    [Theory]
    [InlineData(HttpStatusCode.BadRequest, "{\"Errors\":[\"Odo is required\",\"Date is required\"]}", "Odo is required")]
    [InlineData(HttpStatusCode.InternalServerError, "", "Server error occured")]
    [InlineData(HttpStatusCode.NotFound, "", "Communication Error Occured NotFound")]
    public async Task ErrorAnswersBecomeConnectionExceptions(HttpStatusCode status, string body, string message)
    {
        var client = new Client(new Handler(status, body));

        var error = await Assert.ThrowsAsync<ConnectionException>(() => client.Post<Vehicle>("GetDriverVehicle"));

        Assert.Equal(message, error.Message);
    }

    [Fact]
    public async Task NoContentGivesTheDefaultValue()
    {
        Assert.Null(await new Client(new Handler(HttpStatusCode.NoContent, "")).Post<Vehicle>("GetDriverVehicle"));
    }

    [Fact]
    public async Task GetSendsThePropertiesAsTheQueryString()
    {
        var handler = new Handler(HttpStatusCode.OK, "[\"x\"]");

        // The properties are sent in order, a space becomes + and null becomes an empty value.
        var result = await new Client(handler).Get<List<string>>(new { Registration = "CA 123", ID = 7, Model = (string)null }, "FindVehicle");

        Assert.Equal(HttpMethod.Get, handler.Request.Method);
        Assert.Equal("http://fleet.test/api/V1/FindVehicle?Registration=CA+123&ID=7&Model=", handler.Request.RequestUri.OriginalString);
        Assert.Equal(["x"], result);
    }
}

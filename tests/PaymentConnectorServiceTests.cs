/*
 * Runs the payment module end to end against the gateway served on a real local port. Each test
 * builds a fresh payment service pointed at that gateway and makes an order. The paid test then
 * pays it through the card form and verifies it. The failure test checks that each failing case
 * comes back as an unsuccessful response with the expected message, not as an exception.
 */
using Jalvavik.Api.Core.Response;
using Jalvavik.Api.Payment;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Payment.Tests;

/// <summary>
/// UseKestrel(0) lets the OS pick a free port, and StartServer starts it at once, because the
/// provider's own HttpClient reaches the gateway over the network, not through the factory's
/// in-memory client.
/// </summary>
public sealed class SatimGatewayFactory : WebApplicationFactory<Program>
{
    public SatimGatewayFactory()
    {
        UseKestrel(0);
        StartServer();
    }
}

public sealed class PaymentConnectorServiceTests(SatimGatewayFactory gateway) : IClassFixture<SatimGatewayFactory>
{
    private IPaymentConnectorService Connect(params (string Key, string? Value)[] overrides)
    {
        var accepted = gateway.Services.GetRequiredService<IConfiguration>().GetSection("Satim");
        // Credentials are copied from the running gateway's own Satim section, so they match what
        // it accepts. The trailing slash on Url keeps relative request paths under /payment/rest/.
        var settings = new Dictionary<string, string?>
        {
            ["Satim:Url"] = gateway.ClientOptions.BaseAddress + "payment/rest/",
            ["Satim:Username"] = accepted["Username"],
            ["Satim:Password"] = accepted["Password"],
            ["Satim:TerminalId"] = accepted["TerminalId"]
        };
        // An override replaces a single key, and a null value leaves the key unset, which is how
        // the unset case removes the username.
        foreach (var (key, value) in overrides)
            settings[key] = value;
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(settings).Build();
        // A new container for each call keeps overrides from leaking between cases, and AddLogging
        // supplies the ILogger<T> that MonitoringService needs.
        return new ServiceCollection().AddLogging().AddPayment(configuration).BuildServiceProvider()
            .GetRequiredService<IPaymentConnectorService>();
    }

    /// <summary>
    /// 1234.56 is expected back from the gateway as 123456, the amount in hundredths.
    /// </summary>
    private static PaymentMakeRequest Request(PaymentMethod method = PaymentMethod.Satim) => new()
    {
        WorkspaceId = "workspace-7",
        PaymentMethod = method,
        ReturnUrl = "http://localhost/return",
        Amount = 1234.56m,
        Tags = ["invoice", "march"]
    };

    /// <summary>
    /// The cast assumes make succeeded with a Satim response; a failed make leaves Data null, and
    /// this throws.
    /// </summary>
    private static PaymentVerifyRequest VerifyRequest(IApiResponse<PaymentProviderResponse> made) => new()
    {
        WorkspaceId = "workspace-7",
        TransactionReference = ((SatimPaymentMakeResponse)made.Data!.Response).TransactionReference!
    };

    [Fact]
    public async Task MakePayAndVerifySucceeds()
    {
        var payments = Connect();
        var made = await payments.MakeAsync(Request(), "en");
        Assert.True(made.Success, made.Message);

        // Redirects are not followed because the form answers with a redirect to the return URL,
        // so the status code alone shows that the order was marked paid.
        using var payer = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        var formUrl = ((SatimPaymentMakeResponse)made.Data!.Response).RedirectUrl;
        // The card number is kept only as a masked copy showing its last four digits.
        var paid = await payer.PostAsync(formUrl, new FormUrlEncodedContent(new Dictionary<string, string> { ["cardNumber"] = "6280581110006712" }));
        Assert.Equal(System.Net.HttpStatusCode.Redirect, paid.StatusCode);

        var verified = await payments.VerifyAsync(VerifyRequest(made), "en");
        Assert.True(verified.Success, verified.Message);
        var reply = (SatimPaymentVerifyResponse)verified.Data!.Response;
        // Status 2 is what the gateway reports for a paid order.
        Assert.Equal((2, 123456), (reply.OrderStatus, reply.Amount));
        // The workspace id comes back as udf1 and the tags joined with commas as udf5, both echoed
        // from what register.do received.
        Assert.Equal(("workspace-7", "invoice,march"), (reply.ResponseParams.udf1, reply.ResponseParams.udf5));
    }

    [Fact]
    public async Task FailuresAnswerFailedResponses()
    {
        var payments = Connect();
        // Verifying before paying gets error code 0 with action code -100 from the gateway. The
        // expected result is a failure that carries its French description, because lang is fr.
        var unpaid = await payments.VerifyAsync(VerifyRequest(await payments.MakeAsync(Request(), "fr")), "fr");
        Assert.Equal((false, "La commande n'est pas encore payée."), (unpaid.Success, unpaid.Message));

        var refused = await Connect(("Satim:Password", "wrong")).MakeAsync(Request(), "en");
        Assert.Equal((false, "Access denied."), (refused.Success, refused.Message));

        // A missing username is expected to give a configuration message, not the gateway's Access
        // denied.
        var unset = await Connect(("Satim:Username", null)).MakeAsync(Request(), "en");
        Assert.Equal((false, "The Satim settings are not configured."), (unset.Success, unset.Message));

        // Value 1 falls to the connector's default arm and appears in the message as the number 1.
        var unsupported = await payments.MakeAsync(Request((PaymentMethod)1), "en");
        Assert.Equal((false, "The payment method 1 is not supported."), (unsupported.Success, unsupported.Message));

        // Nothing is expected to accept connections on loopback port 1. The test requires a failed
        // response whose message names confirmOrder.do, not a thrown exception.
        var unreachable = await Connect(("Satim:Url", "http://127.0.0.1:1/")).VerifyAsync(new() { WorkspaceId = "w", TransactionReference = "t" }, "en");
        Assert.False(unreachable.Success);
        Assert.StartsWith("Satim confirmOrder.do failed", unreachable.Message);
    }
}

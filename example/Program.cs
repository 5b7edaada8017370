// Does the calling host's part: makes a payment, waits while the payer pays on the form, then verifies it.
using System;
using System.Globalization;
using System.Text.Json;
using Jalvavik.Api.Payment;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

var builder = Host.CreateApplicationBuilder(args);
// AddPayment reads its Satim section from the host's configuration sources.
builder.Services.AddPayment(builder.Configuration);
using var host = builder.Build();
var payments = host.Services.GetRequiredService<IPaymentConnectorService>();
var settings = builder.Configuration;
var lang = settings["Lang"] ?? "en";
var workspaceId = settings["WorkspaceId"] ?? "workspace-1";
var json = new JsonSerializerOptions { WriteIndented = true };

// Amount is parsed with the invariant culture, so "1000.50" means the same on any machine locale.
// Tags is split on commas, so "a,b" gives two tags.
var made = await payments.MakeAsync(new PaymentMakeRequest
{
    WorkspaceId = workspaceId,
    PaymentMethod = PaymentMethod.Satim,
    ReturnUrl = settings["ReturnUrl"] ?? "http://localhost/payment/return",
    Amount = decimal.Parse(settings["Amount"] ?? "1000", CultureInfo.InvariantCulture),
    Tags = (settings["Tags"] ?? "example").Split(',')
}, lang);
Console.WriteLine(JsonSerializer.Serialize(made, json));
// Stops unless make returned a Satim response with a transaction reference, which the pattern
// binds for the verify call.
if (made.Data?.Response is not SatimPaymentMakeResponse { TransactionReference: { } reference })
    return;

Console.WriteLine("Pay on the formUrl above, then press Enter to verify the payment.");
// Blocks until the payer has used the form, because a verify sent before payment comes back as a
// not-paid failure.
Console.ReadLine();
var verified = await payments.VerifyAsync(new PaymentVerifyRequest { WorkspaceId = workspaceId, TransactionReference = reference }, lang);
Console.WriteLine(JsonSerializer.Serialize(verified, json));

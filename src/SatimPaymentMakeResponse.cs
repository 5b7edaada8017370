/*
 * Receives the JSON reply to a Satim payment-creation call and exposes the formUrl key as
 * RedirectUrl; every field is nullable, so absent keys stay null.
 */
using System.Text.Json.Serialization;

namespace Jalvavik.Api.Payment;

public sealed class SatimPaymentMakeResponse
{
    [JsonPropertyName("errorCode")]
    public string? ErrorCode { get; set; }

    [JsonPropertyName("errorMessage")]
    public string? ErrorMessage { get; set; }

    [JsonPropertyName("transactionRefrence")]
    public string? TransactionReference { get; set; }

    [JsonPropertyName("formUrl")]
    public string? RedirectUrl { get; set; }
}

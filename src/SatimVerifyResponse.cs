/*
 * Models the JSON reply to a Satim payment verification: SatimPaymentVerifyResponse carries order,
 * card, amount and action-code fields, with SatimVerifyResponseParams nested under the params key.
 * Each property names its JSON key explicitly, since the keys mix camelCase, PascalCase and snake
 * case.
 */
using System.Text.Json.Serialization;

namespace Jalvavik.Api.Payment;

public sealed class SatimVerifyResponseParams
{
    [JsonPropertyName("udf1")]
    public string udf1 { get; set; }

    [JsonPropertyName("udf5")]
    public string udf5 { get; set; }

    /// <summary>
    /// The snake-case key respCode_desc maps to CodeDescription, while respCode and the udf fields
    /// keep their wire names.
    /// </summary>
    [JsonPropertyName("respCode_desc")]
    public string CodeDescription { get; set; }

    [JsonPropertyName("respCode")]
    public string respCode { get; set; }
}

public sealed class SatimPaymentVerifyResponse
{
    [JsonPropertyName("merchantName")]
    public string MerchantName { get; set; }

    [JsonPropertyName("expiration")]
    public string Expiration { get; set; }

    [JsonPropertyName("cardholderName")]
    public string CardholderName { get; set; }

    /// <summary>
    /// DepositAmount and Amount are int, so a fractional or quoted JSON number fails
    /// deserialization under default options.
    /// </summary>
    [JsonPropertyName("depositAmount")]
    public int DepositAmount { get; set; }

    [JsonPropertyName("currency")]
    public string Currency { get; set; }

    [JsonPropertyName("approvalCode")]
    public string ApprovalCode { get; set; }

    [JsonPropertyName("authCode")]
    public int AuthCode { get; set; }

    [JsonPropertyName("params")]
    public SatimVerifyResponseParams ResponseParams { get; set; }

    [JsonPropertyName("actionCode")]
    public int ActionCode { get; set; }

    [JsonPropertyName("actionCodeDescription")]
    public string ActionCodeDescription { get; set; }

    /// <summary>
    /// These keys are PascalCase, unlike errorCode in SatimPaymentMakeResponse.
    /// </summary>
    [JsonPropertyName("ErrorCode")]
    public string ErrorCode { get; set; }

    [JsonPropertyName("ErrorMessage")]
    public string ErrorMessage { get; set; }

    [JsonPropertyName("OrderStatus")]
    public int OrderStatus { get; set; }

    [JsonPropertyName("OrderNumber")]
    public string OrderNumber { get; set; }

    [JsonPropertyName("Pan")]
    public string Pan { get; set; }

    [JsonPropertyName("Amount")]
    public int Amount { get; set; }

    [JsonPropertyName("Ip")]
    public string Ip { get; set; }

    [JsonPropertyName("SvfeResponse")]
    public string SvfeResponse { get; set; }

    /// <summary>
    /// Kept as raw text; no date format is parsed here.
    /// </summary>
    [JsonPropertyName("DateTime")]
    public string DateTime { get; set; }
}

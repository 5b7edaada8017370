/*
 * Holds fields of a Satim JSON response, mapped through JsonPropertyName for System.Text.Json.
 */
using System.Text.Json.Serialization;

namespace Jalvavik.Api.Payment;

public sealed class SatimResponseParams
{
    [JsonPropertyName("udf1")]
    public string udf1 { get; set; }

    [JsonPropertyName("udf5")]
    public string udf5 { get; set; }

    /// <summary>
    /// The C# name differs from the JSON key respCode_desc.
    /// </summary>
    [JsonPropertyName("respCode_desc")]
    public string CodeDescription { get; set; }

    [JsonPropertyName("respCode")]
    public string respCode { get; set; }
}

using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Jalvavik.Api.Payment;

public sealed class PaymentVerifyRequest
{
    /// <summary>
    /// Workspace to that the banking is Settled
    /// </summary>
    [Required]
    [JsonPropertyName("workspaceId")]
    public string WorkspaceId { get; set; }

    /// <summary>
    /// Payment Reference
    /// </summary>
    [Required]
    [JsonPropertyName("transactionRefrence")]
    public string TransactionReference { get; set; }

    /// <summary>
    /// Transaction Number
    /// </summary>
    [Required]
    [JsonPropertyName("transactionNumber")]
    public long TransactionNumber { get; set; }
}

using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Jalvavik.Api.Payment;

public sealed class PaymentMakeRequest
{
    /// <summary>
    /// Workspace to that the banking is Settled
    /// </summary>
    [Required]
    [JsonPropertyName("workspaceId")]
    public string WorkspaceId { get; set; }

    /// <summary>
    /// The PaymentMethod.
    /// </summary>
    [Required]
    [JsonPropertyName("paymentMethod")]
    public PaymentMethod PaymentMethod { get; set; }

    /// <summary>
    /// The ReturnUrl.
    /// </summary>
    [Required]
    [JsonPropertyName("returnUrl")]
    public string ReturnUrl { get; set; }

    /// <summary>
    /// The Amount.
    /// </summary>
    [Required]
    [JsonPropertyName("amount")]
    public decimal Amount { get; set; }

    /// <summary>
    /// Tags
    /// </summary>
    [Required]
    [JsonPropertyName("tags")]
    public string[] Tags { get; set; }
}

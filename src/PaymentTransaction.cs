using Jalvavik.Api.Core.Abstract;
using System;

namespace Jalvavik.Api.Payment;

/// <summary>
/// Every member is required, so any object initializer that leaves one unset fails to compile,
/// including ones built in tests or from error replies.
/// </summary>
public class PaymentTransaction : BaseApiResponseDto
{
    /// <summary>
    /// The Payment Method.
    /// </summary>
    public required PaymentMethod PaymentMethod { get; set; }

    /// <summary>
    /// The Payment Provider.
    /// </summary>
    public required PaymentProvider Provider { get; set; }

    /// <summary>
    /// The Payment Order Id.
    /// </summary>
    public required string MerchantReference { get; set; }

    /// <summary>
    /// The Payment Provider Reference.
    /// </summary>
    public required string ProviderReference { get; set; }

    /// <summary>
    /// The Payment Provider Method.
    /// </summary>
    public required string ProviderPaymentMethod { get; set; }

    /// <summary>
    /// The Payment Provider Response.
    /// </summary>
    public required string ProviderResponse { get; set; }

    /// <summary>
    /// The Payment Approval Code.
    /// </summary>
    public required string ApprovalCode { get; set; }

    /// <summary>
    /// The Payment Approval Message.
    /// </summary>
    public required string ApprovalMessage { get; set; }

    /// <summary>
    /// The Payment Amount.
    /// </summary>
    public required decimal Amount { get; set; }

    /// <summary>
    /// The Payment Date.
    /// </summary>
    public required DateTime Date { get; set; }
}

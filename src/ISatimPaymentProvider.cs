/*
 * Marker interface that ties the generic provider to Satim's make and verify response types.
 */
namespace Jalvavik.Api.Payment;

public interface ISatimPaymentProvider : IPaymentProvider<SatimPaymentMakeResponse, SatimPaymentVerifyResponse>
{
}

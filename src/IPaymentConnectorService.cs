/*
 * Contract for verifying and making payments, each async call returning a wrapped provider
 * response.
 */
using System.Threading.Tasks;
using Jalvavik.Api.Core.Response;

namespace Jalvavik.Api.Payment;

public interface IPaymentConnectorService
{
    Task<IApiResponse<PaymentProviderResponse>> VerifyAsync(PaymentVerifyRequest request, string lang);
    Task<IApiResponse<PaymentProviderResponse>> MakeAsync(PaymentMakeRequest request, string lang);
}

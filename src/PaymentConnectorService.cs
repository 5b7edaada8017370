/*
 * Gives callers a single payment entry point. Make requests are dispatched on PaymentMethod to the
 * Satim provider, and verify requests go straight to it. Each typed provider reply is turned into
 * the non-generic PaymentProviderResponse shape, with the success flag and message carried over.
 */
using Jalvavik.Api.Core.Response;
using System.Threading.Tasks;

namespace Jalvavik.Api.Payment;

internal sealed class PaymentConnectorService : IPaymentConnectorService
{
    private readonly ISatimPaymentProvider _satimPaymentProvider;

    public PaymentConnectorService(ISatimPaymentProvider satimPaymentProvider)
    {
        _satimPaymentProvider = satimPaymentProvider;
    }

    public async Task<IApiResponse<PaymentProviderResponse>> MakeAsync(PaymentMakeRequest request, string lang)
    {
        // An unmatched method makes no provider call and returns Success false, so
        // (PaymentMethod)1 gives "The payment method 1 is not supported."
        return request.PaymentMethod switch
        {
            PaymentMethod.Satim => ToUnified(await _satimPaymentProvider.MakeAsync(request, lang)),
            _ => new ApiResponse<PaymentProviderResponse> { Message = $"The payment method {request.PaymentMethod} is not supported." }
        };
    }

    public async Task<IApiResponse<PaymentProviderResponse>> VerifyAsync(PaymentVerifyRequest request, string lang)
    {
        // Verify has no method switch, so every transaction reference goes to Satim.
        return ToUnified(await _satimPaymentProvider.VerifyAsync(request, lang));
    }

    private static IApiResponse<PaymentProviderResponse> ToUnified<TResponse>(IApiResponse<PaymentProviderResponse<TResponse>> response)
        where TResponse : class
    {
        // A null Data stays null; otherwise ToUnifiedResponse converts the typed payload.
        return new ApiResponse<PaymentProviderResponse>
        {
            Success = response.Success,
            Message = response.Message,
            Data = response.Data?.ToUnifiedResponse()
        };
    }
}

/*
 * Declares the contract a payment gateway implements: start a payment, then verify it, each
 * answering with an API response that wraps the gateway's own typed reply together with the
 * payment method.
 */
using Jalvavik.Api.Core.Response;
using System.Threading.Tasks;

namespace Jalvavik.Api.Payment
{
    public interface IPaymentProvider<TMakeResponse, TVerifyResponse>
        where TMakeResponse : class
        where TVerifyResponse : class
    {
        public Task<IApiResponse<PaymentProviderResponse<TMakeResponse>>> MakeAsync(PaymentMakeRequest request, string lang);
        public Task<IApiResponse<PaymentProviderResponse<TVerifyResponse>>> VerifyAsync(PaymentVerifyRequest request, string lang);
    }
}

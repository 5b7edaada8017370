/*
 * Pairs a payment method with a gateway's typed reply for JSON output, and lets any typed instance
 * be turned into the non-generic form, whose reply is held as object, so replies from different
 * gateways share one shape.
 */
using Jalvavik.Api.Core.Abstract;
using System.Text.Json.Serialization;

namespace Jalvavik.Api.Payment
{
    public class PaymentProviderResponse<TProviderResponse> : BaseApiResponseDto
        where TProviderResponse : class

    {
        [JsonPropertyName("PaymentMethod")]
        public PaymentMethod PaymentMethod { get; set; }


        [JsonPropertyName("response")]
        public TProviderResponse Response { get; set; }

        /// <summary>
        /// Only the two properties are set on the new instance; the reply keeps the same reference
        /// rather than being copied.
        /// </summary>
        public PaymentProviderResponse ToUnifiedResponse()
        {
            return new PaymentProviderResponse { PaymentMethod = PaymentMethod, Response = Response};
        }
    }

    public class PaymentProviderResponse : PaymentProviderResponse<object>
    {
    }
}

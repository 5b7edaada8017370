/*
 * Talks to the Satim gateway through form posts: MakeAsync registers an order and VerifyAsync
 * confirms one, and both go through SendAsync. SendAsync checks the configured credentials, adds
 * them and the language to the caller's fields, and posts to a relative action path on the
 * injected HttpClient. It then parses the JSON reply and lets a caller-supplied delegate decide
 * success and message. Any exception is logged to monitoring and returned as a response carrying
 * only a message.
 */
using Jalvavik.Api.Core.Response;
using Jalvavik.Monitoring.Abstract;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavik.Api.Payment
{
    /// <summary>
    /// Posts form fields to the Satim gateway's actions and reports transport failures to monitoring.
    /// </summary>
    internal sealed class SatimPaymentProvider : ISatimPaymentProvider
    {
        /// <summary>
        /// Seeded once per process from the UTC tick count and shared by all instances;
        /// Interlocked.Increment gives concurrent MakeAsync calls distinct order numbers.
        /// </summary>
        private static long _lastOrderNumber = DateTime.UtcNow.Ticks;
        private readonly IMonitoringService<SatimPaymentProvider> _monitoring;
        private readonly HttpClient _httpClient;
        private readonly SatimPaymentRequestSettings _settings;
        #region constructors
        public SatimPaymentProvider(IMonitoringService<SatimPaymentProvider> monitoring, HttpClient httpClient, IOptions<SatimPaymentRequestSettings> settings)
        {
            _monitoring = monitoring;
            _httpClient = httpClient;
            // The settings are read once here, so later option changes are not seen by this
            // instance.
            _settings = settings.Value;
        }
        #endregion

        public Task<IApiResponse<PaymentProviderResponse<SatimPaymentMakeResponse>>> MakeAsync(PaymentMakeRequest request, string lang)
        {
            // Extra parameters travel as one JSON string inside the form, with tags joined by
            // commas, for example tags a and b give "a,b".
            var jsonParams = JsonSerializer.Serialize(new Dictionary<string, string?>
            {
                ["force_terminal_id"] = _settings.TerminalId,
                ["udf1"] = request.WorkspaceId,
                ["udf5"] = string.Join(",", request.Tags)
            });
            // Amount is sent in hundredths with no decimals, so 12.34 becomes "1234" and any finer
            // fraction is rounded by the "0" format; registration succeeds only when the error
            // code is "0".
            return SendAsync<SatimPaymentMakeResponse>("register.do", lang, request.PaymentMethod, new()
            {
                ["orderNumber"] = Interlocked.Increment(ref _lastOrderNumber).ToString(CultureInfo.InvariantCulture),
                ["amount"] = (request.Amount * 100).ToString("0", CultureInfo.InvariantCulture),
                ["currency"] = "012",
                ["returnUrl"] = request.ReturnUrl,
                ["jsonParams"] = jsonParams
            }, reply => (reply.ErrorCode == "0", reply.ErrorMessage));
        }

        public Task<IApiResponse<PaymentProviderResponse<SatimPaymentVerifyResponse>>> VerifyAsync(PaymentVerifyRequest request, string lang)
        {
            // Success needs error code "0" and order status 2; the message falls back to the
            // action code description when the error message is null or empty.
            return SendAsync<SatimPaymentVerifyResponse>("confirmOrder.do", lang, PaymentMethod.Satim, new()
            {
                ["orderId"] = request.TransactionReference
            }, reply => (reply.ErrorCode == "0" && reply.OrderStatus == 2,
                string.IsNullOrEmpty(reply.ErrorMessage) ? reply.ActionCodeDescription : reply.ErrorMessage));
        }

        /// <summary>
        /// The fields dictionary is modified in place with credentials and language, so each call
        /// needs its own dictionary.
        /// </summary>
        private async Task<IApiResponse<PaymentProviderResponse<TResponse>>> SendAsync<TResponse>(string action, string lang,
            PaymentMethod paymentMethod, Dictionary<string, string> fields, Func<TResponse, (bool Success, string? Message)> evaluate)
            where TResponse : class
        {
            // TerminalId is required here for both actions; when any setting is missing nothing is
            // posted and nothing is logged.
            if (_settings.Username is null || _settings.Password is null || _settings.TerminalId is null)
                return new ApiResponse<PaymentProviderResponse<TResponse>> { Message = "The Satim settings are not configured." };

            fields["userName"] = _settings.Username;
            fields["password"] = _settings.Password;
            fields["language"] = lang;
            try
            {
                // action is a relative path, so the HttpClient's BaseAddress has to point at the
                // gateway.
                using var reply = await _httpClient.PostAsync(action, new FormUrlEncodedContent(fields));
                // A non-success status code throws here and ends in the catch block.
                reply.EnsureSuccessStatusCode();
                // A JSON null body becomes an exception, so evaluate never receives null.
                var response = await reply.Content.ReadFromJsonAsync<TResponse>(JsonSerializerOptions.Default)
                    ?? throw new JsonException($"Satim {action} answered no reply object.");
                var (success, message) = evaluate(response);
                return new ApiResponse<PaymentProviderResponse<TResponse>>
                {
                    Success = success,
                    Message = message,
                    Data = new PaymentProviderResponse<TResponse> { PaymentMethod = paymentMethod, Response = response }
                };
            }
            catch (Exception exception)
            {
                // Transport, status and parsing errors all end here and are returned with only
                // Message set, prefixed with the action name.
                var message = $"Satim {action} failed: {exception.Message}";
                _monitoring.LogError(exception, message);
                return new ApiResponse<PaymentProviderResponse<TResponse>> { Message = message };
            }
        }
    }
}

/*
 * Registers the payment module: Satim settings from the Satim section, a typed HttpClient for the
 * Satim provider, open-generic monitoring and the connector that callers resolve.
 */
using Jalvavik.Monitoring;
using Jalvavik.Monitoring.Abstract;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Jalvavik.Api.Payment;

public static class PaymentServiceCollectionExtensions
{
    public static IServiceCollection AddPayment(this IServiceCollection services, IConfiguration configuration)
    {
        services.Configure<SatimPaymentRequestSettings>(configuration.GetSection("Satim"));
        // The lambda reads Satim:Url when a client is configured, and a missing value makes new
        // Uri throw.
        services.AddHttpClient<ISatimPaymentProvider, SatimPaymentProvider>(client => client.BaseAddress = new Uri(configuration["Satim:Url"]!));
        // This resolves any IMonitoringService<X> to MonitoringService<X>, which needs ILogger<X>
        // to be registered elsewhere.
        services.AddSingleton(typeof(IMonitoringService<>), typeof(MonitoringService<>));
        services.AddTransient<IPaymentConnectorService, PaymentConnectorService>();
        return services;
    }
}

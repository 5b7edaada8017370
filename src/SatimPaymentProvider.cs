using Jalvavik.Api.Core.Response;
using Jalvavik.Monitoring.Abstract;

namespace Jalvavik.Api.Payment
{
    /// <summary>
    /// Only a monitoring service is injected; it holds no payment logic of its own here.
    /// </summary>
    internal sealed class SatimPaymentProvider : ISatimPaymentProvider
    {
        private readonly IMonitoringService<SatimPaymentProvider> _monitoring;
        #region constructors
        public SatimPaymentProvider(IMonitoringService<SatimPaymentProvider> monitoring)
        {
            _monitoring = monitoring;
        }
        #endregion
    }
}

/*
 * Sends errors to ILogger<T>, so T names the log category.
 */
using System;
using Jalvavik.Monitoring.Abstract;
using Microsoft.Extensions.Logging;

namespace Jalvavik.Monitoring;

public sealed class MonitoringService<T> : IMonitoringService<T>
{
    private readonly ILogger<T> _logger;

    public MonitoringService(ILogger<T> logger)
    {
        _logger = logger;
    }

    public void LogError(Exception exception, string message)
    {
        // The message is passed as a {Message} argument, not as the template, so any braces in it
        // are not read as placeholders.
        _logger.LogError(exception, "{Message}", message);
    }
}

/*
 * Error-logging contract whose type parameter is passed on as the logger category.
 */
using System;

namespace Jalvavik.Monitoring.Abstract;

public interface IMonitoringService<T>
{
    void LogError(Exception exception, string message);
}

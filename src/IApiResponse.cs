/*
 * Read-only view of a result: a success flag, an optional message and an optional payload.
 */
namespace Jalvavik.Api.Core.Response;

public interface IApiResponse<T>
{
    bool Success { get; }
    string? Message { get; }
    T? Data { get; }
}

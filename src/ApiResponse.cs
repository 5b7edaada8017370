/*
 * Mutable result envelope; when unset, Success is false and Message and Data are null.
 */
namespace Jalvavik.Api.Core.Response;

public sealed class ApiResponse<T> : IApiResponse<T>
{
    public bool Success { get; set; }
    public string? Message { get; set; }
    public T? Data { get; set; }
}

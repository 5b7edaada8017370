/*
 * Holds the nullable username, password and terminal id used for Satim requests.
 */
namespace Jalvavik.Api.Payment;

public sealed class SatimPaymentRequestSettings
{
    public string? Username { get; set; }
    public string? Password { get; set; }
    public string? TerminalId { get; set; }
}

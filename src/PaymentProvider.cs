/*
 * Enumerates payment providers recorded on transactions; Satim is the only one.
 */
namespace Jalvavik.Api.Payment;

public enum PaymentProvider
{
    Satim
}

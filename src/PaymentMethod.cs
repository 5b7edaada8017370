/*
 * Enumerates payment methods a request can name; Satim is the only one.
 */
namespace Jalvavik.Api.Payment;

public enum PaymentMethod
{
    Satim
}

/*
 * Lists payment providers; Satim, value zero, is also the default.
 */
namespace Jalvavik.Api.Payment;

public enum PaymentProviderType
{
    Satim = 0,
}

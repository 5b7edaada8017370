/*
 * Empty abstract base class that declares no members.
 */
namespace Jalvavik.Api.Core.Abstract;

public abstract class BaseApiResponseDto
{
}

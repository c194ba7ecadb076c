/*
 * Two message kinds numbered from one, so the default value zero matches neither.
 */
namespace Pelbenor.Utilities;

public enum MessageType
{
    Postive = 1,
    Negative = 2
}

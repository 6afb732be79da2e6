/*
 * Error codes carried in messages; values start at one, so zero matches none.
 */
namespace com.telneria.link.messages
{
    public enum ErrorCode
    {
        // Undefined error
        EXCEPTION = 1,
        NOT_FOUND = 2
    }
}

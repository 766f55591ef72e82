/*
 * Enumerates message kinds, with None as the default zero value.
 */
namespace WelriMex.Network
{
    public enum MessageType
    {
        None,

        Login,
        Join,
        UidCheck,
        DuplicatedLogin,
    }
}

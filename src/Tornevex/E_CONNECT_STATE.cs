namespace Tornevex
{
    public enum E_CONNECT_STATE
    {
        NONE,
        CONNECTING,
        CONNECTED,
        NOT_CONNECTED,
    }
}

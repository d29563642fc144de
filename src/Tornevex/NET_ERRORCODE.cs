namespace Tornevex
{
    public enum NET_ERRORCODE
    {
        OK = 0,
        SOCKET = 1,
    }
}

using XLua;

namespace Tornevex
{
public class XLuaHotFix
{
    public static LuaEnv luaenv = new LuaEnv();
}
}

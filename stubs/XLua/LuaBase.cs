// Replacement of xLua's LuaBase (written here, not xLua's code): a Lua value that C# holds through
// a reference in the Lua registry; the reference is released by LuaEnv.Tick once C# drops it.
namespace XLua
{
    public abstract class LuaBase
    {
        protected internal readonly int luaReference;
        protected internal readonly LuaEnv luaEnv;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase()
        {
            luaEnv.ReleaseLater(luaReference);
        }
    }
}

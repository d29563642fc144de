// Replacement of xLua's DelegateBridgeBase and of the hand-written part of DelegateBridge (written
// here, not xLua's code): a Lua function held from C#; the generated fragments of the game add
// the __Gen_Delegate_ImpN methods that call it.
namespace XLua
{
    public abstract class DelegateBridgeBase : LuaBase
    {
        protected readonly int errorFuncRef;

        protected DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }
    }

    public partial class DelegateBridge : DelegateBridgeBase
    {
        public DelegateBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }
    }
}

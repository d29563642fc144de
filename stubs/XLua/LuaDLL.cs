// Replacement of xLua's LuaDLL.Lua (written here, not xLua's code): the Lua C API calls that the
// generated bridges make, each handed on to the same call of KeraLua's Lua 5.4.
using System;
using KeraLua;

namespace XLua.LuaDLL
{
    public static class Lua
    {
        static KeraLua.Lua State(IntPtr L) => KeraLua.Lua.FromIntPtr(L);

        // pushes the error handler kept in the registry and answers its stack index
        public static int load_error_func(IntPtr L, int reference)
        {
            KeraLua.Lua lua = State(L);
            lua.RawGetInteger(LuaRegistry.Index, reference);
            return lua.GetTop();
        }

        public static void lua_getref(IntPtr L, int reference) => State(L).RawGetInteger(LuaRegistry.Index, reference);

        public static int lua_pcall(IntPtr L, int nArgs, int nResults, int errfunc) => (int)State(L).PCall(nArgs, nResults, errfunc);

        public static void lua_settop(IntPtr L, int newTop) => State(L).SetTop(newTop);

        public static void xlua_pushinteger(IntPtr L, int value) => State(L).PushInteger(value);

        public static void lua_pushint64(IntPtr L, long value) => State(L).PushInteger(value);

        public static void lua_pushnumber(IntPtr L, double value) => State(L).PushNumber(value);

        public static void lua_pushboolean(IntPtr L, bool value) => State(L).PushBoolean(value);

        public static bool lua_toboolean(IntPtr L, int index) => State(L).ToBoolean(index);

        public static double lua_tonumber(IntPtr L, int index) => State(L).ToNumber(index);

        public static int xlua_tointeger(IntPtr L, int index) => (int)State(L).ToInteger(index);

        public static long lua_toint64(IntPtr L, int index) => State(L).ToInteger(index);

        public static string lua_tostring(IntPtr L, int index) => State(L).ToString(index, false);

        public static byte[] lua_tobytes(IntPtr L, int index) => State(L).ToBuffer(index, false);
    }
}

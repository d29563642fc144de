// Replacement of xLua's LuaEnv and LuaException (written here, not xLua's code): one Lua 5.4 state
// of KeraLua with its standard libraries, the translator of its values, and the error handler
// (debug.traceback) that the generated bridges pass to lua_pcall.
using System;
using System.Collections.Generic;
using System.Text;
using KeraLua;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }

    public class LuaEnv : IDisposable
    {
        public readonly object luaEnvLock = new object();
        public RealStatePtr rawL;
        public ObjectTranslator translator;
        internal readonly int errorFuncRef;
        readonly Lua lua;
        readonly Queue<int> refQueue = new Queue<int>();

        public LuaEnv()
        {
            lua = new Lua();
            lua.Encoding = Encoding.UTF8;
            rawL = lua.Handle;
            translator = new ObjectTranslator(this, rawL);
            lua.GetGlobal("debug");
            lua.GetField(-1, "traceback");
            errorFuncRef = lua.Ref(LuaRegistry.Index);
            lua.Pop(1);
        }

        // runs a chunk and answers its results (a Lua function comes back as a DelegateBridge)
        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            lock (luaEnvLock)
            {
                int oldTop = lua.GetTop();
                int errFunc = LuaDLL.Lua.load_error_func(rawL, errorFuncRef);
                if (lua.LoadString(chunk, chunkName) != LuaStatus.OK || lua.PCall(0, -1, errFunc) != LuaStatus.OK)
                    ThrowExceptionFromError(oldTop);
                object[] results = new object[lua.GetTop() - errFunc];
                for (int i = 0; i < results.Length; i++)
                    results[i] = translator.GetObject(rawL, errFunc + 1 + i, typeof(object));
                lua.SetTop(oldTop);
                return results;
            }
        }

        // the error object is on top of the stack: drop the stack to oldTop and throw it
        public void ThrowExceptionFromError(int oldTop)
        {
            Exception inner = translator.ObjectAt(lua, -1) as Exception;
            string message = inner != null ? inner.Message : lua.ToString(-1, true);
            lua.SetTop(oldTop);
            throw new LuaException(message, inner);
        }

        // releases the registry references of the Lua values that C# no longer holds
        public void Tick()
        {
            lock (luaEnvLock)
            {
                lock (refQueue)
                {
                    while (refQueue.Count > 0)
                        lua.Unref(LuaRegistry.Index, refQueue.Dequeue());
                }
            }
        }

        internal void ReleaseLater(int reference)
        {
            lock (refQueue)
                refQueue.Enqueue(reference);
        }

        public void Dispose()
        {
            lock (luaEnvLock)
            {
                lua.Close();
                translator.Forget();
            }
        }
    }
}

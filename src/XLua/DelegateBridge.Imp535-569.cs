/*
 * Turns one Lua function, which this bridge holds by reference, into strongly typed C# methods
 * with fixed signatures. Each method follows the same path. It takes the environment lock and
 * pushes the error handler and the referenced function onto the shared Lua stack. It converts each
 * C# argument to a Lua value and runs lua_pcall with an exact argument count and result count. A
 * non-zero status becomes a C# exception; otherwise the results are converted back and the stack
 * is cut to its height from before the call. The methods share only the environment's raw state,
 * translator and lock, so they need no call order, and concurrent callers wait on the lock instead
 * of interleaving on the stack.
 */
namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with no arguments and returns its single result as cs.PlayerInfo;
        /// every later method repeats these stack positions, with only the pushes, the counts and
        /// the result conversions changing.
        /// </summary>
        public cs.PlayerInfo __Gen_Delegate_Imp535()
        {
            // The lock covers the whole push, call and pop sequence because the stack of rawL is
            // shared; two threads pushing at once would mix their arguments and read each other's
            // results.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // errFunc is the stack index where the error handler now sits, so errFunc - 1 is
                // the height before this call began. Example: with three values already on the
                // stack, the handler lands at 4 and the function pushed next lands at 5.
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                // The function sits at errFunc + 1. lua_pcall replaces the function and its
                // arguments with the results, starting at that same slot, which is why every
                // result below is read from errFunc + 1 onward.
                LuaDLL.Lua.lua_getref(L, luaReference); 
                // No arguments and exactly one result are requested. Lua pads missing results with
                // nil and drops extra ones, so the slot errFunc + 1 exists after any successful
                // call.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                // A non-zero status means the Lua code raised an error; the pre-call height
                // errFunc - 1 is handed to the throw path so that it knows where this call's stack
                // use began.
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // GetObject is given the target type and its reply is then cast. A null reply
                // passes the cast as null, while an object of an unrelated type would make the
                // cast throw InvalidCastException.
                cs.PlayerInfo __gen_ret = (cs.PlayerInfo)translator_.GetObject(L, errFunc + 1, typeof(cs.PlayerInfo));
                // Pops the handler and the result together, returning the stack to the height it
                // had on entry; the value was already copied into __gen_ret, so nothing depends on
                // the popped slots.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same shape as the method above: no arguments and one result, converted here to
        /// Tornevex.GameSocket.
        /// </summary>
        public Tornevex.GameSocket __Gen_Delegate_Imp536()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result is converted before settop; reading it after the stack is cut would
                // address a slot that no longer belongs to this call.
                Tornevex.GameSocket __gen_ret = (Tornevex.GameSocket)translator_.GetObject(L, errFunc + 1, typeof(Tornevex.GameSocket));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Another no-argument call with one result; only the target type Tornevex.UISoundManager
        /// differs from the two methods above.
        /// </summary>
        public Tornevex.UISoundManager __Gen_Delegate_Imp537()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.UISoundManager __gen_ret = (Tornevex.UISoundManager)translator_.GetObject(L, errFunc + 1, typeof(Tornevex.UISoundManager));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Calls the Lua function with two arguments and discards anything it returns.
        /// </summary>
        public void __Gen_Delegate_Imp538(object p0, Tornevex.GameSocket.ConnectResult p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                // PushAny handles the object-typed p0, and the typed Push overload handles the
                // Tornevex.GameSocket.ConnectResult value p1; the push order is the order in which
                // the Lua function receives its parameters.
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                
                // With nresults 0, Lua drops every returned value, so after success only the
                // handler remains at errFunc, and settop then removes it.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Expects two results: the first becomes the returned IPAddress array and the second
        /// becomes the out flag p2.
        /// </summary>
        public System.Net.IPAddress[] __Gen_Delegate_Imp539(object p0, object p1, out bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                
                // nresults 2 puts the first result at errFunc + 1 and the second at errFunc + 2;
                // if the Lua function returns only one value, errFunc + 2 holds nil.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 2, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toboolean follows Lua truthiness, where only nil and false give false. A
                // missing second result therefore sets p2 to false, while a returned 0 sets it to
                // true.
                p2 = LuaDLL.Lua.lua_toboolean(L, errFunc + 2);
                // The out flag is assigned first, and both slots are read before settop discards
                // them.
                System.Net.IPAddress[] __gen_ret = (System.Net.IPAddress[])translator_.GetObject(L, errFunc + 1, typeof(System.Net.IPAddress[]));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes six arguments of mixed kinds and takes no result.
        /// </summary>
        public void __Gen_Delegate_Imp540(object p0, object p1, int p2, int p3, object p4, bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                // Integers go straight through xlua_pushinteger and the bool through
                // lua_pushboolean, without the translator; only the object-typed parameters use
                // PushAny.
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                translator_.PushAny(L, p4);
                LuaDLL.Lua.lua_pushboolean(L, p5);
                
                // The count 6 must equal the number of pushes above, because lua_pcall finds the
                // function by counting back that many slots from the top; a wrong count would make
                // it call the wrong slot.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 6, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Takes one argument and converts the single result to Tornevex.NetPacket.
        /// </summary>
        public Tornevex.NetPacket __Gen_Delegate_Imp541(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                // The function reference and the only argument are pushed on one line; the
                // function still lands at errFunc + 1 and p0 at errFunc + 2.
                LuaDLL.Lua.lua_getref(L, luaReference); translator_.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.NetPacket __gen_ret = (Tornevex.NetPacket)translator_.GetObject(L, errFunc + 1, typeof(Tornevex.NetPacket));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns an enum, Tornevex.NET_ERRORCODE; p1 is a cs.ID and goes through the typed Push
        /// overload rather than PushAny.
        /// </summary>
        public Tornevex.NET_ERRORCODE __Gen_Delegate_Imp542(object p0, cs.ID p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                translator_.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Declared without a value because Get assigns it through its out parameter.
                Tornevex.NET_ERRORCODE __gen_ret;
                // Enum results use the out-parameter Get overload instead of GetObject followed by
                // a cast.
                translator_.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments and one NET_ERRORCODE result, read through Get just as in the
        /// method above.
        /// </summary>
        public Tornevex.NET_ERRORCODE __Gen_Delegate_Imp543(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.NET_ERRORCODE __gen_ret;
                translator_.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes the same argument kinds as __Gen_Delegate_Imp542, but with nresults 0, so any
        /// value the Lua function returns is thrown away.
        /// </summary>
        public void __Gen_Delegate_Imp544(object p0, cs.ID p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                translator_.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Three object arguments; the single result is converted to a non-generic IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp545(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                translator_.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The enumerator is only converted here and handed back; nothing in this method
                // advances it.
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one argument and reads the Lua result as a byte array.
        /// </summary>
        public byte[] __Gen_Delegate_Imp546(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); translator_.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_tobytes reads the result slot directly, without the translator; the bytes
                // are taken while the slot is still on the stack.
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments; the single result is converted to IEnumerator, as in
        /// __Gen_Delegate_Imp545.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp547(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes four arguments and reads the result as a byte array.
        /// </summary>
        public byte[] __Gen_Delegate_Imp548(object p0, object p1, int p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                
                // Stack trace for this call: with the handler at h, the function sits at h+1 and
                // p0 to p3 at h+2 to h+5. After the call, the one result sits at h+1, which equals
                // errFunc + 1.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three arguments in and two results out: the first result is the NET_ERRORCODE return
        /// value and the second is the out integer p3.
        /// </summary>
        public Tornevex.NET_ERRORCODE __Gen_Delegate_Imp549(object p0, object p1, int p2, out int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 2, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The second result is read as an int before the first result is converted; both
                // reads come before settop.
                p3 = LuaDLL.Lua.xlua_tointeger(L, errFunc + 2);
                Tornevex.NET_ERRORCODE __gen_ret;
                translator_.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Four arguments with the two integers in the middle positions; the result is converted to
        /// Tornevex.NetPacket.
        /// </summary>
        public Tornevex.NetPacket __Gen_Delegate_Imp550(object p0, int p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                // Pushes follow the parameter order p0 to p3, so Lua receives p1 and p2 as its
                // second and third arguments.
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator_.PushAny(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.NetPacket __gen_ret = (Tornevex.NetPacket)translator_.GetObject(L, errFunc + 1, typeof(Tornevex.NetPacket));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Three object arguments and one NET_ERRORCODE result, read through Get.
        /// </summary>
        public Tornevex.NET_ERRORCODE __Gen_Delegate_Imp551(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                translator_.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.NET_ERRORCODE __gen_ret;
                translator_.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Mixes an integer, a cs.ID and two objects as arguments, and returns a NET_ERRORCODE read
        /// through Get.
        /// </summary>
        public Tornevex.NET_ERRORCODE __Gen_Delegate_Imp552(object p0, int p1, cs.ID p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                // cs.ID is pushed with its typed overload in third position, between the integer
                // and the last object.
                translator_.Push(L, p2);
                translator_.PushAny(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.NET_ERRORCODE __gen_ret;
                translator_.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns the single Lua result as a C# bool.
        /// </summary>
        public bool __Gen_Delegate_Imp553(object p0, cs.ID p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Lua truthiness decides the value, so a returned number 0 or an empty string
                // gives true; only nil or false give false, which includes a function that returns
                // nothing.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one argument and returns the Lua result as cs.ID, using the out-parameter Get
        /// overload.
        /// </summary>
        public cs.ID __Gen_Delegate_Imp554(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); translator_.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The value is filled in by Get before settop pops its slot.
                cs.ID __gen_ret;
                translator_.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes the same arguments as __Gen_Delegate_Imp553, but requests no results.
        /// </summary>
        public void __Gen_Delegate_Imp555(object p0, cs.ID p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// No arguments; the single result is converted to Tornevex.SoundManager.
        /// </summary>
        public Tornevex.SoundManager __Gen_Delegate_Imp556()
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.SoundManager __gen_ret = (Tornevex.SoundManager)translator_.GetObject(L, errFunc + 1, typeof(Tornevex.SoundManager));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments; the result is converted to UnityEngine.AudioClip.
        /// </summary>
        public UnityEngine.AudioClip __Gen_Delegate_Imp557(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                UnityEngine.AudioClip __gen_ret = (UnityEngine.AudioClip)translator_.GetObject(L, errFunc + 1, typeof(UnityEngine.AudioClip));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes two objects and three floats, and converts the single result to IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp558(object p0, object p1, float p2, float p3, float p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                // lua_pushnumber receives each float widened to double, so Lua gets exactly the
                // value the float held.
                LuaDLL.Lua.lua_pushnumber(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                LuaDLL.Lua.lua_pushnumber(L, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two objects and one float in; the single result is converted to IEnumerator.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp559(object p0, object p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object and an integer in; the result is converted to cs.PlayerSimpleInfo.
        /// </summary>
        public cs.PlayerSimpleInfo __Gen_Delegate_Imp560(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                cs.PlayerSimpleInfo __gen_ret = (cs.PlayerSimpleInfo)translator_.GetObject(L, errFunc + 1, typeof(cs.PlayerSimpleInfo));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Five arguments, with the cs.EM_FightType enum pushed through its typed overload; no
        /// result is kept.
        /// </summary>
        public void __Gen_Delegate_Imp561(object p0, cs.EM_FightType p1, object p2, int p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                translator_.PushAny(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Four arguments, with the integer in third position; any Lua return value is dropped.
        /// </summary>
        public void __Gen_Delegate_Imp562(object p0, object p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.PushAny(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                translator_.PushAny(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Pushes one object and four integers, and returns the single result as an int.
        /// </summary>
        public int __Gen_Delegate_Imp563(object p0, int p1, int p2, int p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                LuaDLL.Lua.xlua_pushinteger(L, p4);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 5, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // xlua_tointeger converts the result slot to int directly, without the translator.
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Four arguments, with the cs.EM_ChatType enum in second position; no result is kept.
        /// </summary>
        public void __Gen_Delegate_Imp564(object p0, cs.EM_ChatType p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                translator_.Push(L, p1);
                translator_.PushAny(L, p2);
                translator_.PushAny(L, p3);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// An object followed by two bools, both pushed with lua_pushboolean; no result is kept.
        /// </summary>
        public void __Gen_Delegate_Imp565(object p0, bool p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Returns a float and fills the out integer p2 from the second Lua result.
        /// </summary>
        public float __Gen_Delegate_Imp566(object p0, float p1, out int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                LuaDLL.Lua.lua_pushnumber(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 2, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The second result at errFunc + 2 becomes p2; if Lua returned only one value,
                // this reads the padding nil.
                p2 = LuaDLL.Lua.xlua_tointeger(L, errFunc + 2);
                // lua_tonumber yields a double that the cast narrows to float, so digits beyond
                // float precision are lost; for example, 0.1 comes back as the nearest float
                // value.
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes an object and a UnityEngine.Vector2, and takes no result.
        /// </summary>
        public void __Gen_Delegate_Imp567(object p0, UnityEngine.Vector2 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                // The Vector2 goes through its dedicated push method instead of PushAny.
                translator_.PushUnityEngineVector2(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// One object in; the result is converted to a Dictionary with object keys and GameObject
        /// values.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, UnityEngine.GameObject> __Gen_Delegate_Imp568(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); translator_.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // A null reply casts to a null dictionary, while a reply of any other type would
                // make the cast throw.
                System.Collections.Generic.Dictionary<object, UnityEngine.GameObject> __gen_ret = (System.Collections.Generic.Dictionary<object, UnityEngine.GameObject>)translator_.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, UnityEngine.GameObject>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// An object, an integer and a float in; nothing is returned.
        /// </summary>
        public void __Gen_Delegate_Imp569(object p0, int p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator_ = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference); 
                translator_.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Pops the handler, leaving the stack at the height it had before this call.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
    }
}

/*
 * Forwards C# delegate calls to a Lua function held by reference. Each method takes the Lua
 * environment's lock and pushes the error handler, the referenced function and its arguments onto
 * the Lua stack. It then runs the function in protected mode, converts at most one result to the
 * C# return type, and cuts the stack back to its height before the call. Every method uses the
 * class's luaEnv, errorFuncRef and luaReference in this same order of steps. They differ only in
 * how arguments are pushed and how the result is read. A Lua error becomes a C# exception before
 * any result is read.
 */
using System;
using System.Collections.Generic;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the referenced Lua function with an object, a Tornevex.BigInteger and an int, and
        /// returns its single result read back as Tornevex.BigInteger.
        /// </summary>
        public Tornevex.BigInteger __Gen_Delegate_Imp329(object p0, Tornevex.BigInteger p1, int p2)
        {
		        // The Lua state is one shared stack, so the whole push–call–read–reset sequence
		        // must run under the environment lock; two threads interleaving pushes would
		        // corrupt each other's argument slots.
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        // Pushes the error handler and returns its stack index; later offsets rest on
			        // it. Example: with 4 values already on the stack, the handler lands at 5, so
			        // errFunc is 5, the function goes to 6 and the arguments to 7, 8 and 9.
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            // The function must be pushed after the handler and before any argument, because
            // lua_pcall finds it just below the pushed arguments.
            LuaDLL.Lua.lua_getref(L, luaReference);
            // PushAny chooses how to represent the value from its runtime type, since the
            // parameter is typed only as object.
            translator.PushAny(L, p0);
            // The typed Push overload is picked at compile time from the static BigInteger type,
            // unlike PushAny for the object parameter.
            translator.Push(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            
            // The 3 here must equal the number of values pushed after the function. With fewer, an
            // argument would be taken as the function; with more, the function slot would be read
            // as an argument. The 1 asks Lua to pad or trim results to exactly one value.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            // A non-zero status means the Lua function raised an error. The stack top then holds
            // what the handler returned, not a result. Passing errFunc - 1 gives the pre-call
            // height. Because lock releases on exceptions, throwing here frees the lock too.
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        Tornevex.BigInteger __gen_ret;
            // After the call the function and its arguments are replaced by the single result,
            // which therefore sits where the function was: errFunc + 1 (6 in the example above).
            translator.Get(L, errFunc + 1, out __gen_ret);
            // Resetting to errFunc - 1 removes both the result and the error handler. In the
            // example the stack drops back to 4 values, so repeated calls do not grow it.
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Same call sequence with one object argument. The single Lua result is converted to a
        /// Dictionary keyed by object with Tornevex.Equip_info values.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.Equip_info> __Gen_Delegate_Imp330(object p0)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        // GetObject returns object, so the explicit cast is needed. A null result passes through
        // as null, but an object of another type would make the cast throw InvalidCastException
        // while the stack still holds the result.
        System.Collections.Generic.Dictionary<object, Tornevex.Equip_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.Equip_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.Equip_info>));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Like the first method, but both numeric arguments are plain ints pushed directly as Lua
        /// integers without going through the translator; the result is read back as
        /// Tornevex.BigInteger.
        /// </summary>
        public Tornevex.BigInteger __Gen_Delegate_Imp331(object p0, int p1, int p2)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            
            // Three arguments: the object and two integers, matching the three pushes above.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        Tornevex.BigInteger __gen_ret;
            translator.Get(L, errFunc + 1, out __gen_ret);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Four-argument variant: one object and three ints, still returning a Tornevex.BigInteger.
        /// </summary>
        public Tornevex.BigInteger __Gen_Delegate_Imp332(object p0, int p1, int p2, int p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            LuaDLL.Lua.xlua_pushinteger(L, p3);
            
            // Four values were pushed after the function, so the argument count is 4 here; adding
            // or removing a parameter means changing this number together with the pushes.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        Tornevex.BigInteger __gen_ret;
            translator.Get(L, errFunc + 1, out __gen_ret);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Delegate with no return value: the Lua function receives an object, two ints and a
        /// second object.
        /// </summary>
        public void __Gen_Delegate_Imp333(object p0, int p1, int p2, object p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            translator.PushAny(L, p3);
            
            // Zero expected results tells Lua to discard whatever the function returns, so nothing
            // is read from errFunc + 1 afterwards.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            // Even with no result, the reset is still required to pop the error handler pushed at
            // errFunc.
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		        }
        }
        
        /// <summary>
        /// Calls the Lua function with an object and three ints and returns its result as a C#
        /// string.
        /// </summary>
        public string __Gen_Delegate_Imp334(object p0, int p1, int p2, int p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            LuaDLL.Lua.xlua_pushinteger(L, p3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        // The string is read before the stack is reset, because after lua_settop the result slot
        // no longer exists. Under Lua's conversion rules a numeric result is turned into its text
        // form.
        string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Passes three objects through PushAny and reads the single result as a C# int.
        /// </summary>
        public int __Gen_Delegate_Imp335(object p0, object p1, object p2)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            translator.PushAny(L, p2);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        // xlua_tointeger reads the result slot in place; the value is copied into a local before
        // the reset so it survives the pop.
        int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// One object in, and the single Lua result is converted to a List of cs.FashionUnitInfo.
        /// </summary>
        public System.Collections.Generic.List<cs.FashionUnitInfo> __Gen_Delegate_Imp336(object p0)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        System.Collections.Generic.List<cs.FashionUnitInfo> __gen_ret = (System.Collections.Generic.List<cs.FashionUnitInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<cs.FashionUnitInfo>));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Passes an object and an int and returns one cs.FashionUnitInfo, converted with GetObject
        /// and cast like the collection results.
        /// </summary>
        public cs.FashionUnitInfo __Gen_Delegate_Imp337(object p0, int p1)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        // As with every GetObject result here, a null comes back as null, while a value of another
        // type makes the cast throw.
        cs.FashionUnitInfo __gen_ret = (cs.FashionUnitInfo)translator.GetObject(L, errFunc + 1, typeof(cs.FashionUnitInfo));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// One object in, and the result is converted to a Dictionary keyed by object with
        /// Tornevex.Festivity_info values.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.Festivity_info> __Gen_Delegate_Imp338(object p0)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        System.Collections.Generic.Dictionary<object, Tornevex.Festivity_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.Festivity_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.Festivity_info>));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Passes an object and two ints and converts the result to a List of object, so elements
        /// keep whatever C# form the translator gives them.
        /// </summary>
        public System.Collections.Generic.List<object> __Gen_Delegate_Imp339(object p0, int p1, int p2)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        System.Collections.Generic.List<object> __gen_ret = (System.Collections.Generic.List<object>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<object>));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Void delegate with four object arguments, each pushed with PushAny so its Lua form
        /// follows its runtime type.
        /// </summary>
        public void __Gen_Delegate_Imp340(object p0, object p1, object p2, object p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            translator.PushAny(L, p2);
            translator.PushAny(L, p3);
            
            // Four arguments and no results; the stack after the call holds only the handler and
            // what lay below it.
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		        }
        }
        
        /// <summary>
        /// Void delegate taking an object and a Tornevex.EM_FlySprite_Type value.
        /// </summary>
        public void __Gen_Delegate_Imp341(object p0, Tornevex.EM_FlySprite_Type p1)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            // The enum parameter goes through the typed Push overload chosen from its static type,
            // not through PushAny.
            translator.Push(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		        }
        }
        
        /// <summary>
        /// Same as the previous method with one more object before the enum, so three values follow
        /// the function.
        /// </summary>
        public void __Gen_Delegate_Imp342(object p0, object p1, Tornevex.EM_FlySprite_Type p2)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            translator.Push(L, p2);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		        }
        }
        
        /// <summary>
        /// Passes an object and a Tornevex.FunctionData.Em_Func value and returns the result as a
        /// string.
        /// </summary>
        public string __Gen_Delegate_Imp343(object p0, Tornevex.FunctionData.Em_Func p1)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Same arguments as the previous method, but the result is read as a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp344(object p0, Tornevex.FunctionData.Em_Func p1)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        // lua_toboolean follows Lua truth rules: only nil and false give false. A Lua number 0 or
        // an empty string therefore yields true, and a missing result, padded to nil, yields
        // false.
        bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Void counterpart of the two previous methods; it runs the Lua function only for its
        /// effects.
        /// </summary>
        public void __Gen_Delegate_Imp345(object p0, Tornevex.FunctionData.Em_Func p1)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
		        }
        }
        
        /// <summary>
        /// One object in, and the result is converted to a Dictionary from string to double.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, double> __Gen_Delegate_Imp346(object p0)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        System.Collections.Generic.Dictionary<string, double> __gen_ret = (System.Collections.Generic.Dictionary<string, double>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, double>));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// One object in, and the result is converted to a Dictionary keyed by object with
        /// Tornevex.Fuwen_info values.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.Fuwen_info> __Gen_Delegate_Imp347(object p0)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        System.Collections.Generic.Dictionary<object, Tornevex.Fuwen_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.Fuwen_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.Fuwen_info>));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Passes an object and three ints and reads the result as a double.
        /// </summary>
        public double __Gen_Delegate_Imp348(object p0, int p1, int p2, int p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            LuaDLL.Lua.xlua_pushinteger(L, p3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        // Under the Lua C API, lua_tonumber gives 0 when the result is neither a number nor a
        // string convertible to one, so a nil result returns 0 rather than throwing.
        double __gen_ret = LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Two-int variant of the previous method, also returning a double read with lua_tonumber.
        /// </summary>
        public double __Gen_Delegate_Imp349(object p0, int p1, int p2)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        double __gen_ret = LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Passes an object, two ints and another object and returns the result by Lua truth rules.
        /// </summary>
        public bool __Gen_Delegate_Imp350(object p0, int p1, int p2, object p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            translator.PushAny(L, p3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Like the previous method, but the last argument is a char instead of an object.
        /// </summary>
        public bool __Gen_Delegate_Imp351(object p0, int p1, int p2, char p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.xlua_pushinteger(L, p1);
            LuaDLL.Lua.xlua_pushinteger(L, p2);
            // The char converts implicitly to the integer parameter, so Lua receives its UTF-16
            // code value: 'A' arrives as 65, not as a one-character string.
            LuaDLL.Lua.xlua_pushinteger(L, p3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Takes two Tornevex.BigInteger values between two objects and returns a bool by Lua truth
        /// rules.
        /// </summary>
        public bool __Gen_Delegate_Imp352(object p0, Tornevex.BigInteger p1, Tornevex.BigInteger p2, object p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            // Both BigInteger values use the typed Push overload, in parameter order, so the Lua
            // function receives them as its second and third arguments.
            translator.Push(L, p1);
            translator.Push(L, p2);
            translator.PushAny(L, p3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Same as the previous method but ends with a char, which goes to Lua as its integer code.
        /// </summary>
        public bool __Gen_Delegate_Imp353(object p0, Tornevex.BigInteger p1, Tornevex.BigInteger p2, char p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.Push(L, p1);
            translator.Push(L, p2);
            LuaDLL.Lua.xlua_pushinteger(L, p3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Takes two longs between two objects and returns a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp354(object p0, long p1, long p2, object p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            // lua_pushint64 carries the full 64-bit value; pushing through the int-based call
            // would not accept a long without narrowing.
            LuaDLL.Lua.lua_pushint64(L, p1);
            LuaDLL.Lua.lua_pushint64(L, p2);
            translator.PushAny(L, p3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Long-based variant that ends with a char pushed as its integer code.
        /// </summary>
        public bool __Gen_Delegate_Imp355(object p0, long p1, long p2, char p3)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            LuaDLL.Lua.lua_pushint64(L, p1);
            LuaDLL.Lua.lua_pushint64(L, p2);
            LuaDLL.Lua.xlua_pushinteger(L, p3);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// One object in, and the result is converted to a List of Tornevex.Guide_info.
        /// </summary>
        public System.Collections.Generic.List<Tornevex.Guide_info> __Gen_Delegate_Imp356(object p0)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        System.Collections.Generic.List<Tornevex.Guide_info> __gen_ret = (System.Collections.Generic.List<Tornevex.Guide_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Tornevex.Guide_info>));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Passes two objects and converts the single result to Tornevex.GuildWarMap_info.
        /// </summary>
        public Tornevex.GuildWarMap_info __Gen_Delegate_Imp357(object p0, object p1)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        Tornevex.GuildWarMap_info __gen_ret = (Tornevex.GuildWarMap_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.GuildWarMap_info));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// One object in, and the result is converted to a Dictionary from string to
        /// Tornevex.GuildWarMap_info.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Tornevex.GuildWarMap_info> __Gen_Delegate_Imp358(object p0)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        System.Collections.Generic.Dictionary<string, Tornevex.GuildWarMap_info> __gen_ret = (System.Collections.Generic.Dictionary<string, Tornevex.GuildWarMap_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<string, Tornevex.GuildWarMap_info>));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// One object in, and the result is converted to a List of cs.GuildWarCitySimpleInfo.
        /// </summary>
        public System.Collections.Generic.List<cs.GuildWarCitySimpleInfo> __Gen_Delegate_Imp359(object p0)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        System.Collections.Generic.List<cs.GuildWarCitySimpleInfo> __gen_ret = (System.Collections.Generic.List<cs.GuildWarCitySimpleInfo>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<cs.GuildWarCitySimpleInfo>));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Passes two objects and converts the result to a single cs.GuildWarCitySimpleInfo.
        /// </summary>
        public cs.GuildWarCitySimpleInfo __Gen_Delegate_Imp360(object p0, object p1)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        cs.GuildWarCitySimpleInfo __gen_ret = (cs.GuildWarCitySimpleInfo)translator.GetObject(L, errFunc + 1, typeof(cs.GuildWarCitySimpleInfo));
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
        /// <summary>
        /// Passes two objects and returns the result as a 64-bit long.
        /// </summary>
        public long __Gen_Delegate_Imp361(object p0, object p1)
        {
		        lock (luaEnv.luaEnvLock)
		        {
			        System.IntPtr L = luaEnv.rawL;
			        int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
            ObjectTranslator translator = luaEnv.translator;
            LuaDLL.Lua.lua_getref(L, luaReference);
            translator.PushAny(L, p0);
            translator.PushAny(L, p1);
            
            int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
            if (__gen_error != 0)
                luaEnv.ThrowExceptionFromError(errFunc - 1);
        // lua_toint64 reads the result slot as a 64-bit integer, matching the long return type,
        // before the reset pops it.
        long __gen_ret = LuaDLL.Lua.lua_toint64(L, errFunc + 1);
            LuaDLL.Lua.lua_settop(L, errFunc - 1);
            return __gen_ret;
		        }
        }
        
    }
}

/*
 * Each method lets C# call one Lua function, the one held by luaReference, as if it were a typed
 * C# delegate. Every call takes the same steps. It takes the environment lock, then pushes the
 * error handler, the function and the converted arguments in that order. It then runs lua_pcall,
 * converts any single result back to the declared C# type, and sets the stack top back to its
 * starting height. All methods share luaEnv's raw state, translator and lock, and the errorFuncRef
 * and luaReference fields. The push order is fixed because lua_pcall finds the function directly
 * below its arguments and finds the handler by the index it is given. The methods differ only in
 * argument conversions, argument count and result type.
 */
namespace XLua
{
    using XLua;
    using UnityEngine;
    using System.Collections.Generic;
    using LuaAPI = XLua.LuaDLL.Lua;

    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the referenced Lua function with one enum argument and returns its single result
        /// as Tornevex.Horse_info. The steps here form the template that every other method in this
        /// class repeats with different pushes and conversions.
        /// </summary>
        public Tornevex.Horse_info __Gen_Delegate_Imp499(Tornevex.EM_HorseSKillType p0)
        {
            // The lock spans the whole push, call and pop sequence because the Lua stack is
            // shared. If another caller pushed values between these steps, the indices computed
            // from errFunc would point at the wrong slots.
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                // load_error_func leaves the error handler on the stack and returns its index, and
                // every later index is taken relative to it. For example, if errFunc comes back as
                // 4, the function goes to 5 and the argument to 6. After the call the result sits
                // at 5, and setting the top to 3 removes everything this method added.
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                // The function has to be pushed after the handler and before any argument, since
                // lua_pcall expects it directly beneath the arguments it is given.
                LuaAPI.lua_getref(L, luaReference);
                // translator.Push picks the conversion for the enum's declared type, so the Lua
                // side receives the translator's representation of the value rather than a raw C#
                // object.
                translator.Push(L, p0);
                
                // lua_pcall(L, 1, 1, errFunc) pops the function and its one argument and always
                // leaves exactly one value. A Lua function that returns nothing yields nil there,
                // and any extra return values are dropped.
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                // A nonzero status means the Lua function raised an error and the handler at
                // errFunc ran. The error path is given errFunc - 1, the stack height from before
                // the handler was pushed.
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The result is read at errFunc + 1, the slot the function occupied before
                // lua_pcall replaced it with the result. The cast throws InvalidCastException if
                // GetObject returns an object of some other type.
                Tornevex.Horse_info __gen_ret = (Tornevex.Horse_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Horse_info));
                // Setting the top to errFunc - 1 pops both the result and the handler, so the
                // caller sees the stack as it was on entry. Without this, every call would leave
                // two values behind.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument variant that returns the Lua result as a Dictionary keyed by object with
        /// Tornevex.Horse_info values. lua_pcall is told there are 0 arguments, so the function is
        /// the only value above the handler when it runs.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.Horse_info> __Gen_Delegate_Imp500()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // GetObject is asked for the dictionary type as a whole, so the translator decides
                // how a Lua value becomes the dictionary. If it returns null, the cast gives null
                // without throwing, because Dictionary is a reference type.
                System.Collections.Generic.Dictionary<object, Tornevex.Horse_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.Horse_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.Horse_info>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes one object argument and returns the single Lua result as Tornevex.CfgLang_info.
        /// The argument's conversion is chosen by its runtime type, not by a declared parameter
        /// type.
        /// </summary>
        public Tornevex.CfgLang_info __Gen_Delegate_Imp501(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // PushAny picks the conversion from the value's runtime type, so this one
                // parameter can carry numbers, strings or any other object the translator knows
                // how to push.
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.CfgLang_info __gen_ret = (Tornevex.CfgLang_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.CfgLang_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.Level_info. The int goes straight onto the
        /// stack through the Lua API, and the translator is used only to convert the result back.
        /// </summary>
        public Tornevex.Level_info __Gen_Delegate_Imp502(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // xlua_pushinteger writes the int directly as a Lua value. A p0 of 12 is seen by
                // the Lua function as the number 12, with no translator lookup involved.
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Level_info __gen_ret = (Tornevex.Level_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Level_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object-argument variant returning Tornevex.LoadingTip_info. It follows the same PushAny,
        /// one-argument, one-result pattern as the CfgLang_info method above.
        /// </summary>
        public Tornevex.LoadingTip_info __Gen_Delegate_Imp503(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.LoadingTip_info __gen_ret = (Tornevex.LoadingTip_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.LoadingTip_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument variant returning a Dictionary of Tornevex.LoadingTip_info keyed by
        /// object. It has the same shape as the Horse_info dictionary method.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.LoadingTip_info> __Gen_Delegate_Imp504()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                // With 0 arguments the function is at errFunc + 1 as the only value above the
                // handler, and the one result takes that same slot.
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<object, Tornevex.LoadingTip_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.LoadingTip_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.LoadingTip_info>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.MineDef_info. Only the result conversion
        /// differs from the Level_info method.
        /// </summary>
        public Tornevex.MineDef_info __Gen_Delegate_Imp505(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.MineDef_info __gen_ret = (Tornevex.MineDef_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.MineDef_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object-argument variant returning Tornevex.MineZone_info. The argument is pushed by
        /// runtime type through PushAny.
        /// </summary>
        public Tornevex.MineZone_info __Gen_Delegate_Imp506(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.MineZone_info __gen_ret = (Tornevex.MineZone_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.MineZone_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument variant returning a Dictionary of Tornevex.MineZone_info keyed by object.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.MineZone_info> __Gen_Delegate_Imp507()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // A null from GetObject passes through the cast unchanged. An object of any other
                // type makes the cast throw before the stack is trimmed.
                System.Collections.Generic.Dictionary<object, Tornevex.MineZone_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.MineZone_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.MineZone_info>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning a single Tornevex.Monster_info.
        /// </summary>
        public Tornevex.Monster_info __Gen_Delegate_Imp508(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Monster_info __gen_ret = (Tornevex.Monster_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Monster_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object-argument variant whose result is converted to a List of Tornevex.Monster_info
        /// rather than a single record.
        /// </summary>
        public System.Collections.Generic.List<Tornevex.Monster_info> __Gen_Delegate_Imp509(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The translator is asked for the List type itself, so turning a Lua value into
                // list elements is left entirely to GetObject. A null result stays null after the
                // cast.
                System.Collections.Generic.List<Tornevex.Monster_info> __gen_ret = (System.Collections.Generic.List<Tornevex.Monster_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<Tornevex.Monster_info>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same result type as the integer Monster_info method, but the argument is an object
        /// pushed through PushAny, so the Lua function may receive any value rather than only an
        /// int.
        /// </summary>
        public Tornevex.Monster_info __Gen_Delegate_Imp510(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Monster_info __gen_ret = (Tornevex.Monster_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Monster_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.Pet_info.
        /// </summary>
        public Tornevex.Pet_info __Gen_Delegate_Imp511(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Pet_info __gen_ret = (Tornevex.Pet_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Pet_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.Shop_info.
        /// </summary>
        public Tornevex.Shop_info __Gen_Delegate_Imp512(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Shop_info __gen_ret = (Tornevex.Shop_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Shop_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.ShopRandom_info.
        /// </summary>
        public Tornevex.ShopRandom_info __Gen_Delegate_Imp513(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.ShopRandom_info __gen_ret = (Tornevex.ShopRandom_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.ShopRandom_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two-integer variant returning Tornevex.Sign_info. Both ints are pushed directly through
        /// the Lua API.
        /// </summary>
        public Tornevex.Sign_info __Gen_Delegate_Imp514(int p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // p0 is pushed before p1, so the Lua function receives p0 as its first parameter.
                // Swapping these two lines would swap the arguments it sees.
                LuaAPI.xlua_pushinteger(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                // With 2 arguments and errFunc at 4, the function is at 5, p0 at 6 and p1 at 7.
                // After the call the result replaces them at 5, which is the slot read below.
                var err = LuaAPI.lua_pcall(L, 2, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Sign_info __gen_ret = (Tornevex.Sign_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Sign_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object-argument variant that also returns Tornevex.Sign_info, for calls made with a
        /// single value instead of two ints.
        /// </summary>
        public Tornevex.Sign_info __Gen_Delegate_Imp515(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Sign_info __gen_ret = (Tornevex.Sign_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Sign_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.Skill_info.
        /// </summary>
        public Tornevex.Skill_info __Gen_Delegate_Imp516(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Skill_info __gen_ret = (Tornevex.Skill_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Skill_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.SmLevel_info.
        /// </summary>
        public Tornevex.SmLevel_info __Gen_Delegate_Imp517(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.SmLevel_info __gen_ret = (Tornevex.SmLevel_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.SmLevel_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.Task_info.
        /// </summary>
        public Tornevex.Task_info __Gen_Delegate_Imp518(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Task_info __gen_ret = (Tornevex.Task_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Task_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Object-argument variant returning Tornevex.Url_info. The argument is pushed by its
        /// runtime type.
        /// </summary>
        public Tornevex.Url_info __Gen_Delegate_Imp519(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Url_info __gen_ret = (Tornevex.Url_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Url_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.Warpath_info.
        /// </summary>
        public Tornevex.Warpath_info __Gen_Delegate_Imp520(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Warpath_info __gen_ret = (Tornevex.Warpath_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Warpath_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.Weapon_info.
        /// </summary>
        public Tornevex.Weapon_info __Gen_Delegate_Imp521(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.Weapon_info __gen_ret = (Tornevex.Weapon_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.Weapon_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Integer-argument variant returning Tornevex.WeaponTask_info.
        /// </summary>
        public Tornevex.WeaponTask_info __Gen_Delegate_Imp522(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                LuaAPI.xlua_pushinteger(L, p0);
                
                var err = LuaAPI.lua_pcall(L, 1, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.WeaponTask_info __gen_ret = (Tornevex.WeaponTask_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.WeaponTask_info));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument variant returning bool. The translator is never fetched, because the
        /// result is read straight from the stack with the Lua API.
        /// </summary>
        public bool __Gen_Delegate_Imp523()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toboolean follows Lua truthiness, where only nil and false are false. A
                // returned 0 therefore becomes true, and a function that returns nothing is padded
                // with nil and gives false.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Void variant taking two Vector3 values. lua_pcall is asked for no results, so nothing is
        /// read back after the call.
        /// </summary>
        public void __Gen_Delegate_Imp524(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                // Each Vector3 goes through the translator's dedicated PushUnityEngineVector3
                // method, pushed in parameter order so the Lua function receives p0 then p1.
                translator.PushUnityEngineVector3(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                
                // A result count of 0 makes lua_pcall discard everything the function returns.
                // Only the handler is left above the caller's values, and the settop below removes
                // it.
                var err = LuaAPI.lua_pcall(L, 2, 0, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Void variant that adds a Color as the third argument after the two Vector3 values.
        /// </summary>
        public void __Gen_Delegate_Imp525(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Color p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushUnityEngineVector3(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                // The Color uses its own dedicated push method and must come after both vectors to
                // stay the Lua function's third parameter.
                translator.PushUnityEngineColor(L, p2);
                
                // The count 3 matches the three pushes above. A wrong count would make lua_pcall
                // treat one of the arguments as the function to call.
                var err = LuaAPI.lua_pcall(L, 3, 0, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Void variant that extends the previous one with a float as the fourth argument.
        /// </summary>
        public void __Gen_Delegate_Imp526(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Color p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushUnityEngineVector3(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                translator.PushUnityEngineColor(L, p2);
                // lua_pushnumber stores the float as a Lua number, so 0.5f arrives in Lua as 0.5.
                LuaAPI.lua_pushnumber(L, p3);
                
                var err = LuaAPI.lua_pcall(L, 4, 0, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Void variant with five arguments, the last a bool pushed through lua_pushboolean.
        /// </summary>
        public void __Gen_Delegate_Imp527(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Color p2, float p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushUnityEngineVector3(L, p0);
                translator.PushUnityEngineVector3(L, p1);
                translator.PushUnityEngineColor(L, p2);
                LuaAPI.lua_pushnumber(L, p3);
                LuaAPI.lua_pushboolean(L, p4);
                
                // The count 5 must equal the pushes p0 through p4. Adding or removing a push
                // without changing this number would misplace the function on the stack.
                var err = LuaAPI.lua_pcall(L, 5, 0, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Void variant that passes one fixed object and then spreads each element of p1 as its own
        /// Lua argument, so the Lua function sees a flat argument list rather than an array.
        /// </summary>
        public void __Gen_Delegate_Imp528(object p0, object[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                // A null array contributes no arguments, the same as an empty one. Only the
                // elements are pushed, each through PushAny, and never the array itself.
                if(p1 != null)
                {
                    for(int __gen_i = 0; __gen_i < p1.Length; __gen_i++)
                    {
                        translator.PushAny(L, p1[__gen_i]);
                    }
                }
                
                // The argument count is recomputed to match what was pushed. A p1 of length 3
                // gives 1 + 3 = 4 arguments, and a null p1 gives 1.
                var err = LuaAPI.lua_pcall(L, 1 + (p1==null?0:p1.Length), 0, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Void variant with two fixed arguments, an object and an int, followed by every element
        /// of p2 spread as separate Lua arguments.
        /// </summary>
        public void __Gen_Delegate_Imp529(object p0, int p1, object[] p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                // The null check keeps the loop from reading Length on a missing array. In that
                // case only the two fixed arguments are passed.
                if(p2 != null)
                {
                    for(int __gen_i = 0; __gen_i < p2.Length; __gen_i++)
                    {
                        translator.PushAny(L, p2[__gen_i]);
                    }
                }
                
                // Two fixed arguments plus the spread elements. A p2 of length 2 gives 2 + 2 = 4
                // arguments, and a null p2 gives 2.
                var err = LuaAPI.lua_pcall(L, 2 + (p2==null?0:p2.Length), 0, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaAPI.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Zero-argument variant returning Tornevex.UIRoot converted from the Lua result.
        /// </summary>
        public Tornevex.UIRoot __Gen_Delegate_Imp530()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.UIRoot __gen_ret = (Tornevex.UIRoot)translator.GetObject(L, errFunc + 1, typeof(Tornevex.UIRoot));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument variant returning Tornevex.UIPanel.
        /// </summary>
        public Tornevex.UIPanel __Gen_Delegate_Imp531()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.UIPanel __gen_ret = (Tornevex.UIPanel)translator.GetObject(L, errFunc + 1, typeof(Tornevex.UIPanel));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument variant returning Tornevex.LayerUI.
        /// </summary>
        public Tornevex.LayerUI __Gen_Delegate_Imp532()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.LayerUI __gen_ret = (Tornevex.LayerUI)translator.GetObject(L, errFunc + 1, typeof(Tornevex.LayerUI));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument variant returning Tornevex.LayerPop.
        /// </summary>
        public Tornevex.LayerPop __Gen_Delegate_Imp533()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.LayerPop __gen_ret = (Tornevex.LayerPop)translator.GetObject(L, errFunc + 1, typeof(Tornevex.LayerPop));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Zero-argument variant returning Tornevex.LayerSys. It uses the same stack layout as the
        /// other no-argument methods, with the result read at errFunc + 1.
        /// </summary>
        public Tornevex.LayerSys __Gen_Delegate_Imp534()
        {
            lock (luaEnv.luaEnvLock)
            {
                var L = luaEnv.rawL;
                var errFunc = LuaAPI.load_error_func(L, errorFuncRef);
                var translator = luaEnv.translator;
                LuaAPI.lua_getref(L, luaReference);
                
                var err = LuaAPI.lua_pcall(L, 0, 1, errFunc);
                if(err != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.LayerSys __gen_ret = (Tornevex.LayerSys)translator.GetObject(L, errFunc + 1, typeof(Tornevex.LayerSys));
                // The top is reset only after the result has been converted, because the
                // conversion reads the value from the stack slot that this line removes.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
    }
}

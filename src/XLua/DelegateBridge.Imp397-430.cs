/*
 * Each method runs one Lua function, held by the registry reference luaReference, as a typed C#
 * method. It locks the shared Lua environment, pushes an error handler, the function and the
 * arguments, and runs lua_pcall. A Lua error becomes a C# exception; otherwise at most one result
 * is converted to the declared return type and the stack is reset. Arguments of type object go
 * through PushAny, enums and BigInteger through the typed Push overload, int through
 * xlua_pushinteger and long through lua_pushint64. Every method keeps the same order of steps, and
 * the stack arithmetic around errFunc depends on that order, so a change to one step must keep the
 * others in line.
 */
using System;
using System.Collections.Generic;
using XLua;
using System.Runtime.CompilerServices;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Calls the Lua function with two values of any type and converts its single result to
        /// HttpServerData. Neither argument is checked here; each is handed to PushAny, which
        /// chooses the Lua form from the value's runtime type.
        /// </summary>
        public Tornevex.HttpServerData __Gen_Delegate_Imp397(object p0, object p1)
        {
            // Every access to the Lua state is serialized on luaEnvLock because one lua_State
            // cannot be driven from two threads at once. The lock spans every push, the call and
            // the final stack reset, so no other thread sees a half-built call frame or a stack
            // left out of balance.
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                // load_error_func pushes the error handler named by errorFuncRef and returns its
                // stack index, and every later index is counted from it. With 3 values already on
                // the stack, errFunc is 4, the function goes to 5, and p0 and p1 go to 6 and 7.
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                // The Lua function must sit directly above the handler and below the arguments,
                // because lua_pcall finds the function just under the nargs values it is told
                // about.
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                // nargs 2 matches the two pushes above. nresults 1 makes Lua leave exactly one
                // value, padding with nil if the function returns nothing and dropping any extras.
                // Passing errFunc as the handler index lets the handler run on the failing stack
                // before it unwinds.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                // A nonzero status means the Lua call raised an error. ThrowExceptionFromError
                // receives errFunc - 1, the stack height before this method pushed anything, and
                // throws, so the lines below run only after a successful call.
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // After the call the function and its arguments are gone, and the single result
                // sits in the function's old slot. That slot is errFunc + 1 (5 in the example),
                // which is why the read uses that index rather than the top.
                Tornevex.HttpServerData __gen_ret = (Tornevex.HttpServerData)translator.GetObject(L, errFunc + 1, typeof(Tornevex.HttpServerData));
                // Setting the top to errFunc - 1 pops both the result and the handler, returning
                // the stack to its height on entry (3 in the example). The result was converted
                // before this pop, so the return value does not depend on the slot.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same sequence with three arguments: an object, then two ints that xlua_pushinteger
        /// pushes as Lua integers in the order p1, p2. The result is converted to MineZone_info.
        /// </summary>
        public Tornevex.MineZone_info __Gen_Delegate_Imp398(object p0, int p1, int p2)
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
                
                // nargs must equal the number of pushes after lua_getref, here 3. A mismatch would
                // make lua_pcall treat an argument as the function or pass one argument too few.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // GetObject receives the target type MineZone_info so the translator knows which
                // conversion to apply to the Lua value. The explicit cast then gives the value its
                // static type.
                Tornevex.MineZone_info __gen_ret = (Tornevex.MineZone_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.MineZone_info));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and one int and returns MineDef_info. Only the argument count and the
        /// target type differ from Imp398, so nargs drops to 2.
        /// </summary>
        public Tornevex.MineDef_info __Gen_Delegate_Imp399(object p0, int p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.MineDef_info __gen_ret = (Tornevex.MineDef_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.MineDef_info));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Same argument shape as Imp399, an object and an int. The result is converted to MineInfo
        /// instead.
        /// </summary>
        public cs.MineInfo __Gen_Delegate_Imp400(object p0, int p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                cs.MineInfo __gen_ret = (cs.MineInfo)translator.GetObject(L, errFunc + 1, typeof(cs.MineInfo));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Passes the BigInteger through translator.Push, the overload typed for that struct,
        /// rather than PushAny. The answer is read as a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp401(object p0, Tornevex.BigInteger p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_toboolean follows Lua truth rules: only nil and false read as false. A Lua
                // function returning 0 or an empty string therefore yields true here, and so does
                // a function that returns nothing, because nresults 1 pads it with nil… no, a
                // missing result is nil and reads as false.
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One-argument call whose result is converted by the translator to a Dictionary keyed by
        /// object with Pet_info values.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.Pet_info> __Gen_Delegate_Imp402(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                // With a single argument nargs is 1, so the frame from errFunc upward is handler,
                // function, p0.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<object, Tornevex.Pet_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.Pet_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.Pet_info>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Uses three push paths in one call: PushAny for the object, the typed Push for the
        /// AttributeType enum and xlua_pushinteger for the int. The Lua function receives them in
        /// that order.
        /// </summary>
        public double __Gen_Delegate_Imp403(object p0, Tornevex.AttributeType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // lua_tonumber reads the result as a double. A result that is neither a number nor
                // a numeric string reads as 0 instead of raising an error, so 0 can mean either a
                // real zero or an unconvertible value.
                double __gen_ret = LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an int and converts the result to PartnerStatusInfo. The stack frame
        /// is the same as in Imp400.
        /// </summary>
        public cs.PartnerStatusInfo __Gen_Delegate_Imp404(object p0, int p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                cs.PartnerStatusInfo __gen_ret = (cs.PartnerStatusInfo)translator.GetObject(L, errFunc + 1, typeof(cs.PartnerStatusInfo));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The Lua side receives p0, p1, p2 exactly in push order: object, int, object. Swapping
        /// two push lines would swap the Lua parameters without any error.
        /// </summary>
        public Tornevex.ItemDetailInfo __Gen_Delegate_Imp405(object p0, int p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.ItemDetailInfo __gen_ret = (Tornevex.ItemDetailInfo)translator.GetObject(L, errFunc + 1, typeof(Tornevex.ItemDetailInfo));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two object arguments, both through PushAny. The single result is converted to
        /// PVPRoleInfo.
        /// </summary>
        public Tornevex.PVPRoleInfo __Gen_Delegate_Imp406(object p0, object p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.PVPRoleInfo __gen_ret = (Tornevex.PVPRoleInfo)translator.GetObject(L, errFunc + 1, typeof(Tornevex.PVPRoleInfo));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes the CheatType enum with the typed Push and reads the result as a string.
        /// </summary>
        public string __Gen_Delegate_Imp407(object p0, Tornevex.CheatType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The string is read before the settop below, because popping first would leave
                // nothing meaningful at errFunc + 1 to read.
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Two int arguments and no object. The BigInteger result is filled through translator.Get
        /// with an out parameter, the typed path for that struct, instead of GetObject plus a cast.
        /// </summary>
        public Tornevex.BigInteger __Gen_Delegate_Imp408(int p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // Declaration and Get share one line. The out parameter definitely assigns
                // __gen_ret before the return below.
                Tornevex.BigInteger __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument. The result is converted to a Dictionary keyed by object with
        /// Shop_info values.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.Shop_info> __Gen_Delegate_Imp409(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<object, Tornevex.Shop_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.Shop_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.Shop_info>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument. The single result is converted to ChargeLevel_info through
        /// GetObject and a cast.
        /// </summary>
        public Tornevex.ChargeLevel_info __Gen_Delegate_Imp410(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.ChargeLevel_info __gen_ret = (Tornevex.ChargeLevel_info)translator.GetObject(L, errFunc + 1, typeof(Tornevex.ChargeLevel_info));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument. The result is converted to a Dictionary keyed by object with
        /// ShopRandom_info values.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.ShopRandom_info> __Gen_Delegate_Imp411(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<object, Tornevex.ShopRandom_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.ShopRandom_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.ShopRandom_info>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument. The result is converted to a Dictionary keyed by object with
        /// Skill_info values.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.Skill_info> __Gen_Delegate_Imp412(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.Dictionary<object, Tornevex.Skill_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.Skill_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.Skill_info>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and two ints, like Imp398, but converts the result to a List&lt;int&gt;.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp413(object p0, int p1, int p2)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes the EM_AltarType enum with the typed Push and reads the result as an int through
        /// xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp414(object p0, cs.EM_AltarType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // xlua_tointeger reads the result slot directly as a C# int, with no translator
                // step.
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Has no return value. It passes an object, an EM_AltarType and an int for their effect on
        /// the Lua side.
        /// </summary>
        public void __Gen_Delegate_Imp415(object p0, cs.EM_AltarType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                // nresults 0 discards whatever the Lua function returns. After a successful call
                // only the handler remains above the stack height on entry.
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // With no result to read, this settop only removes the handler at errFunc.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Has no return value and passes an object and an EM_AltarType. nargs is 2 and nresults is
        /// 0.
        /// </summary>
        public void __Gen_Delegate_Imp416(object p0, cs.EM_AltarType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// One object argument. The result is read as EM_AltarType through translator.Get.
        /// </summary>
        public cs.EM_AltarType __Gen_Delegate_Imp417(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // The enum is read through the typed Get overload for EM_AltarType, so there is no
                // cast of a GetObject result.
                cs.EM_AltarType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Returns object: GetObject with typeof(object) lets the translator pick the C# form that
        /// matches the Lua value, so no cast follows.
        /// </summary>
        public object __Gen_Delegate_Imp418(object p0, cs.EM_AltarType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                object __gen_ret = translator.GetObject(L, errFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an EM_AltarType and converts the result to AltarInfo.
        /// </summary>
        public cs.AltarInfo __Gen_Delegate_Imp419(object p0, cs.EM_AltarType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                cs.AltarInfo __gen_ret = (cs.AltarInfo)translator.GetObject(L, errFunc + 1, typeof(cs.AltarInfo));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an EM_AltarType and converts the result to a List&lt;int&gt;. Imp413
        /// produces the same result type from two ints instead of an enum.
        /// </summary>
        public System.Collections.Generic.List<int> __Gen_Delegate_Imp420(object p0, cs.EM_AltarType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                System.Collections.Generic.List<int> __gen_ret = (System.Collections.Generic.List<int>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<int>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Has no return value. It pushes object, enum, object, the typed Push sitting between two
        /// PushAny calls, with nresults 0.
        /// </summary>
        public void __Gen_Delegate_Imp421(object p0, cs.EM_AltarType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
        }
        
        /// <summary>
        /// Same three arguments as Imp421, but nresults is 1 and the result is read with
        /// lua_toboolean.
        /// </summary>
        public bool __Gen_Delegate_Imp422(object p0, cs.EM_AltarType p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                translator.PushAny(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an EM_AltarType and returns a BigInteger through the out-parameter
        /// Get.
        /// </summary>
        public Tornevex.BigInteger __Gen_Delegate_Imp423(object p0, cs.EM_AltarType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.BigInteger __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an EM_AltarType and returns a bool under the same truth rules as
        /// Imp401.
        /// </summary>
        public bool __Gen_Delegate_Imp424(object p0, cs.EM_AltarType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Adds an int to the Imp423 arguments, so nargs is 3. The BigInteger is still read through
        /// Get.
        /// </summary>
        public Tornevex.BigInteger __Gen_Delegate_Imp425(object p0, cs.EM_AltarType p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                LuaDLL.Lua.xlua_pushinteger(L, p2);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.BigInteger __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Takes an object and an EM_AltarType and reads the result with lua_tonumber, so an
        /// unconvertible result becomes 0.
        /// </summary>
        public double __Gen_Delegate_Imp426(object p0, cs.EM_AltarType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                double __gen_ret = LuaDLL.Lua.lua_tonumber(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an EM_FightType and reads back an EM_AltarType. Imp428 goes in the opposite
        /// direction between the same two enums.
        /// </summary>
        public cs.EM_AltarType __Gen_Delegate_Imp427(object p0, cs.EM_FightType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                cs.EM_AltarType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Pushes an EM_AltarType and reads an EM_FightType through the typed Get overload.
        /// </summary>
        public cs.EM_FightType __Gen_Delegate_Imp428(object p0, cs.EM_AltarType p1)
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
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                cs.EM_FightType __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// The first argument is a long, pushed with lua_pushint64 rather than xlua_pushinteger,
        /// and the result is a BigInteger.
        /// </summary>
        public Tornevex.BigInteger __Gen_Delegate_Imp429(long p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                // A value such as 5000000000 does not fit the int parameter of xlua_pushinteger.
                // lua_pushint64 carries the full 64-bit value to Lua.
                LuaDLL.Lua.lua_pushint64(L, p0);
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                Tornevex.BigInteger __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// One object argument. The result is converted to a Dictionary keyed by object with
        /// Task_info values.
        /// </summary>
        public System.Collections.Generic.Dictionary<object, Tornevex.Task_info> __Gen_Delegate_Imp430(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.load_error_func(L, errorFuncRef);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushAny(L, p0);
                
                int __gen_error = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if(__gen_error != 0)
                    luaEnv.ThrowExceptionFromError(errFunc - 1);
                // As in every method, the conversion happens before settop, and the cast keeps the
                // static type the method declares.
                System.Collections.Generic.Dictionary<object, Tornevex.Task_info> __gen_ret = (System.Collections.Generic.Dictionary<object, Tornevex.Task_info>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<object, Tornevex.Task_info>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
        }
        
    }
    
}

/*
 * Bridges C# delegate signatures to one Lua function held by reference, with every method running
 * the same call sequence under the environment's lock. Each method loads the error handler and
 * pushes the referenced function. It then pushes its arguments left to right, either through the
 * translator or with a typed Lua push, and runs lua_pcall with a fixed argument and result count.
 * A nonzero status goes to ThrowExceptionFromError. Otherwise results are read starting just above
 * the handler slot, and the stack is cut back to its height before the call. All methods share
 * rawL, translator, luaReference and errorFuncRef from the instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Tornevex;
using UnityEngine;
using UnityEngine.SceneManagement;
using XLua;

namespace XLua
{
	public partial class DelegateBridge : DelegateBridgeBase
	{
		/// <summary>
		/// Passes an object, a Scene and a LoadSceneMode to the Lua function and expects nothing
		/// back; the steps here are the template every other method in the class repeats.
		/// </summary>
		public void __Gen_Delegate_Imp189(object p0, Scene p1, LoadSceneMode p2)
		{
			// Every method here takes the same luaEnvLock before touching rawL, so two threads
			// calling bridges of one environment run their pushes, call and pops one after another
			// rather than interleaving on the shared Lua stack.
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				// errFunc is the stack index where the error handler now sits, so the stack held
				// errFunc - 1 values before this call. Example: with 3 values already on the
				// stack, the handler lands at 4, the Lua function at 5 and the three arguments at
				// 6, 7 and 8.
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				// The function must be pushed after the handler and before any argument, because
				// lua_pcall takes the function from the slot just below its arguments.
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				// p0 is pushed first, so it becomes the first parameter on the Lua side; PushAny
				// picks its conversion from the runtime type of the object.
				translator.PushAny(l, p0);
				// Scene and LoadSceneMode go through translator.Push, whose overload C# picks from
				// the static type of each argument.
				translator.Push(l, p1);
				translator.Push(l, p2);
				// Three arguments and zero results. On success pcall removes the function and its
				// arguments, leaving the stack top at errFunc; errFunc is also passed as the
				// handler index.
				int num = LuaDLL.Lua.lua_pcall(l, 3, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					// The error path receives errFunc - 1, the stack height from before the
					// handler was loaded, which is the same height the success path restores
					// below.
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// Dropping back to errFunc - 1 removes the handler and anything left above it, so
				// a successful call leaves the Lua stack as it found it.
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public AsyncOperation __Gen_Delegate_Imp190(object p0, object p1)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				// One result is requested. Lua pads a missing return with nil and drops extras, so
				// exactly one value sits at errFunc + 1, the slot the function used to occupy.
				int num = LuaDLL.Lua.lua_pcall(l, 2, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// The result must be read before lua_settop pops it. GetObject converts the Lua
				// value at that slot toward AsyncOperation, and the cast applies to whatever it
				// returns.
				AsyncOperation result = (AsyncOperation)translator.GetObject(l, errFunc + 1, typeof(AsyncOperation));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		/// <summary>
		/// Same one-argument, one-result pattern as the AsyncOperation bridge above, here
		/// converting the returned value to Timer.
		/// </summary>
		public Timer __Gen_Delegate_Imp191(object p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// Read from errFunc + 1 while the slot still exists, since the settop on the next
				// line discards it.
				Timer result = (Timer)translator.GetObject(l, errFunc + 1, typeof(Timer));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public void __Gen_Delegate_Imp192(object p0, object p1, long p2, object p3, bool p4)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				// The long goes through lua_pushint64, a separate push from the lua_pushnumber
				// used for floating values elsewhere in this class.
				LuaDLL.Lua.lua_pushint64(l, p2);
				translator.PushAny(l, p3);
				// lua_pushboolean makes the fifth argument a Lua boolean.
				LuaDLL.Lua.lua_pushboolean(l, p4);
				// The count 5 must equal the number of pushes made after the function; a mismatch
				// would make pcall take the wrong slot as the function.
				int num = LuaDLL.Lua.lua_pcall(l, 5, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public Timer __Gen_Delegate_Imp193(object p0, object p1, double p2, object p3, bool p4)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				// The double goes straight to lua_pushnumber as the third Lua parameter.
				LuaDLL.Lua.lua_pushnumber(l, p2);
				translator.PushAny(l, p3);
				LuaDLL.Lua.lua_pushboolean(l, p4);
				// Five arguments and one result, so the Timer comes back at errFunc + 1.
				int num = LuaDLL.Lua.lua_pcall(l, 5, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				Timer result = (Timer)translator.GetObject(l, errFunc + 1, typeof(Timer));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public Timer __Gen_Delegate_Imp194(object p0, object p1, int p2, object p3)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				// The int uses xlua_pushinteger while the object after it uses PushAny, so the Lua
				// side sees object, object, integer, object in that order.
				LuaDLL.Lua.xlua_pushinteger(l, p2);
				translator.PushAny(l, p3);
				int num = LuaDLL.Lua.lua_pcall(l, 4, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				Timer result = (Timer)translator.GetObject(l, errFunc + 1, typeof(Timer));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public int __Gen_Delegate_Imp195(object p0, DateTime p1)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				// The DateTime goes through a translator.Push overload chosen at compile time from
				// its static type.
				translator.Push(l, p1);
				int num = LuaDLL.Lua.lua_pcall(l, 2, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// The int result is read with xlua_tointeger straight from the Lua stack, without
				// the translator.
				int result = LuaDLL.Lua.xlua_tointeger(l, errFunc + 1);
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public DateTime __Gen_Delegate_Imp196(int p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				// The translator is fetched even though the only argument is a plain integer,
				// because the DateTime result is read through it.
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				LuaDLL.Lua.xlua_pushinteger(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				DateTime result;
				// Get<DateTime> fills result through an out parameter from the slot at errFunc +
				// 1, and this must happen before settop pops that slot.
				translator.Get<DateTime>(l, errFunc + 1, out result);
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		/// <summary>
		/// UnityEngine.Camera is written fully qualified, so the Unity type is meant here
		/// regardless of any other imported namespace.
		/// </summary>
		public UnityEngine.Camera __Gen_Delegate_Imp197(object p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				UnityEngine.Camera result = (UnityEngine.Camera)translator.GetObject(l, errFunc + 1, typeof(UnityEngine.Camera));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		/// <summary>
		/// Returns the Lua result converted toward the non-generic ArrayList from
		/// System.Collections; otherwise the steps match the other single-object getters.
		/// </summary>
		public ArrayList __Gen_Delegate_Imp198(object p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				ArrayList result = (ArrayList)translator.GetObject(l, errFunc + 1, typeof(ArrayList));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public HoldGroundPet __Gen_Delegate_Imp199(object p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// The cast to HoldGroundPet follows GetObject's conversion of the one returned
				// slot.
				HoldGroundPet result = (HoldGroundPet)translator.GetObject(l, errFunc + 1, typeof(HoldGroundPet));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public void __Gen_Delegate_Imp200(object p0, int p1, object p2)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				// The int sits between two objects, so the Lua function receives object, integer,
				// object.
				LuaDLL.Lua.xlua_pushinteger(l, p1);
				translator.PushAny(l, p2);
				int num = LuaDLL.Lua.lua_pcall(l, 3, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public Vector3 __Gen_Delegate_Imp201(object p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				Vector3 result;
				// Vector3 is read through a non-generic Get overload with an out parameter, unlike
				// the generic Get<T> used for DateTime and BigInteger.
				translator.Get(l, errFunc + 1, out result);
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public void __Gen_Delegate_Imp202(object p0, object p1, int p2, Vector3 p3)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				LuaDLL.Lua.xlua_pushinteger(l, p2);
				// The Vector3 goes through the dedicated PushUnityEngineVector3 rather than
				// PushAny.
				translator.PushUnityEngineVector3(l, p3);
				// Four pushes after the function match the count of 4, and zero results are
				// requested.
				int num = LuaDLL.Lua.lua_pcall(l, 4, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public void __Gen_Delegate_Imp203(object p0, PET_SKILL_TYPE p1)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				// PET_SKILL_TYPE goes through a typed Push overload chosen from its static type,
				// as Scene and LoadSceneMode do in the first method.
				translator.Push(l, p1);
				int num = LuaDLL.Lua.lua_pcall(l, 2, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public HoldGroundMonster __Gen_Delegate_Imp204(object p0, Vector3 p1, Quaternion p2, object p3)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushUnityEngineVector3(l, p1);
				// Position and then rotation use their dedicated Vector3 and Quaternion pushes, so
				// they become the second and third Lua parameters.
				translator.PushUnityEngineQuaternion(l, p2);
				translator.PushAny(l, p3);
				int num = LuaDLL.Lua.lua_pcall(l, 4, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// One result is read from errFunc + 1 and cast to HoldGroundMonster before the
				// stack is trimmed.
				HoldGroundMonster result = (HoldGroundMonster)translator.GetObject(l, errFunc + 1, typeof(HoldGroundMonster));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public HoldGroundSkill __Gen_Delegate_Imp205(object p0, PET_SKILL_TYPE p1)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.Push(l, p1);
				int num = LuaDLL.Lua.lua_pcall(l, 2, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// Takes the same arguments as the void PET_SKILL_TYPE bridge above, but requests
				// one result and converts it toward HoldGroundSkill.
				HoldGroundSkill result = (HoldGroundSkill)translator.GetObject(l, errFunc + 1, typeof(HoldGroundSkill));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public BigInteger __Gen_Delegate_Imp206(object p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				BigInteger result;
				// The BigInteger result is filled through Get<BigInteger>, the same generic path
				// used for DateTime.
				translator.Get<BigInteger>(l, errFunc + 1, out result);
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public void __Gen_Delegate_Imp207(object p0, BigInteger p1)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				// BigInteger goes in through a typed translator.Push, matching the Get<BigInteger>
				// used to read it back in the method before.
				translator.Push(l, p1);
				int num = LuaDLL.Lua.lua_pcall(l, 2, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public void __Gen_Delegate_Imp208(object p0, Vector3 p1, Quaternion p2, object p3)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushUnityEngineVector3(l, p1);
				translator.PushUnityEngineQuaternion(l, p2);
				translator.PushAny(l, p3);
				// Takes the same four arguments as the HoldGroundMonster bridge, but with zero
				// results, so nothing is read before the stack is trimmed.
				int num = LuaDLL.Lua.lua_pcall(l, 4, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public void __Gen_Delegate_Imp209(object p0, MODEL_ANIMATION p1)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				// MODEL_ANIMATION goes through a typed Push overload, like the other non-object
				// arguments pushed via the translator.
				translator.Push(l, p1);
				int num = LuaDLL.Lua.lua_pcall(l, 2, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public void __Gen_Delegate_Imp210(object p0, object p1, Vector3 p2, Quaternion p3, object p4)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				translator.PushUnityEngineVector3(l, p2);
				translator.PushUnityEngineQuaternion(l, p3);
				translator.PushAny(l, p4);
				// Five arguments (two objects, a Vector3, a Quaternion and a final object) match
				// the five pushes above.
				int num = LuaDLL.Lua.lua_pcall(l, 5, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public void __Gen_Delegate_Imp211(object p0, float p1, float p2)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				// The two floats are pushed with lua_pushnumber in order, becoming the second and
				// third Lua parameters.
				LuaDLL.Lua.lua_pushnumber(l, p1);
				LuaDLL.Lua.lua_pushnumber(l, p2);
				int num = LuaDLL.Lua.lua_pcall(l, 3, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public SpeedInfo __Gen_Delegate_Imp212(object p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// A SpeedInfo result comes from GetObject and the cast applies to whatever it
				// returns for the slot.
				SpeedInfo result = (SpeedInfo)translator.GetObject(l, errFunc + 1, typeof(SpeedInfo));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public bool __Gen_Delegate_Imp213(object p0, object p1, float p2, bool p3, bool p4)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				LuaDLL.Lua.lua_pushnumber(l, p2);
				LuaDLL.Lua.lua_pushboolean(l, p3);
				// Two boolean pushes in a row make the fourth and fifth Lua parameters.
				LuaDLL.Lua.lua_pushboolean(l, p4);
				int num = LuaDLL.Lua.lua_pcall(l, 5, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// lua_toboolean follows Lua truthiness, where only nil and false count as false. A
				// Lua function returning 0 therefore yields true, while one returning nothing
				// yields false through the padded nil.
				bool result = LuaDLL.Lua.lua_toboolean(l, errFunc + 1);
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public string __Gen_Delegate_Imp214(object p0, bool p1, BigInteger p2)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				// The bool comes second and the BigInteger third on the Lua side.
				LuaDLL.Lua.lua_pushboolean(l, p1);
				translator.Push(l, p2);
				int num = LuaDLL.Lua.lua_pcall(l, 3, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// The string is read with lua_tostring from errFunc + 1 while the slot is still on
				// the stack, before settop removes it.
				string result = LuaDLL.Lua.lua_tostring(l, errFunc + 1);
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public BigInteger __Gen_Delegate_Imp215(object p0, object p1, out bool p2)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				// Two results are requested, so Lua's first return lands at errFunc + 1 and its
				// second at errFunc + 2, with nil filling any missing one.
				int num = LuaDLL.Lua.lua_pcall(l, 2, 2, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// The second Lua return becomes the out flag. If the Lua function returns only one
				// value, the padded nil makes p2 false.
				p2 = LuaDLL.Lua.lua_toboolean(l, errFunc + 2);
				BigInteger result;
				// The first Lua return is the BigInteger result, and both reads must happen before
				// settop pops the two slots.
				translator.Get<BigInteger>(l, errFunc + 1, out result);
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public AudioSource __Gen_Delegate_Imp216(object p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// An AudioSource result is obtained the same way as the other single-object
				// getters.
				AudioSource result = (AudioSource)translator.GetObject(l, errFunc + 1, typeof(AudioSource));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public c_effect __Gen_Delegate_Imp217(object p0, object p1, bool p2, float p3)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				LuaDLL.Lua.lua_pushboolean(l, p2);
				// Argument order on the Lua side is object, object, boolean, number.
				LuaDLL.Lua.lua_pushnumber(l, p3);
				int num = LuaDLL.Lua.lua_pcall(l, 4, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// The one result is converted toward c_effect from errFunc + 1.
				c_effect result = (c_effect)translator.GetObject(l, errFunc + 1, typeof(c_effect));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public int __Gen_Delegate_Imp218()
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				// No translator is fetched in this method, because nothing is pushed through it
				// and the integer result is read directly. The function pushed here is the only
				// value above the handler, so pcall gets an argument count of 0.
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				int num = LuaDLL.Lua.lua_pcall(l, 0, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// With zero arguments the result still lands at errFunc + 1, where the function
				// was.
				int result = LuaDLL.Lua.xlua_tointeger(l, errFunc + 1);
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public c_effect __Gen_Delegate_Imp219(object p0, object p1, Vector3 p2, Quaternion p3, float p4)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				translator.PushUnityEngineVector3(l, p2);
				translator.PushUnityEngineQuaternion(l, p3);
				// The float comes last, after the position and rotation pushes, making five
				// arguments in all.
				LuaDLL.Lua.lua_pushnumber(l, p4);
				int num = LuaDLL.Lua.lua_pcall(l, 5, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// This uses the same c_effect conversion as the four-argument bridge above.
				c_effect result = (c_effect)translator.GetObject(l, errFunc + 1, typeof(c_effect));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public FireEffectConfig __Gen_Delegate_Imp220(object p0)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				int num = LuaDLL.Lua.lua_pcall(l, 1, 1, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				// Converts the single result toward FireEffectConfig; otherwise the steps match
				// the other one-object getters.
				FireEffectConfig result = (FireEffectConfig)translator.GetObject(l, errFunc + 1, typeof(FireEffectConfig));
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
				return result;
			}
		}

		public void __Gen_Delegate_Imp221(object p0, object p1, int p2, float p3)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				LuaDLL.Lua.xlua_pushinteger(l, p2);
				// Integer then number, so the Lua function receives object, object, integer,
				// number.
				LuaDLL.Lua.lua_pushnumber(l, p3);
				int num = LuaDLL.Lua.lua_pcall(l, 4, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public void __Gen_Delegate_Imp222(object p0, object p1, float p2)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				LuaDLL.Lua.lua_pushnumber(l, p2);
				// Three arguments (two objects and one number) with no result requested.
				int num = LuaDLL.Lua.lua_pcall(l, 3, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public void __Gen_Delegate_Imp223(object p0, object p1, object p2, float p3)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				translator.PushAny(l, p2);
				// The float follows three PushAny objects, making it the fourth Lua parameter.
				LuaDLL.Lua.lua_pushnumber(l, p3);
				int num = LuaDLL.Lua.lua_pcall(l, 4, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}

		public void __Gen_Delegate_Imp224(object p0, object p1, object p2, int p3, float p4)
		{
			lock (this.luaEnv.luaEnvLock)
			{
				IntPtr l = this.luaEnv.rawL;
				int errFunc = LuaDLL.Lua.load_error_func(l, this.errorFuncRef);
				ObjectTranslator translator = this.luaEnv.translator;
				LuaDLL.Lua.lua_getref(l, this.luaReference);
				translator.PushAny(l, p0);
				translator.PushAny(l, p1);
				translator.PushAny(l, p2);
				LuaDLL.Lua.xlua_pushinteger(l, p3);
				LuaDLL.Lua.lua_pushnumber(l, p4);
				// Five pushes after the function match the 5 given to lua_pcall. With zero
				// results, a successful call leaves the stack top at errFunc, and the settop below
				// then removes the handler.
				int num = LuaDLL.Lua.lua_pcall(l, 5, 0, errFunc);
				bool flag = num != 0;
				if (flag)
				{
					this.luaEnv.ThrowExceptionFromError(errFunc - 1);
				}
				LuaDLL.Lua.lua_settop(l, errFunc - 1);
			}
		}
	}
}

// Replacement of xLua's ObjectTranslator and of the value pushers of its generated WrapPusher
// (written here, not xLua's code). Numbers, booleans, strings and enums go to Lua as Lua values; any
// other C# object goes as a userdata holding its index in an object table, comes back as the same
// object, and shows its fields, properties and methods to Lua through reflection.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;
using UnityEngine;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public class ObjectTranslator
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

        // the metatable: a C# exception in a raw function comes back as (false, exception) and is raised here
        const string MetaChunk = @"local index, newindex, call, gc, tostr = ...
local function check(ok, ...) if not ok then error((...), 0) end return ... end
return { __gc = gc, __name = 'csharp_object',
  __tostring = function(o) return check(tostr(o)) end,
  __index = function(o, k)
    local v, isMethod = check(index(o, k))
    if isMethod then return function(self, ...) return check(call(self, k, ...)) end end
    return v
  end,
  __newindex = function(o, k, v) check(newindex(o, k, v)) end }";

        static readonly ConcurrentDictionary<IntPtr, ObjectTranslator> translators = new ConcurrentDictionary<IntPtr, ObjectTranslator>();
        static readonly LuaFunction indexFunction = IndexMember, newIndexFunction = SetMember, callFunction = CallMethod, gcFunction = Collect, toStringFunction = ObjectToString;

        readonly LuaEnv luaEnv;
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> reverseMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly int cacheRef, metaRef;
        int nextIndex = 1;

        public ObjectTranslator(LuaEnv luaEnv, RealStatePtr L)
        {
            this.luaEnv = luaEnv;
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            translators[lua.MainThread.Handle] = this;
            // userdata of the objects in Lua, by index, weak so that Lua can collect them
            lua.NewTable();
            lua.NewTable();
            lua.PushString("v");
            lua.SetField(-2, "__mode");
            lua.SetMetaTable(-2);
            cacheRef = lua.Ref(LuaRegistry.Index);
            lua.LoadString(MetaChunk, "csharp_object");
            foreach (LuaFunction f in new[] { indexFunction, newIndexFunction, callFunction, gcFunction, toStringFunction })
                lua.PushCFunction(f);
            lua.Call(5, 1);
            metaRef = lua.Ref(LuaRegistry.Index);
        }

        internal void Forget()
        {
            translators.TryRemove(new KeyValuePair<IntPtr, ObjectTranslator>(luaEnv.rawL, this));
        }

        public void PushAny(RealStatePtr L, object o)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            if (o == null)
            {
                lua.PushNil();
                return;
            }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean:
                    lua.PushBoolean((bool)o);
                    return;
                case TypeCode.Char: case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64:
                    lua.PushInteger(Convert.ToInt64(o));
                    return;
                case TypeCode.UInt64:
                    lua.PushInteger(unchecked((long)Convert.ToUInt64(o)));
                    return;
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    lua.PushNumber(Convert.ToDouble(o));
                    return;
                case TypeCode.String:
                    lua.PushString((string)o);
                    return;
            }
            if (o is byte[] bytes)
            {
                lua.PushBuffer(bytes);
                return;
            }
            if (o is LuaBase luaValue)
            {
                lua.RawGetInteger(LuaRegistry.Index, luaValue.luaReference);
                return;
            }
            lua.RawGetInteger(LuaRegistry.Index, cacheRef);
            if (reverseMap.TryGetValue(o, out int index))
            {
                if (lua.RawGetInteger(-1, index) == LuaType.UserData)
                {
                    lua.Remove(-2);
                    return;
                }
                lua.Pop(1);
            }
            index = nextIndex++;
            objects[index] = o;
            reverseMap[o] = index;
            Marshal.WriteInt32(lua.NewUserData(sizeof(int)), index);
            lua.RawGetInteger(LuaRegistry.Index, metaRef);
            lua.SetMetaTable(-2);
            lua.PushCopy(-1);
            lua.RawSetInteger(-3, index);
            lua.Remove(-2);
        }

        public void Push(RealStatePtr L, object o)
        {
            PushAny(L, o);
        }

        public void PushUnityEngineVector2(RealStatePtr L, Vector2 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineVector3(RealStatePtr L, Vector3 val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineQuaternion(RealStatePtr L, Quaternion val)
        {
            PushAny(L, val);
        }

        public void PushUnityEngineColor(RealStatePtr L, Color val)
        {
            PushAny(L, val);
        }

        public void Get<T>(RealStatePtr L, int index, out T val)
        {
            object o = GetObject(L, index, typeof(T));
            val = o == null ? default(T) : (T)o;
        }

        public object GetObject(RealStatePtr L, int index, Type type)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            index = lua.AbsIndex(index);
            object o;
            switch (lua.Type(index))
            {
                case LuaType.None:
                case LuaType.Nil:
                    return null;
                case LuaType.Boolean:
                    o = lua.ToBoolean(index);
                    break;
                case LuaType.Number:
                    o = lua.IsInteger(index) ? (object)lua.ToInteger(index) : lua.ToNumber(index);
                    break;
                case LuaType.String:
                    if (type == typeof(byte[]))
                        return lua.ToBuffer(index, false);
                    o = lua.ToString(index, false);
                    break;
                case LuaType.Function:
                    lua.PushCopy(index);
                    o = new DelegateBridge(lua.Ref(LuaRegistry.Index), luaEnv);
                    break;
                default:
                    o = ObjectAt(lua, index);
                    if (o == null)
                        throw new InvalidCastException("a Lua " + lua.TypeName(index) + " is not a " + type);
                    break;
            }
            if (type.IsInstanceOfType(o))
                return o;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt64(o));
            if (o is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                return Convert.ChangeType(o, type);
            throw new InvalidCastException("a Lua value of " + o.GetType() + " is not a " + type);
        }

        // the C# object of a userdata made by PushAny, else null
        internal object ObjectAt(KeraLua.Lua lua, int index)
        {
            if (lua.Type(index) != LuaType.UserData || !lua.GetMetaTable(index))
                return null;
            lua.RawGetInteger(LuaRegistry.Index, metaRef);
            bool ours = lua.RawEqual(-1, -2);
            lua.Pop(2);
            return ours ? objects[Marshal.ReadInt32(lua.ToUserData(index))] : null;
        }

        static ObjectTranslator Of(KeraLua.Lua lua) => translators[lua.MainThread.Handle];

        static MemberInfo FindMember(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MemberInfo member = (MemberInfo)t.GetField(name, Members)
                    ?? t.GetProperties(Members).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0)
                    ?? (MemberInfo)t.GetMethods(Members).FirstOrDefault(m => m.Name == name);
                if (member != null)
                    return member;
            }
            return null;
        }

        // the raw functions of the metatable answer (true, results...) or (false, exception)
        static int Guarded(IntPtr L, Func<KeraLua.Lua, ObjectTranslator, int> body)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            ObjectTranslator translator = Of(lua);
            try
            {
                int n = body(lua, translator);
                lua.PushBoolean(true);
                lua.Insert(-(n + 1));
                return n + 1;
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                lua.PushBoolean(false);
                translator.PushAny(L, e);
                return 2;
            }
        }

        static int IndexMember(IntPtr L) => Guarded(L, (lua, translator) =>
        {
            object o = translator.ObjectAt(lua, 1);
            MemberInfo member = FindMember(o.GetType(), lua.ToString(2, false));
            if (member is MethodInfo)
            {
                lua.PushNil();
                lua.PushBoolean(true);
                return 2;
            }
            translator.PushAny(L, member is FieldInfo f ? f.GetValue(o) : member is PropertyInfo p ? p.GetValue(o) : null);
            return 1;
        });

        static int SetMember(IntPtr L) => Guarded(L, (lua, translator) =>
        {
            object o = translator.ObjectAt(lua, 1);
            string name = lua.ToString(2, false);
            MemberInfo member = FindMember(o.GetType(), name);
            if (member is FieldInfo f)
                f.SetValue(o, translator.GetObject(L, 3, f.FieldType));
            else if (member is PropertyInfo p)
                p.SetValue(o, translator.GetObject(L, 3, p.PropertyType));
            else
                throw new MissingMemberException(o.GetType().Name, name);
            return 0;
        });

        // self:Method(...): the first method of that name whose parameters take the arguments
        static int CallMethod(IntPtr L) => Guarded(L, (lua, translator) =>
        {
            object o = translator.ObjectAt(lua, 1);
            string name = lua.ToString(2, false);
            int argc = lua.GetTop() - 2;
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(Members))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name != name || parameters.Length != argc || method.IsGenericMethodDefinition)
                        continue;
                    object[] args = new object[argc];
                    try
                    {
                        for (int i = 0; i < argc; i++)
                            args[i] = translator.GetObject(L, 3 + i, parameters[i].ParameterType);
                    }
                    catch (InvalidCastException)
                    {
                        continue;
                    }
                    catch (FormatException)
                    {
                        continue;
                    }
                    object result = method.Invoke(o, args);
                    if (method.ReturnType == typeof(void))
                        return 0;
                    translator.PushAny(L, result);
                    return 1;
                }
            }
            throw new MissingMethodException(o.GetType().Name, name);
        });

        static int Collect(IntPtr L)
        {
            KeraLua.Lua lua = KeraLua.Lua.FromIntPtr(L);
            if (translators.TryGetValue(lua.MainThread.Handle, out ObjectTranslator translator))
            {
                int index = Marshal.ReadInt32(lua.ToUserData(1));
                if (translator.objects.Remove(index, out object o) && translator.reverseMap.TryGetValue(o, out int current) && current == index)
                    translator.reverseMap.Remove(o);
            }
            return 0;
        }

        static int ObjectToString(IntPtr L) => Guarded(L, (lua, translator) =>
        {
            lua.PushString(translator.ObjectAt(lua, 1).ToString());
            return 1;
        });
    }
}

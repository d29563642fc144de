// Replacement of xLua's configuration attributes (written here, not xLua's code): markers for
// xLua's code generator; they change nothing at run time.
using System;

namespace XLua
{
    public enum GenFlag { No = 0, GCOptimize = 1 }

    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { }
    }

    public class CSharpCallLuaAttribute : Attribute { }

    public class ReflectionUseAttribute : Attribute { }

    public class HotfixAttribute : Attribute { }
}

using XLua;

/// <summary>
/// 对UnityEngine.Object扩展方法
/// </summary>
[LuaCallCSharp(GenFlag.No)]
[ReflectionUse]
public static class UnityEngineObjectExtention
{
    /// <summary>
    /// 判断物体是否为空, 这样不用每次null  == 都要调用插件
    /// </summary>
    public static bool IsNull(this UnityEngine.Object o)
    {
        // Uses Unity's overloaded equality, so destroyed objects also count as null.
        return o == null;
    }
}

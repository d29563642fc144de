using System;
using Tornevex;
using XLua;
using Xunit;

namespace Tornevex.Tests
{
    // A Lua function called through one of the game's generated bridge methods: arguments go to Lua,
    // the game object comes back as the same object, and a Lua error comes back as an exception.
    public class XLuaTests
    {
        static DelegateBridge Function(LuaEnv luaenv, string chunk)
        {
            return (DelegateBridge)luaenv.DoString(chunk)[0];
        }

        [Fact]
        public void LuaFunctionGetsGameObjectNumberAndStringThroughBridge()
        {
            using (LuaEnv luaenv = new LuaEnv())
            {
                DelegateBridge bridge = Function(luaenv, @"return function(item, n, s)
                    item.id = item.id + n
                    item.count = s .. item:ToString()
                    return item
                end");
                ItemDetailInfo item = new ItemDetailInfo { id = 5 };
                ItemDetailInfo result = bridge.__Gen_Delegate_Imp405(item, 7, "x");
                Assert.Same(item, result);
                Assert.Equal(12, item.id);
                Assert.Equal("xTornevex.ItemDetailInfo", item.count);
            }
        }

        [Fact]
        public void LuaErrorSurfacesAsException()
        {
            using (LuaEnv luaenv = new LuaEnv())
            {
                DelegateBridge bridge = Function(luaenv, "return function(item, n, s) error('no item ' .. s .. n) end");
                LuaException e = Assert.Throws<LuaException>(() => bridge.__Gen_Delegate_Imp405(new ItemDetailInfo(), 3, "sword"));
                Assert.Contains("no item sword3", e.Message);

                bridge = Function(luaenv, "return function(item, n, s) return item.iCount + n end");
                e = Assert.Throws<LuaException>(() => bridge.__Gen_Delegate_Imp405(new ItemDetailInfo { count = "many" }, 1, ""));
                Assert.IsType<FormatException>(e.InnerException);
            }
        }
    }
}

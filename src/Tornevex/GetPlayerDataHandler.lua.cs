/*
 * Provides a handler whose Init does nothing in C#. When an XLua hotfix is bound for Init, the
 * hotfix runs instead.
 */
using UnityEngine;
using XLua;


namespace Tornevex
{
    public class GetPlayerDataHandler : HandlerBase
    {
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_Init;


        public GetPlayerDataHandler()
        {
            XLua.DelegateBridge _gen_ret2 = _c__Hotfix0_ctor;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp4(this);
                return;
            }

        }

        public override void Init()
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_Init;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp4(this);
                return;
            }

        }

        /// <summary>
        /// Gives access to HandlerBase.Init, which the Init override above does not call itself.
        /// </summary>
        private void BaseInit()
        {
            base.Init();
        }
    }
}

/*
 * Handles the fashion purchase reply. Unless an XLua hotfix is bound, a ret of 0 adds the returned
 * fashion_id to FashionData, and any other ret leaves client state unchanged.
 */
using UnityEngine;
using XLua;


namespace Tornevex
{
    public class FashionHandler : HandlerBase
    {
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_on_S2C_FashionBuy;

        public FashionHandler()
        {
            XLua.DelegateBridge _gen_ret2 = _c__Hotfix0_ctor;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp4(this);
                return;
            }

        }

        public void on_S2C_FashionBuy(cs.S2C_FashionBuy data)
        {
            // A bound hotfix replaces the whole handler, including the ret check.
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_on_S2C_FashionBuy;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp12(this, data);
                return;
            }
			
            if(data.ret==0)
            {
                // 获得时装
                Singleton<FashionData>.Instance.AddFashion(data.fashion_id);

            }
        }
    }
}

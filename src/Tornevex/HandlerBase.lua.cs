/*
 * Serves as the base for the message handlers. Sends go through Send to the global socket, and
 * Init is a virtual hook whose C# body is empty. Each member first defers to its static XLua
 * hotfix bridge when one is bound.
 */
using UnityEngine;
using XLua;


namespace Tornevex
{
    public class HandlerBase
    {
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_Send;
        private static XLua.DelegateBridge __Hotfix0_Init;
        public HandlerBase()
        {
            XLua.DelegateBridge _gen_ret2 = _c__Hotfix0_ctor;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp4(this);
                return;
            }

        }
        protected void Send(cs.ID mType, byte[] data)
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_Send;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp544(this, mType, data);
                return;
            }

            // With no hotfix bound, the message id and payload are passed as given to
            // GlobalVar.G_Socket.
            GlobalVar.G_Socket.Send(mType, data);
        }

        public virtual void Init()
        {
            XLua.DelegateBridge _gen_ret2 = __Hotfix0_Init;
            if ( _gen_ret2 != null ) 
            {
                _gen_ret2.__Gen_Delegate_Imp4(this);
                return;
            }
        }
    }
}

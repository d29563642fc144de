/*
 * Holds one decoded message: the header's sequence number, its cs.ID, and the deserialized
 * protobuf object.
 */
namespace Tornevex
{
    public class NetPacket
    {
        private int _seq;
        private cs.ID _messageType;
        private object _data;

        public NetPacket()
        {
        }

        public int Seq
        {
            get
            {
                return _seq;
            }
            set
            {
                _seq = value;
            }
        }

        public cs.ID MessageType
        {
            get
            {
                return _messageType;
            }
            set
            {
                _messageType = value;
            }
        }

        /// <summary>
        /// Typed as object, so NetManager reads its ret and oseq properties through reflection.
        /// </summary>
        public object Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
    }
}

/*
 * Maps five protobuf fields onto properties for protobuf-net: two ints and three AltarInfo values.
 * Every member is marked required, so each is written even when it holds its default. Fields read
 * from the wire that this contract does not declare are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AltarDataInfo")]
    public class AltarDataInfo : IExtensible
    {
        private int _robNum;
        /// <summary>
        /// Field number 1 is the wire identity. With TwosComplement, a value of 5 is written as
        /// bytes 08 05, while any negative value costs ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="robNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int robNum
        {
            get { return _robNum; }
            set { _robNum = value; }
        }
        private int _reset;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="reset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reset
        {
            get { return _reset; }
            set { _reset = value; }
        }
        private AltarInfo _soul;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="soul", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AltarInfo soul
        {
            get { return _soul; }
            set { _soul = value; }
        }
        private AltarInfo _gold;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="gold", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AltarInfo gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private AltarInfo _sun;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="sun", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AltarInfo sun
        {
            get { return _sun; }
            set { _sun = value; }
        }
        /// <summary>
        /// Extensible.GetExtensionObject creates this lazily, and only when createIfMissing is
        /// true. It holds fields whose numbers this contract does not declare, so they are written
        /// back out on the next serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

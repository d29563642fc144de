/*
 * Maps four required int fields onto properties for protobuf-net. Each is varint encoded with
 * two's complement and written even when zero. There are no lists or nested values, and unknown
 * fields go to the extension object.
 */
using System;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MineDataInfo")]
    public class MineDataInfo : IExtensible
    {
        /// <summary>
        /// Because required members are never skipped, a new all-zero instance still serializes to
        /// eight bytes: 08 00 10 00 18 00 20 00.
        /// </summary>
        private int _occAdd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="occAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occAdd
        {
            get { return _occAdd; }
            set { _occAdd = value; }
        }
        private int _attNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="attNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attNum
        {
            get { return _attNum; }
            set { _attNum = value; }
        }
        private int _occNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="occNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occNum
        {
            get { return _occNum; }
            set { _occNum = value; }
        }
        /// <summary>
        /// The tag for field 4 is 0x20. A value of 300 needs two varint bytes, AC 02, so it is
        /// written as 20 AC 02.
        /// </summary>
        private int _myMineId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="myMineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int myMineId
        {
            get { return _myMineId; }
            set { _myMineId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

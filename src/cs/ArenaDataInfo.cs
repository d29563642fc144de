/*
 * Groups five required int fields and one repeated int field into a protobuf-net contract. The
 * ints use plain varint encoding and the list is read-only and filled in place during
 * deserialization. Unrecognised fields are preserved through the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ArenaDataInfo")]
    public class ArenaDataInfo : IExtensible
    {
        /// <summary>
        /// Field numbers 1 to 6 must stay stable, because readers match members by number, not by
        /// property name.
        /// </summary>
        private int _pkNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="pkNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pkNum
        {
            get { return _pkNum; }
            set { _pkNum = value; }
        }
        /// <summary>
        /// The list is not packed, so each element carries its own tag. A list of 3 and 7 becomes
        /// 10 03 10 07, and an empty list writes nothing at all.
        /// </summary>
        private readonly List<int> _cardList = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name="cardList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> cardList
        {
            get { return _cardList; }
        }

        private int _reset;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="reset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reset
        {
            get { return _reset; }
            set { _reset = value; }
        }
        private int _reward;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        /// <summary>
        /// This member is required, so a rank of 0 is still written as 28 00 rather than omitted.
        /// </summary>
        private int _todayRank;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="todayRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int todayRank
        {
            get { return _todayRank; }
            set { _todayRank = value; }
        }
        private int _oldRank;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="oldRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oldRank
        {
            get { return _oldRank; }
            set { _oldRank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

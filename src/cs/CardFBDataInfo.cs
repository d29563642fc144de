/*
 * Combines three required ints with two repeated fields, one of plain ints and one of
 * CardFBUnitInfo entries, in a protobuf-net contract. The lists are read-only instances populated
 * by adding. Fields this contract does not know are held in the extension object for round trips.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CardFBDataInfo")]
    public class CardFBDataInfo : IExtensible
    {
        private int _buyCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buyCount
        {
            get { return _buyCount; }
            set { _buyCount = value; }
        }
        private int _cdtime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="cdtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cdtime
        {
            get { return _cdtime; }
            set { _cdtime = value; }
        }
        /// <summary>
        /// The list is not packed, so each int gets its own 0x18 tag byte: values 1 and 0 encode as
        /// 18 01 18 00.
        /// </summary>
        private readonly List<int> _lifeStatus = new List<int>();
        [global::ProtoBuf.ProtoMember(3, Name="lifeStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> lifeStatus
        {
            get { return _lifeStatus; }
        }

        /// <summary>
        /// Merging a second message into the same object appends to this list rather than replacing
        /// it.
        /// </summary>
        private readonly List<CardFBUnitInfo> _list = new List<CardFBUnitInfo>();
        [global::ProtoBuf.ProtoMember(4, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CardFBUnitInfo> list
        {
            get { return _list; }
        }

        /// <summary>
        /// This member is required, so 0 is still sent as 28 00. A value read from the wire
        /// overwrites whatever was there before.
        /// </summary>
        private int _rtime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="rtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rtime
        {
            get { return _rtime; }
            set { _rtime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

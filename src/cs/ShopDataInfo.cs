/*
 * Combines six required ints with two repeated fields, a list of ChargeUnitInfo entries and a list
 * of ints, into a protobuf-net contract with field numbers 1 to 8. The ints are varint encoded and
 * always written. The lists are fixed instances populated by appending, and unrecognised fields
 * are kept in the extension object for round trips.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShopDataInfo")]
    public class ShopDataInfo : IExtensible
    {
        /// <summary>
        /// This member is required, so a zero count is still written as 08 00 and read back as 0
        /// rather than left unset.
        /// </summary>
        private int _goldCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="goldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goldCount
        {
            get { return _goldCount; }
            set { _goldCount = value; }
        }
        private int _chatCount;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="chatCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chatCount
        {
            get { return _chatCount; }
            set { _chatCount = value; }
        }
        private int _moneyStar;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="moneyStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moneyStar
        {
            get { return _moneyStar; }
            set { _moneyStar = value; }
        }
        private int _starSoulCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="starSoulCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int starSoulCount
        {
            get { return _starSoulCount; }
            set { _starSoulCount = value; }
        }
        private int _firstPay;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="firstPay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int firstPay
        {
            get { return _firstPay; }
            set { _firstPay = value; }
        }
        /// <summary>
        /// This list is filled by appending during deserialization. Reading a second message into
        /// the same object adds its entries after the existing ones.
        /// </summary>
        private readonly List<ChargeUnitInfo> _chargeInfos = new List<ChargeUnitInfo>();
        [global::ProtoBuf.ProtoMember(6, Name="chargeInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChargeUnitInfo> chargeInfos
        {
            get { return _chargeInfos; }
        }

        /// <summary>
        /// The list length is not limited here. Unpacked, 14 values under 128 take 28 bytes: a 0x38
        /// tag and one value byte each.
        /// </summary>
        private readonly List<int> _charge14day = new List<int>();
        [global::ProtoBuf.ProtoMember(7, Name="charge14day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> charge14day
        {
            get { return _charge14day; }
        }

        /// <summary>
        /// Field 8 uses tag 0x40, so a value of 1 is written as 40 01.
        /// </summary>
        private int _moneyRefreshTask;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="moneyRefreshTask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int moneyRefreshTask
        {
            get { return _moneyRefreshTask; }
            set { _moneyRefreshTask = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Pairs two required int counters with two repeated int lists in a protobuf-net contract. Both
 * lists are unpacked varint fields, filled by appending to their fixed instances. Unknown fields
 * are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FestivityDataInfo")]
    public class FestivityDataInfo : IExtensible
    {
        /// <summary>
        /// This member is required, so 0 is sent as 08 00. Nothing in this class checks days
        /// against maxDays.
        /// </summary>
        private int _days;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int days
        {
            get { return _days; }
            set { _days = value; }
        }
        private int _maxDays;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="maxDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxDays
        {
            get { return _maxDays; }
            set { _maxDays = value; }
        }
        private readonly List<int> _canReward = new List<int>();
        [global::ProtoBuf.ProtoMember(3, Name="canReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> canReward
        {
            get { return _canReward; }
        }

        /// <summary>
        /// This list is separate from canReward at field 3. The class neither keeps the two in sync
        /// nor removes duplicates, so a value may appear in both lists or repeat within one.
        /// </summary>
        private readonly List<int> _getReward = new List<int>();
        [global::ProtoBuf.ProtoMember(4, Name="getReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> getReward
        {
            get { return _getReward; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

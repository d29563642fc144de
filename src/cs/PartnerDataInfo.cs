/*
 * Combines a required int with one repeated int list and three repeated lists of PartnerStatusInfo
 * entries in a protobuf-net contract. Every list is a read-only instance that the deserializer
 * appends to, and unknown fields are preserved through the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PartnerDataInfo")]
    public class PartnerDataInfo : IExtensible
    {
        private int _curId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="curId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curId
        {
            get { return _curId; }
            set { _curId = value; }
        }
        /// <summary>
        /// These are unpacked varint ints, so each entry costs its own 0x10 tag byte: values 4 and
        /// 6 become 10 04 10 06.
        /// </summary>
        private readonly List<int> _ownlist = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name="ownlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> ownlist
        {
            get { return _ownlist; }
        }

        /// <summary>
        /// The three status lists at fields 3 to 5 are independent. Nothing here moves entries
        /// between rewardedList and unrewardList or checks that they do not overlap.
        /// </summary>
        private readonly List<PartnerStatusInfo> _rewardedList = new List<PartnerStatusInfo>();
        [global::ProtoBuf.ProtoMember(3, Name="rewardedList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PartnerStatusInfo> rewardedList
        {
            get { return _rewardedList; }
        }

        private readonly List<PartnerStatusInfo> _unrewardList = new List<PartnerStatusInfo>();
        [global::ProtoBuf.ProtoMember(4, Name="unrewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PartnerStatusInfo> unrewardList
        {
            get { return _unrewardList; }
        }

        /// <summary>
        /// Merging two messages into one instance appends, so levelRecord can end up with repeated
        /// entries unless it is cleared first.
        /// </summary>
        private readonly List<PartnerStatusInfo> _levelRecord = new List<PartnerStatusInfo>();
        [global::ProtoBuf.ProtoMember(5, Name="levelRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PartnerStatusInfo> levelRecord
        {
            get { return _levelRecord; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

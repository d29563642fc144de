/*
 * Two required int fields and one optional RebornRewardDataInfo value make up this protobuf-net
 * contract. The optional member is the only one that may be absent from the wire, and unknown
 * fields are retained in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AutofightDataInfo")]
    public class AutofightDataInfo : IExtensible
    {
        private int _maxLevel;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }
        private int _endtime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private RebornRewardDataInfo _rewardsInfo;
        /// <summary>
        /// This member is optional with a null default. When the property is null, nothing is
        /// written for field 3. After reading a message without field 3, it stays null, so readers
        /// must allow for that.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="rewardsInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public RebornRewardDataInfo rewardsInfo
        {
            get { return _rewardsInfo; }
            set { _rewardsInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

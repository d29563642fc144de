/*
 * Pairs a required int with a required WarPathBossInfo value in a protobuf-net contract, keeping
 * unknown wire fields in the extension object.
 */
using System;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="WarPathDataInfo")]
    public class WarPathDataInfo : IExtensible
    {
        private int _times;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
        /// <summary>
        /// The reference starts null until it is assigned or filled by deserialization. It is
        /// marked required, unlike the optional rewardsInfo in AutofightDataInfo.
        /// </summary>
        private WarPathBossInfo _warpathBossInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="warpathBossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WarPathBossInfo warpathBossInfo
        {
            get { return _warpathBossInfo; }
            set { _warpathBossInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Holds two required strings and one optional int as a protobuf-net contract. The strings travel
 * as length-prefixed UTF-8, and unknown fields are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="OffLineGoldDataInfo")]
    public class OffLineGoldDataInfo : IExtensible
    {
        /// <summary>
        /// The value is kept as text, and this class never parses it. The string "123" is written
        /// as 0A 03 31 32 33.
        /// </summary>
        private string _num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string num
        {
            get { return _num; }
            set { _num = value; }
        }
        private string _reward;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private int _off_time;
        /// <summary>
        /// This member is optional with a default of 0. A value of 0 is omitted from the wire, and
        /// a message without field 3 leaves it at 0, so absent and zero look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="off_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int off_time
        {
            get { return _off_time; }
            set { _off_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

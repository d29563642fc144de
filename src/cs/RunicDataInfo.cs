/*
 * Holds a repeated int list followed by three required ints in a protobuf-net contract. The list
 * is filled in place by appending, and fields unknown to this contract are preserved in the
 * extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RunicDataInfo")]
    public class RunicDataInfo : IExtensible
    {
        /// <summary>
        /// The list is unpacked, so values 2 and 4 become 08 02 08 04, with one tag per element.
        /// </summary>
        private readonly List<int> _skillTimes = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name="skillTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> skillTimes
        {
            get { return _skillTimes; }
        }

        private int _clearTimes;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="clearTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int clearTimes
        {
            get { return _clearTimes; }
            set { _clearTimes = value; }
        }
        /// <summary>
        /// Field 3 is required, so a level of 0 is still written as 18 00.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// This is a required varint at field 4. A negative value takes ten bytes, because
        /// TwosComplement sign-extends it to 64 bits.
        /// </summary>
        private int _power;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

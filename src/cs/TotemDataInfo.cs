/*
 * Groups two repeated int lists, a repeated list of TotemUnitInfo entries and two required ints in
 * a protobuf-net contract. The lists are read-only instances that deserialization appends to, and
 * unknown fields are retained through the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TotemDataInfo")]
    public class TotemDataInfo : IExtensible
    {
        /// <summary>
        /// These are unpacked varints, so values 5 and 9 encode as 08 05 08 09, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<int> _randlist = new List<int>();
        [global::ProtoBuf.ProtoMember(1, Name="randlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> randlist
        {
            get { return _randlist; }
        }

        /// <summary>
        /// Field 2 is independent of randlist. The class does not require the two lists to have the
        /// same length.
        /// </summary>
        private readonly List<int> _superRandlist = new List<int>();
        [global::ProtoBuf.ProtoMember(2, Name="superRandlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> superRandlist
        {
            get { return _superRandlist; }
        }

        private readonly List<TotemUnitInfo> _ownList = new List<TotemUnitInfo>();
        [global::ProtoBuf.ProtoMember(3, Name="ownList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TotemUnitInfo> ownList
        {
            get { return _ownList; }
        }

        /// <summary>
        /// This member is required, so 0 is still sent as 20 00. cdTimeSuper at field 5 follows the
        /// same rule with tag 0x28.
        /// </summary>
        private int _cdTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cdTime
        {
            get { return _cdTime; }
            set { _cdTime = value; }
        }
        private int _cdTimeSuper;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="cdTimeSuper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cdTimeSuper
        {
            get { return _cdTimeSuper; }
            set { _cdTimeSuper = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

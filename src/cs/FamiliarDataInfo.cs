/*
 * Holds a required int and a repeated list of FamiliarUnitInfo entries as a protobuf-net contract,
 * and preserves unknown wire fields in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="FamiliarDataInfo")]
    public class FamiliarDataInfo : IExtensible
    {
        private int _curId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="curId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curId
        {
            get { return _curId; }
            set { _curId = value; }
        }
        /// <summary>
        /// This read-only reference is filled in place by the deserializer. An empty list is
        /// written as no bytes, so a reader cannot tell an empty list from an absent one.
        /// </summary>
        private readonly List<FamiliarUnitInfo> _ownlist = new List<FamiliarUnitInfo>();
        [global::ProtoBuf.ProtoMember(2, Name="ownlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FamiliarUnitInfo> ownlist
        {
            get { return _ownlist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Wraps a single repeated list of HolidayUnitInfo entries as a protobuf-net message, with
 * unrecognised fields preserved in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HolidayDataInfo")]
    public class HolidayDataInfo : IExtensible
    {
        /// <summary>
        /// An empty list produces an empty message body, because repeated fields with no elements
        /// write nothing.
        /// </summary>
        private readonly List<HolidayUnitInfo> _holidays = new List<HolidayUnitInfo>();
        [global::ProtoBuf.ProtoMember(1, Name="holidays", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HolidayUnitInfo> holidays
        {
            get { return _holidays; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

/*
 * Holds three required ints and a repeated list of TaskUnitInfo entries in a protobuf-net
 * contract. The list is appended to in place on read, and unknown fields survive in the extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TaskDataInfo")]
    public class TaskDataInfo : IExtensible
    {
        /// <summary>
        /// taskNum is serialized independently of taskInfos. Nothing here keeps it equal to
        /// taskInfos.Count.
        /// </summary>
        private int _taskNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="taskNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskNum
        {
            get { return _taskNum; }
            set { _taskNum = value; }
        }
        private readonly List<TaskUnitInfo> _taskInfos = new List<TaskUnitInfo>();
        [global::ProtoBuf.ProtoMember(2, Name="taskInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TaskUnitInfo> taskInfos
        {
            get { return _taskInfos; }
        }
        /// <summary>
        /// Field 3 uses tag 0x18. A value of 200 needs two varint bytes, C8 01, so it is written as
        /// 18 C8 01.
        /// </summary>
        private int _refreshTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="refreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refreshTime
        {
            get { return _refreshTime; }
            set { _refreshTime = value; }
        }
        /// <summary>
        /// This member has the same field number and format as power in RunicDataInfo, but it
        /// belongs to a separate message, so the two values are never shared.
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

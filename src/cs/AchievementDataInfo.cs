/*
 * Carries a single repeated list of AchievementUnitInfo entries as a protobuf-net message, and
 * keeps any fields it does not declare in an extension object so they survive a read-then-write
 * round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AchievementDataInfo")]
    public class AchievementDataInfo : IExtensible
    {
        /// <summary>
        /// The list is created once and never replaced. protobuf-net fills it by adding to this
        /// instance, so reusing an object means clearing the list first.
        /// </summary>
        private readonly List<AchievementUnitInfo> _achievements = new List<AchievementUnitInfo>();
        [global::ProtoBuf.ProtoMember(1, Name="achievements", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AchievementUnitInfo> achievements
        {
            get { return _achievements; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

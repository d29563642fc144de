/*
 * Describes three parallel groups, each made of two required ints and a repeated list of
 * RandomShopItemInfo. The groups use field numbers 1–3, 4–6 and 7–9. protobuf-net reads and writes
 * them by field number. The lists are fixed instances filled by appending, and unknown fields are
 * kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RandomShopDataInfo")]
    public class RandomShopDataInfo : IExtensible
    {
        /// <summary>
        /// This is a required varint, so 0 is still written as 08 00.
        /// </summary>
        private int _arena_cdTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="arena_cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int arena_cdTime
        {
            get { return _arena_cdTime; }
            set { _arena_cdTime = value; }
        }
        private int _arena_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="arena_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int arena_count
        {
            get { return _arena_count; }
            set { _arena_count = value; }
        }
        /// <summary>
        /// Each of the three lists holds its own entries. Adding to arena_list does not change
        /// arena_count, which is a separately serialized value.
        /// </summary>
        private readonly List<RandomShopItemInfo> _arena_list = new List<RandomShopItemInfo>();
        [global::ProtoBuf.ProtoMember(3, Name="arena_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RandomShopItemInfo> arena_list
        {
            get { return _arena_list; }
        }

        /// <summary>
        /// This starts the second group at field 4. Any new member must use a number outside 1 to 9
        /// so it does not collide with an existing group.
        /// </summary>
        private int _guild_cdTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="guild_cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guild_cdTime
        {
            get { return _guild_cdTime; }
            set { _guild_cdTime = value; }
        }
        private int _guild_count;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="guild_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guild_count
        {
            get { return _guild_count; }
            set { _guild_count = value; }
        }
        private readonly List<RandomShopItemInfo> _guild_list = new List<RandomShopItemInfo>();
        [global::ProtoBuf.ProtoMember(6, Name="guild_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RandomShopItemInfo> guild_list
        {
            get { return _guild_list; }
        }

        /// <summary>
        /// Field 7 uses tag byte 0x38. Values up to 127 fit in one more byte, so 90 encodes as 38
        /// 5A.
        /// </summary>
        private int _black_cdTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="black_cdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int black_cdTime
        {
            get { return _black_cdTime; }
            set { _black_cdTime = value; }
        }
        private int _black_count;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="black_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int black_count
        {
            get { return _black_count; }
            set { _black_count = value; }
        }
        /// <summary>
        /// An empty black_list writes nothing, so a reader sees the same bytes as an absent field
        /// and ends with an empty list.
        /// </summary>
        private readonly List<RandomShopItemInfo> _black_list = new List<RandomShopItemInfo>();
        [global::ProtoBuf.ProtoMember(9, Name="black_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RandomShopItemInfo> black_list
        {
            get { return _black_list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

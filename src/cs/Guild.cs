/*
 * Defines the protobuf-net message contracts for guild traffic, paired by name: each C2S_ class is
 * a request body and the S2C_ class with the same suffix is its reply, plus a few S2C_ classes
 * with no request of that name here. Requests open with the same two required ints, oseq at tag 1
 * and tm at tag 2, then add their own fields from tag 3 on. Most replies open with ret at tag 1
 * and oseq at tag 2. The classes hold only data: protobuf-net reads and writes them through the
 * ProtoMember tags, so tag numbers fix the wire layout, not property order or names. Each class
 * also keeps a lazily created extension store for fields it has no property for.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace cs
{
    /// <summary>
    /// A reply with a repeated list of GuildInfo entries after ret and oseq; no request class in
    /// this file shares its suffix.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2C_GuildJoinPannelRefresh")]
    public class S2C_GuildJoinPannelRefresh : IExtensible
    {
        /// <summary>
        /// Backs tag 1, which is marked required, so protobuf-net writes it even when the value is
        /// 0.
        /// </summary>
        private int _ret;
        private int _oseq;
        /// <summary>
        /// Readonly and created up front, so list never returns null. With no setter, protobuf-net
        /// appends decoded entries to this same instance rather than replacing it. An empty list
        /// puts nothing on the wire, so a reader also ends with an empty list.
        /// </summary>
        private readonly List<GuildInfo> _list = new List<GuildInfo>();
        /// <summary>
        /// TwosComplement means a plain varint: values 0 to 127 take one byte and larger positive
        /// ints up to five, while any negative int is sign-extended and takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        /// <summary>
        /// Has no IsRequired, as usual for a repeated field. Each GuildInfo is written as its own
        /// length-delimited record with tag 3. The getter-only property depends on the list already
        /// existing before decoding starts.
        /// </summary>
        [ProtoMember(3, Name = @"list", DataFormat = DataFormat.Default)]
        public List<GuildInfo> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Holds data for tags the class declares no property for, so those fields are kept and not
        /// dropped during a read-then-write round trip; it stays null until protobuf-net asks for
        /// it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is an explicit IExtensible implementation, so it is reached only through the
        /// interface. Extensible.GetExtensionObject creates the store on the first call when
        /// createIfMissing is true; otherwise it can return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A request whose guild may be given by guild_id at tag 3, by guild_name at tag 4, or both.
    /// Both fields carry DefaultValue attributes, so either one can be left out of the encoded
    /// message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildLoadDetail")]
    public class C2S_GuildLoadDetail : IExtensible
    {
        private int _oseq;
        private int _tm;
        /// <summary>
        /// Starts as the empty string, which equals its DefaultValue, so a new request leaves out
        /// tag 4 until a non-empty name is set.
        /// </summary>
        private string _guild_name = string.Empty;
        /// <summary>
        /// default(long) is 0, which matches the DefaultValue. A guild_id of 0 is left out of the
        /// bytes, and a reader that finds no tag 3 keeps 0, so to the other side a 0 and an absent
        /// id look the same.
        /// </summary>
        private long _guild_id = default(long);
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        /// <summary>
        /// Tag 2 appears on every request class in this file, always required and always an int
        /// varint like oseq.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        /// <summary>
        /// IsRequired = false plus DefaultValue(0L) makes protobuf-net skip the field whenever the
        /// value equals that default: guild_id = 12345 sends tag 3, while guild_id = 0 sends
        /// nothing.
        /// </summary>
        [DefaultValue(default(long)), ProtoMember(3, IsRequired = false, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        /// <summary>
        /// DefaultValue and ProtoMember sit in separate attribute lists here, which has the same
        /// effect as one combined list. A name equal to "" is not written.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"guild_name", DataFormat = DataFormat.Default)]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A reply that pairs one required GuildInfo at tag 3 with a repeated list of GuildMemberInfo
    /// at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2C_GuildLoadDetail")]
    public class S2C_GuildLoadDetail : IExtensible
    {
        private int _ret;
        private int _oseq;
        /// <summary>
        /// Not initialised, so a freshly built reply holds null here until a value is assigned or
        /// decoded from tag 3.
        /// </summary>
        private GuildInfo _guildInfo;
        private readonly List<GuildMemberInfo> _members = new List<GuildMemberInfo>();
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        /// <summary>
        /// A required sub-message, written as a length-delimited block that holds the encoded
        /// GuildInfo.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"guildInfo", DataFormat = DataFormat.Default)]
        public GuildInfo guildInfo
        {
            get { return _guildInfo; }
            set { _guildInfo = value; }
        }

        /// <summary>
        /// Entries are read back in the order they were written, because each is a separate tag 4
        /// record appended in sequence.
        /// </summary>
        [ProtoMember(4, Name = @"members", DataFormat = DataFormat.Default)]
        public List<GuildMemberInfo> members
        {
            get { return _members; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A search request whose only field of its own is a required guild_name; its namesake reply,
    /// S2C_GuildSearch, carries a single guild_id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildSearch")]
    public class C2S_GuildSearch : IExtensible
    {
        private int _oseq;
        private int _tm;
        /// <summary>
        /// Unlike guild_name in C2S_GuildLoadDetail, this field has no initialiser, so it is null
        /// until assigned.
        /// </summary>
        private string _guild_name;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        /// <summary>
        /// DataFormat.Default on a string means UTF-8 bytes behind a length prefix. The name sits
        /// at tag 3 here but at tag 4 in C2S_GuildLoadDetail, so the two name fields do not line up
        /// on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"guild_name", DataFormat = DataFormat.Default)]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A reply whose payload is one required long after ret and oseq, with no list or GuildInfo.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2C_GuildSearch")]
    public class S2C_GuildSearch : IExtensible
    {
        private int _ret;
        private int _oseq;
        private long _guild_id;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        /// <summary>
        /// A long marked TwosComplement is also a plain varint: ids up to 127 take one byte and the
        /// largest positive longs take nine. Negative ids take ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Identifies the guild only by guild_id at tag 3, the same three-field shape as
    /// C2S_GuildDismiss, C2S_GuildApply and C2S_GuildLoadManage. Protobuf bytes carry no type name,
    /// so equal values in any of these four encode to identical bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildQuit")]
    public class C2S_GuildQuit : IExtensible
    {
        private int _oseq;
        private int _tm;
        private long _guild_id;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries only ret and oseq. The same two-field shape recurs in S2C_GuildChangeFlag,
    /// S2C_GuildChangeName, S2C_GuildChangeSlogon, S2C_GuildDismiss and S2C_GuildKick.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2C_GuildQuit")]
    public class S2C_GuildQuit : IExtensible
    {
        private int _ret;
        private int _oseq;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A request that adds a required int guild_flag at tag 4 after guild_id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildChangeFlag")]
    public class C2S_GuildChangeFlag : IExtensible
    {
        private int _oseq;
        private int _tm;
        private long _guild_id;
        private int _guild_flag;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        /// <summary>
        /// Written even when 0 because it is required; no code in this file gives its values a
        /// meaning.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"guild_flag", DataFormat = DataFormat.TwosComplement)]
        public int guild_flag
        {
            get { return _guild_flag; }
            set { _guild_flag = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"S2C_GuildChangeFlag")]
    public class S2C_GuildChangeFlag : IExtensible
    {
        private int _ret;
        private int _oseq;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries guild_name at tag 4 and also guild_flag at tag 5, both required, so a sender
    /// supplies a flag value along with the new name.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildChangeName")]
    public class C2S_GuildChangeName : IExtensible
    {
        private int _oseq;
        private int _tm;
        private long _guild_id;
        /// <summary>
        /// No initialiser, so null until assigned, as with guild_name in C2S_GuildSearch.
        /// </summary>
        private string _guild_name;
        private int _guild_flag;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"guild_name", DataFormat = DataFormat.Default)]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }

        /// <summary>
        /// Has the same name, guild_flag, as in C2S_GuildChangeFlag, but uses tag 5 instead of 4.
        /// The tag, not the name, decides which property a decoded value lands in.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"guild_flag", DataFormat = DataFormat.TwosComplement)]
        public int guild_flag
        {
            get { return _guild_flag; }
            set { _guild_flag = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"S2C_GuildChangeName")]
    public class S2C_GuildChangeName : IExtensible
    {
        private int _ret;
        private int _oseq;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A request with a required string slogon at tag 4 after guild_id; the spelling slogon is also
    /// the protobuf field name given in Name.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildChangeSlogon")]
    public class C2S_GuildChangeSlogon : IExtensible
    {
        private int _oseq;
        private int _tm;
        private long _guild_id;
        /// <summary>
        /// Null until set; it has neither the initialiser nor the DefaultValue that guild_name has
        /// in C2S_GuildLoadDetail.
        /// </summary>
        private string _slogon;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"slogon", DataFormat = DataFormat.Default)]
        public string slogon
        {
            get { return _slogon; }
            set { _slogon = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"S2C_GuildChangeSlogon")]
    public class S2C_GuildChangeSlogon : IExtensible
    {
        private int _ret;
        private int _oseq;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has the same three required fields, and so the same bytes for equal values, as
    /// C2S_GuildQuit, under a different contract name.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildDismiss")]
    public class C2S_GuildDismiss : IExtensible
    {
        private int _oseq;
        private int _tm;
        private long _guild_id;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"S2C_GuildDismiss")]
    public class S2C_GuildDismiss : IExtensible
    {
        private int _ret;
        private int _oseq;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Names two ids, both required longs: guild_id at tag 3 and player_id at tag 4.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildKick")]
    public class C2S_GuildKick : IExtensible
    {
        private int _oseq;
        private int _tm;
        private long _guild_id;
        private long _player_id;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        /// <summary>
        /// Encoded like guild_id; a player_id of 0 is still sent because the field is required.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        public long player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = @"S2C_GuildKick")]
    public class S2C_GuildKick : IExtensible
    {
        private int _ret;
        private int _oseq;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has a single required ret and no oseq, unlike the S2C_GuildKick reply. A field 2 arriving in
    /// these bytes has no property here and goes to the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2C_GuildKickMsg")]
    public class S2C_GuildKickMsg : IExtensible
    {
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A request with no guild_id; its own field is a required int named type at tag 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildSign")]
    public class C2S_GuildSign : IExtensible
    {
        private int _oseq;
        private int _tm;
        private int _type;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        /// <summary>
        /// No value check is made here: any int is written, and negatives take ten bytes as
        /// varints.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A reply whose repeated items list of ItemInfo at tag 3 works the same way as list in
    /// S2C_GuildJoinPannelRefresh.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2C_GuildSign")]
    public class S2C_GuildSign : IExtensible
    {
        private int _ret;
        private int _oseq;
        /// <summary>
        /// Readonly with no setter, so code that refills it must clear and add to this instance
        /// rather than assign a new list.
        /// </summary>
        private readonly List<ItemInfo> _items = new List<ItemInfo>();
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(3, Name = @"items", DataFormat = DataFormat.Default)]
        public List<ItemInfo> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Names the target guild by guild_id only, after the shared oseq and tm.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildApply")]
    public class C2S_GuildApply : IExtensible
    {
        private int _oseq;
        private int _tm;
        private long _guild_id;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A reply whose GuildInfo is optional, unlike the required one in S2C_GuildLoadDetail.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2C_GuildApply")]
    public class S2C_GuildApply : IExtensible
    {
        private int _ret;
        private int _oseq;
        private GuildInfo _guildInfo;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        /// <summary>
        /// DefaultValue(null) with IsRequired = false means a null guildInfo is not written, and a
        /// reader that finds no tag 3 leaves it null, so a decoded reply can hold null here.
        /// </summary>
        [DefaultValue(null), ProtoMember(3, IsRequired = false, Name = @"guildInfo", DataFormat = DataFormat.Default)]
        public GuildInfo guildInfo
        {
            get { return _guildInfo; }
            set { _guildInfo = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries only a required GuildInfo, at tag 3 with tags 1 and 2 unused. A reader matches the
    /// sub-message by tag 3, so the sending side has to use that same number.
    /// </summary>
    [Serializable, ProtoContract(Name = @"S2C_GuildPushJoin")]
    public class S2C_GuildPushJoin : IExtensible
    {
        private GuildInfo _guildInfo;
        /// <summary>
        /// Any tag 1 or tag 2 values in incoming bytes have no property in this class, so they end
        /// up in extensionObject.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"guildInfo", DataFormat = DataFormat.Default)]
        public GuildInfo guildInfo
        {
            get { return _guildInfo; }
            set { _guildInfo = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has the three required fields oseq, tm and guild_id, and encodes identically to
    /// C2S_GuildQuit for equal values.
    /// </summary>
    [Serializable, ProtoContract(Name = @"C2S_GuildLoadManage")]
    public class C2S_GuildLoadManage : IExtensible
    {
        private int _oseq;
        private int _tm;
        private long _guild_id;
        [ProtoMember(1, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"guild_id", DataFormat = DataFormat.TwosComplement)]
        public long guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

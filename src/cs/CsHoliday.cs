/*
 * Declares protobuf-net message contracts: plain classes whose int fields and lists are mapped to
 * wire tags by ProtoMember attributes, so a protobuf-net serializer can turn an instance into
 * protobuf bytes and back. Most classes pair a C2S_ type with an S2C_ type of the same suffix. The
 * C2S_ side starts with oseq at tag 1 and tm at tag 2, plus at most one more int at tag 3. The
 * S2C_ side starts with ret at tag 1 and oseq at tag 2, followed by its own payload. No class
 * calls another or shares state; each keeps its own extension object, where protobuf-net stores
 * any tag the class does not declare so that it survives a read and a re-write.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace cs {
        [global::System.Serializable, ProtoContract(Name=@"C2S_HolidayArenaTimes")]
        public partial class C2S_HolidayArenaTimes : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Tag 1 with IsRequired = true, so protobuf-net writes it even when it is 0.
                /// TwosComplement encodes it as a plain varint: 300 takes two bytes after the tag,
                /// but any negative value takes ten.
                /// </summary>
                private int _oseq;
                [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Only the number 2 reaches the wire; Name appears only in schema output. Renaming
                /// the property keeps compatibility, but renumbering breaks any peer that still
                /// reads tm at tag 2.
                /// </summary>
                private int _tm;
                [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int tm
                {
                        get { return _tm; }
                        set { _tm = value; }
                }
                /// <summary>
                /// Required like the two fields before it, so even an index of 0 is written as a
                /// tag byte plus a zero byte.
                /// </summary>
                private int _index;
                [ProtoMember(3, IsRequired = true, Name=@"index", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int index
                {
                        get { return _index; }
                        set { _index = value; }
                }
                /// <summary>
                /// Stays null until protobuf-net calls GetExtensionObject with createIfMissing
                /// true. That happens when incoming bytes hold a tag this class does not declare;
                /// those bytes are kept here and written back out on the next serialize.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                /// <summary>
                /// Implemented explicitly, so it is reachable only through an IExtensible
                /// reference. With createIfMissing false and nothing stored, it hands back null
                /// instead of allocating.
                /// </summary>
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, ProtoContract(Name=@"S2C_HolidayArenaTimes")]
        public partial class S2C_HolidayArenaTimes : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// S2C_ messages put ret at tag 1 and oseq at tag 2, while C2S_ messages put oseq
                /// at tag 1. Decoding a reply with a request contract would therefore land ret in
                /// oseq and oseq in tm.
                /// </summary>
                private int _ret;
                [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int ret
                {
                        get { return _ret; }
                        set { _ret = value; }
                }
                /// <summary>
                /// Required, so the reply always carries oseq at tag 2, even when it is 0.
                /// </summary>
                private int _oseq;
                [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Readonly and created with the object, so items is never null. protobuf-net fills
                /// it by adding to this same list rather than replacing it, so merging two payloads
                /// of two items each into one object leaves four.
                /// </summary>
                private readonly List<ItemInfo> _items = new List<ItemInfo>();
                /// <summary>
                /// Not required and with no count limit. Each ItemInfo goes out as its own
                /// length-prefixed entry under tag 3, and an empty list writes nothing, so an empty
                /// reply and one lacking tag 3 decode alike.
                /// </summary>
                [ProtoMember(3, Name=@"items", DataFormat = ProtoBuf.DataFormat.Default)]
                public List<ItemInfo> items
                {
                        get { return _items; }
                }

                /// <summary>
                /// Holds only tags this reply does not declare; items, ret and oseq never go here.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, ProtoContract(Name=@"C2S_HolidayAltarRobTimes")]
        public partial class C2S_HolidayAltarRobTimes : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Tags, types and required flags match C2S_HolidayArenaTimes one for one, so
                /// nothing in the bytes tells the two requests apart; only the class chosen to read
                /// them does.
                /// </summary>
                private int _oseq;
                [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Same tag-2 slot as every other C2S_ message in this namespace.
                /// </summary>
                private int _tm;
                [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int tm
                {
                        get { return _tm; }
                        set { _tm = value; }
                }
                private int _index;
                /// <summary>
                /// Tag 3, required, written even when 0; its meaning comes from whoever fills it,
                /// not from anything here.
                /// </summary>
                [ProtoMember(3, IsRequired = true, Name=@"index", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int index
                {
                        get { return _index; }
                        set { _index = value; }
                }
                /// <summary>
                /// Extension storage is per instance, so unknown tags read into one message are
                /// never shared with another.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, ProtoContract(Name=@"S2C_HolidayAltarRobTimes")]
        public partial class S2C_HolidayAltarRobTimes : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Same ret, oseq and items layout as S2C_HolidayArenaTimes, tag for tag.
                /// </summary>
                private int _ret;
                [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int ret
                {
                        get { return _ret; }
                        set { _ret = value; }
                }
                /// <summary>
                /// Required at tag 2, as in every S2C_ message here.
                /// </summary>
                private int _oseq;
                [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Readonly list again: deserializing into an object that already holds items
                /// appends rather than clears.
                /// </summary>
                private readonly List<ItemInfo> _items = new List<ItemInfo>();
                [ProtoMember(3, Name=@"items", DataFormat = ProtoBuf.DataFormat.Default)]
                public List<ItemInfo> items
                {
                        get { return _items; }
                }

                /// <summary>
                /// Unknown tags from a peer with a wider contract end up here and are written back
                /// on re-serialize.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, ProtoContract(Name=@"C2S_HolidayLoadNewServerRank")]
        public partial class C2S_HolidayLoadNewServerRank : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Takes only oseq and tm, so an instance with both at 0 still encodes to four
                /// bytes: two keys and two zero varints.
                /// </summary>
                private int _oseq;
                [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Required tm at tag 2, the same slot it takes in the other C2S_ messages.
                /// </summary>
                private int _tm;
                [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int tm
                {
                        get { return _tm; }
                        set { _tm = value; }
                }
                /// <summary>
                /// Created lazily only if unknown tags arrive; otherwise it stays null for the life
                /// of the message.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, ProtoContract(Name=@"S2C_HolidayLoadNewServerRank")]
        public partial class S2C_HolidayLoadNewServerRank : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// ret sits at tag 1 and is written even at 0, because IsRequired is set.
                /// </summary>
                private int _ret;
                [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int ret
                {
                        get { return _ret; }
                        set { _ret = value; }
                }
                /// <summary>
                /// Required oseq at tag 2, mirroring the other replies.
                /// </summary>
                private int _oseq;
                [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Holds PlayerSimpleInfo under the name list rather than items, but it is wired
                /// the same way: repeated under tag 3, appended into this readonly instance, and
                /// empty when no entries arrive.
                /// </summary>
                private readonly List<PlayerSimpleInfo> _list = new List<PlayerSimpleInfo>();
                /// <summary>
                /// DataFormat.Default makes each PlayerSimpleInfo a nested length-prefixed message,
                /// not a packed array.
                /// </summary>
                [ProtoMember(3, Name=@"list", DataFormat = ProtoBuf.DataFormat.Default)]
                public List<PlayerSimpleInfo> list
                {
                        get { return _list; }
                }

                /// <summary>
                /// Unknown tags are kept here separately from list, so adding a field to
                /// PlayerSimpleInfo does not touch this object.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, ProtoContract(Name=@"C2S_HolidayRedBag")]
        public partial class C2S_HolidayRedBag : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Same two-field request layout as C2S_HolidayLoadNewServerRank; only the class
                /// distinguishes them on read.
                /// </summary>
                private int _oseq;
                [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Required at tag 2, so tm is always present in the bytes.
                /// </summary>
                private int _tm;
                [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int tm
                {
                        get { return _tm; }
                        set { _tm = value; }
                }
                /// <summary>
                /// Lazy extension holder, as in the messages above.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, ProtoContract(Name=@"S2C_HolidayRedBag")]
        public partial class S2C_HolidayRedBag : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Identical to the other item replies: ret at tag 1, oseq at tag 2, repeated
                /// ItemInfo at tag 3.
                /// </summary>
                private int _ret;
                [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int ret
                {
                        get { return _ret; }
                        set { _ret = value; }
                }
                /// <summary>
                /// Required oseq, written even when 0.
                /// </summary>
                private int _oseq;
                [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Never null, and filled by appending; an empty list sends no tag-3 bytes at all.
                /// </summary>
                private readonly List<ItemInfo> _items = new List<ItemInfo>();
                [ProtoMember(3, Name=@"items", DataFormat = ProtoBuf.DataFormat.Default)]
                public List<ItemInfo> items
                {
                        get { return _items; }
                }

                /// <summary>
                /// Keeps any tags beyond 1–3 so they round-trip.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2S_HolidayShare")]
        public partial class C2S_HolidayShare : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// The global::-qualified attributes resolve to the same ProtoBuf types as the
                /// short forms used above, so they change nothing on the wire.
                /// </summary>
                private int _oseq;
                [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Required tm at tag 2.
                /// </summary>
                private int _tm;
                [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int tm
                {
                        get { return _tm; }
                        set { _tm = value; }
                }
                /// <summary>
                /// times takes tag 3 here, where other requests keep index, card_id or type; it is
                /// required, so 0 is still sent.
                /// </summary>
                private int _times;
                [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int times
                {
                        get { return _times; }
                        set { _times = value; }
                }
                /// <summary>
                /// Same lazy extension storage, spelled with global:: names.
                /// </summary>
                private global::ProtoBuf.IExtension extensionObject;
                global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_HolidayShare")]
        public partial class S2C_HolidayShare : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Carries only ret and oseq, both required, so even with both at 0 a reply encodes
                /// to four bytes.
                /// </summary>
                private int _ret;
                [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int ret
                {
                        get { return _ret; }
                        set { _ret = value; }
                }
                /// <summary>
                /// Required oseq at tag 2; no payload follows it in this message.
                /// </summary>
                private int _oseq;
                [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Any extra tags a peer adds to this reply are stored here rather than dropped.
                /// </summary>
                private global::ProtoBuf.IExtension extensionObject;
                global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"S2C_HolidayPushShareData")]
        public partial class S2C_HolidayPushShareData : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Same ret and oseq header as the other replies, although no C2S_ type in this
                /// file shares this suffix.
                /// </summary>
                private int _ret;
                [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int ret
                {
                        get { return _ret; }
                        set { _ret = value; }
                }
                private int _oseq;
                [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Optional with DefaultValue(0), so protobuf-net skips it when it is 0, and a
                /// reader then keeps this initializer's 0. The initializer and the DefaultValue
                /// must stay equal: if DefaultValue were 7 with this initializer at 0, sending 7
                /// would write nothing and the receiver would read 0. Sending 5 writes tag 3, then
                /// 5.
                /// </summary>
                private int _cur_share_times = default(int);
                [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cur_share_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                [global::System.ComponentModel.DefaultValue(default(int))]
                public int cur_share_times
                {
                        get { return _cur_share_times; }
                        set { _cur_share_times = value; }
                }
                /// <summary>
                /// Same optional rule at tag 4, so a receiver cannot tell an absent total from one
                /// set to 0.
                /// </summary>
                private int _total_share_times = default(int);
                [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_share_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                [global::System.ComponentModel.DefaultValue(default(int))]
                public int total_share_times
                {
                        get { return _total_share_times; }
                        set { _total_share_times = value; }
                }
                /// <summary>
                /// Extension storage for tags past 4.
                /// </summary>
                private global::ProtoBuf.IExtension extensionObject;
                global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

        [global::System.Serializable, ProtoContract(Name=@"C2S_CardFBFight")]
        public partial class C2S_CardFBFight : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Required oseq at tag 1, the request header slot.
                /// </summary>
                private int _oseq;
                [ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Required tm at tag 2.
                /// </summary>
                private int _tm;
                [ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int tm
                {
                        get { return _tm; }
                        set { _tm = value; }
                }
                /// <summary>
                /// Required card_id at tag 3. The same tag and type appear in C2S_CardFBRaids and
                /// C2S_CardFBResetTimes, so the three requests share one byte layout.
                /// </summary>
                private int _card_id;
                [ProtoMember(3, IsRequired = true, Name=@"card_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int card_id
                {
                        get { return _card_id; }
                        set { _card_id = value; }
                }
                /// <summary>
                /// Lazy extension storage for unknown tags.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        [global::System.Serializable, ProtoContract(Name=@"S2C_CardFBFight")]
        public partial class S2C_CardFBFight : global::ProtoBuf.IExtensible
        {
                /// <summary>
                /// Reply header: ret at tag 1, written even at 0.
                /// </summary>
                private int _ret;
                [ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int ret
                {
                        get { return _ret; }
                        set { _ret = value; }
                }
                /// <summary>
                /// Required oseq at tag 2.
                /// </summary>
                private int _oseq;
                [ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int oseq
                {
                        get { return _oseq; }
                        set { _oseq = value; }
                }
                /// <summary>
                /// Required card_id at tag 3, sent back in this reply.
                /// </summary>
                private int _card_id;
                [ProtoMember(3, IsRequired = true, Name=@"card_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int card_id
                {
                        get { return _card_id; }
                        set { _card_id = value; }
                }
                /// <summary>
                /// count is required at tag 4, so 0 is written rather than omitted.
                /// </summary>
                private int _count;
                [ProtoMember(4, IsRequired = true, Name=@"count", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int count
                {
                        get { return _count; }
                        set { _count = value; }
                }
                /// <summary>
                /// Required life_left at tag 5; a negative value would cost ten bytes under
                /// TwosComplement.
                /// </summary>
                private int _life_left;
                [ProtoMember(5, IsRequired = true, Name=@"life_left", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int life_left
                {
                        get { return _life_left; }
                        set { _life_left = value; }
                }
                /// <summary>
                /// Optional tag 6, omitted when 0. Placing DefaultValue above ProtoMember means the
                /// same as the reverse order used in S2C_CardFBRaids.
                /// </summary>
                private int _rTime = default(int);
                [DefaultValue(default(int))]
                [ProtoMember(6, IsRequired = false, Name=@"rTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
                public int rTime
                {
                        get { return _rTime; }
                        set { _rTime = value; }
                }
                /// <summary>
                /// Holds tags other than 1–6 for round-tripping.
                /// </summary>
                private ProtoBuf.IExtension extensionObject;
                ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

	[global::System.Serializable, ProtoContract(Name=@"C2S_CardFBRaids")]
	public partial class C2S_CardFBRaids : global::ProtoBuf.IExtensible
	{			
		/// <summary>
		/// Field for field the same as C2S_CardFBFight: required oseq, tm and card_id at tags 1–3.
		/// </summary>
		private int _oseq;
		[ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int oseq
		{
			get { return _oseq; }
			set { _oseq = value; }
		}
		/// <summary>
		/// Required at tag 2, as in every request here.
		/// </summary>
		private int _tm;
		[ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int tm
		{
			get { return _tm; }
			set { _tm = value; }
		}
		/// <summary>
		/// card_id at tag 3, written even when 0.
		/// </summary>
		private int _card_id;
		[ProtoMember(3, IsRequired = true, Name=@"card_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int card_id
		{
			get { return _card_id; }
			set { _card_id = value; }
		}
		/// <summary>
		/// Written with global:: names, unlike C2S_CardFBFight; the behaviour is the same.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
			
	
	[global::System.Serializable, ProtoContract(Name=@"S2C_CardFBRaids")]
	public partial class S2C_CardFBRaids : global::ProtoBuf.IExtensible
	{			
		/// <summary>
		/// Same six-tag layout as S2C_CardFBFight: ret, oseq, card_id, count and life_left required
		/// at tags 1–5, and rTime optional at tag 6.
		/// </summary>
		private int _ret;
		[ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Required oseq at tag 2.
		/// </summary>
		private int _oseq;
		[ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int oseq
		{
			get { return _oseq; }
			set { _oseq = value; }
		}
		/// <summary>
		/// Required card_id at tag 3.
		/// </summary>
		private int _card_id;
		[ProtoMember(3, IsRequired = true, Name=@"card_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int card_id
		{
			get { return _card_id; }
			set { _card_id = value; }
		}
		/// <summary>
		/// Required count at tag 4.
		/// </summary>
		private int _count;
		[ProtoMember(4, IsRequired = true, Name=@"count", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		/// <summary>
		/// Required life_left at tag 5.
		/// </summary>
		private int _life_left;
		[ProtoMember(5, IsRequired = true, Name=@"life_left", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int life_left
		{
			get { return _life_left; }
			set { _life_left = value; }
		}
		/// <summary>
		/// Optional tag 6 with matching initializer and DefaultValue of 0; a zero is not sent and
		/// reads back as 0.
		/// </summary>
		private int _rTime = default(int);
		[ProtoMember(6, IsRequired = false, Name=@"rTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rTime
		{
			get { return _rTime; }
			set { _rTime = value; }
		}
		/// <summary>
		/// Lazy extension storage.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
			
	
	[global::System.Serializable, ProtoContract(Name=@"C2S_CardFBResetTimes")]
	public partial class C2S_CardFBResetTimes : global::ProtoBuf.IExtensible
	{			
		/// <summary>
		/// Third request with the oseq, tm and card_id layout; the bytes match those of
		/// C2S_CardFBFight.
		/// </summary>
		private int _oseq;
		[ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int oseq
		{
			get { return _oseq; }
			set { _oseq = value; }
		}
		/// <summary>
		/// Required tm at tag 2.
		/// </summary>
		private int _tm;
		[ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int tm
		{
			get { return _tm; }
			set { _tm = value; }
		}
		/// <summary>
		/// Required card_id at tag 3.
		/// </summary>
		private int _card_id;
		[ProtoMember(3, IsRequired = true, Name=@"card_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int card_id
		{
			get { return _card_id; }
			set { _card_id = value; }
		}
		/// <summary>
		/// Extension storage, created only when needed.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
			
	
	[global::System.Serializable, ProtoContract(Name=@"S2C_CardFBResetTimes")]
	public partial class S2C_CardFBResetTimes : global::ProtoBuf.IExtensible
	{			
		/// <summary>
		/// Carries only ret, oseq and card_id, all required, so every field is always written.
		/// </summary>
		private int _ret;
		[ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Required oseq at tag 2.
		/// </summary>
		private int _oseq;
		[ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int oseq
		{
			get { return _oseq; }
			set { _oseq = value; }
		}
		/// <summary>
		/// Required card_id at tag 3, the last declared tag in this reply.
		/// </summary>
		private int _card_id;
		[ProtoMember(3, IsRequired = true, Name=@"card_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int card_id
		{
			get { return _card_id; }
			set { _card_id = value; }
		}
		/// <summary>
		/// Tags past 3 from a peer land here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
			
	
	[global::System.Serializable, ProtoContract(Name=@"C2S_CardFBBuyLife")]
	public partial class C2S_CardFBBuyLife : global::ProtoBuf.IExtensible
	{			
		/// <summary>
		/// Header-only request: oseq and tm, with no tag 3.
		/// </summary>
		private int _oseq;
		[ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int oseq
		{
			get { return _oseq; }
			set { _oseq = value; }
		}
		/// <summary>
		/// Required tm at tag 2.
		/// </summary>
		private int _tm;
		[ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int tm
		{
			get { return _tm; }
			set { _tm = value; }
		}
		/// <summary>
		/// Lazy extension storage.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
			
	
	[global::System.Serializable, ProtoContract(Name=@"S2C_CardFBBuyLife")]
	public partial class S2C_CardFBBuyLife : global::ProtoBuf.IExtensible
	{			
		/// <summary>
		/// ret at tag 1 is required; the two fields after oseq are optional.
		/// </summary>
		private int _ret;
		[ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Required oseq at tag 2.
		/// </summary>
		private int _oseq;
		[ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int oseq
		{
			get { return _oseq; }
			set { _oseq = value; }
		}
		/// <summary>
		/// Optional tag 3, omitted when 0, so a reader sees 0 both when life is 0 and when the tag
		/// is absent.
		/// </summary>
		private int _life = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"life", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int life
		{
			get { return _life; }
			set { _life = value; }
		}
		/// <summary>
		/// Spelled rtime here but rTime in the fight and raids replies, and it sits at tag 4 here
		/// against tag 6 there. The spelling only matters to schema output and to code using the
		/// property.
		/// </summary>
		private int _rtime = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"rtime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rtime
		{
			get { return _rtime; }
			set { _rtime = value; }
		}
		/// <summary>
		/// Keeps unknown tags beyond 1–4.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
			
	
	[global::System.Serializable, ProtoContract(Name=@"C2S_CardFBDailyGetLife")]
	public partial class C2S_CardFBDailyGetLife : global::ProtoBuf.IExtensible
	{			
		/// <summary>
		/// Header-only request, byte-for-byte the same layout as C2S_CardFBBuyLife.
		/// </summary>
		private int _oseq;
		[ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int oseq
		{
			get { return _oseq; }
			set { _oseq = value; }
		}
		/// <summary>
		/// Required tm at tag 2.
		/// </summary>
		private int _tm;
		[ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int tm
		{
			get { return _tm; }
			set { _tm = value; }
		}
		/// <summary>
		/// Lazy extension storage.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		}
			
	
	[global::System.Serializable, ProtoContract(Name=@"S2C_CardFBDailyGetLife")]
	public partial class S2C_CardFBDailyGetLife : global::ProtoBuf.IExtensible
	{			
		/// <summary>
		/// Same layout as S2C_CardFBBuyLife: required ret and oseq, then optional life and rtime.
		/// </summary>
		private int _ret;
		[ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Required oseq at tag 2.
		/// </summary>
		private int _oseq;
		[ProtoMember(2, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int oseq
		{
			get { return _oseq; }
			set { _oseq = value; }
		}
		/// <summary>
		/// Optional tag 3 with DefaultValue 0; a zero life is not sent.
		/// </summary>
		private int _life = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"life", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int life
		{
			get { return _life; }
			set { _life = value; }
		}
		/// <summary>
		/// Optional tag 4 matching S2C_CardFBBuyLife, so the two replies decode into each other's
		/// fields unchanged.
		/// </summary>
		private int _rtime = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"rtime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rtime
		{
			get { return _rtime; }
			set { _rtime = value; }
		}
		/// <summary>
		/// Extension storage for tags other than 1–4.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
			
	
	[global::System.Serializable, ProtoContract(Name=@"C2S_RandomShopArenaShopRefresh")]
	public partial class C2S_RandomShopArenaShopRefresh : global::ProtoBuf.IExtensible
	{			
		/// <summary>
		/// Request header: required oseq at tag 1.
		/// </summary>
		private int _oseq;
		[ProtoMember(1, IsRequired = true, Name=@"oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int oseq
		{
			get { return _oseq; }
			set { _oseq = value; }
		}
		/// <summary>
		/// Required tm at tag 2.
		/// </summary>
		private int _tm;
		[ProtoMember(2, IsRequired = true, Name=@"tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int tm
		{
			get { return _tm; }
			set { _tm = value; }
		}
		/// <summary>
		/// type is required at tag 3, the slot other requests use for index, times or card_id, so 0
		/// is still written.
		/// </summary>
		private int _type;
		[ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Lazy extension storage, the last of these per-message holders in the file.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		}
			
}

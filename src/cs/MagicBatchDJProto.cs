/*
 * Declares data-only message classes that protobuf-net writes to and reads from the protobuf wire
 * format; they hold no logic beyond storing fields. Most come as a C2S_ and S2C_ pair sharing a
 * suffix: every C2S_ class carries oseq at tag 1 and tm at tag 2, and every S2C_ class carries ret
 * at tag 1 and oseq at tag 2, with the suffix-specific fields from tag 3 on. The ProtoMember tag
 * numbers decide the bytes on the wire, not the property names or declaration order. Each class
 * implements IExtensible, so fields whose tags it does not declare are kept in a per-instance
 * store instead of being dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace cs
{
    /// <summary>
    /// Serializable only opts the class into .NET runtime serialization, separately from the
    /// protobuf attributes. All three members are required ints, so zeros are still written: oseq
    /// 5, tm 0, num 0 encodes as 08 05 10 00 18 00.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_MagicBatchDJ")]
    public class C2S_MagicBatchDJ : IExtensible
    {
        /// <summary>
        /// Backing fields start at 0 on construction, and nothing checks ranges, so any int,
        /// negatives included, goes to the wire unchanged.
        /// </summary>
        private int _oseq;
        private int _tm;
        private int _num;
        /// <summary>
        /// Starts null and is filled lazily by Extensible.GetExtensionObject with any wire fields
        /// whose tags this class does not declare.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// The parameterless constructor is what protobuf-net calls by default to create an
        /// instance before it reads fields into it.
        /// </summary>
        public C2S_MagicBatchDJ() {}

        /// <summary>
        /// TwosComplement means a plain varint, so 5 encodes as 08 05. A negative value is
        /// sign-extended to 64 bits and takes ten bytes after the key, unlike ZigZag encoding.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        /// <summary>
        /// The key byte is 0x10, from (2 &lt;&lt; 3) | 0 for a varint. IsRequired makes
        /// protobuf-net emit the field even when tm is 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        /// <summary>
        /// num is on tag 3 here, but on tag 4 in C2S_MagicBatchTransDJ and tag 5 in
        /// C2S_CardAdvance, so tags cannot be copied between classes by matching names.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// The explicit interface implementation keeps this accessor off the public surface. The
        /// helper allocates a store into extensionObject through the ref only when createIfMissing
        /// is true and none exists yet; otherwise it returns the existing store, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Answers the MagicBatchDJ request with ret and oseq as required ints, plus a repeated ids
    /// list that may be empty.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_MagicBatchDJ")]
    public class S2C_MagicBatchDJ : IExtensible
    {
        private int _ret;
        private int _oseq;
        /// <summary>
        /// Because the list is readonly and initialised here, ids is never null. With no setter,
        /// protobuf-net adds decoded elements into this same list, and callers fill it with Add
        /// rather than by assignment.
        /// </summary>
        private readonly List<int> _ids = new List<int>();
        private IExtension extensionObject;

        public S2C_MagicBatchDJ() {}

        /// <summary>
        /// ret is on tag 1 in every response class, with key 0x08; being required, a ret of 0 is
        /// still written as 08 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// oseq is tag 2 here but tag 1 in the requests, so the same name does not mean the same
        /// tag across a pair.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        /// <summary>
        /// The field is repeated and not packed, since IsPacked is unset, so each element is its
        /// own tag-3 varint. For example, ids [7, 300] encodes as 18 07 18 AC 02, and an empty list
        /// writes nothing at all.
        /// </summary>
        [ProtoMember(3, Name = "ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> ids
        {
            get { return _ids; }
        }

        /// <summary>
        /// Each instance keeps its own extension store, so unknown fields read into one message
        /// object are not shared with any other.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request with five required ints. Its tag order is srcId 3, num 4, type 5, whereas
    /// C2S_CardAdvance puts type at 4 and num at 5.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_MagicBatchTransDJ")]
    public class C2S_MagicBatchTransDJ : IExtensible
    {
        private int _oseq;
        private int _tm;
        /// <summary>
        /// srcId has no counterpart in C2S_MagicBatchDJ. That class's num sits on tag 3, but this
        /// one's sits on tag 4 because srcId takes tag 3.
        /// </summary>
        private int _srcId;
        private int _num;
        private int _type;
        private IExtension extensionObject;

        public C2S_MagicBatchTransDJ() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        /// <summary>
        /// The key byte for srcId is 0x18, from (3 &lt;&lt; 3) | 0.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "srcId", DataFormat = DataFormat.TwosComplement)]
        public int srcId
        {
            get { return _srcId; }
            set { _srcId = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = "num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// The key byte for type is 0x28, from (5 &lt;&lt; 3) | 0. As a required field, a type of 0
        /// still costs two bytes.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Besides ret, oseq and ids, the response carries srcId and type at tags 4 and 5, while the
    /// request sends those names at tags 3 and 5.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_MagicBatchTransDJ")]
    public class S2C_MagicBatchTransDJ : IExtensible
    {
        private int _ret;
        private int _oseq;
        /// <summary>
        /// The list is never null and decoding adds to it in place. Merging a second message into
        /// the same instance with Serializer.Merge appends to the entries already present.
        /// </summary>
        private readonly List<int> _ids = new List<int>();
        private int _srcId;
        private int _type;
        private IExtension extensionObject;

        public S2C_MagicBatchTransDJ() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        /// <summary>
        /// ids is the only member here without IsRequired, and an empty list leaves tag 3 absent
        /// from the encoded bytes.
        /// </summary>
        [ProtoMember(3, Name = "ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> ids
        {
            get { return _ids; }
        }

        /// <summary>
        /// srcId follows the list at tag 4. Readers match fields by tag, so their position relative
        /// to the ids entries does not matter.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "srcId", DataFormat = DataFormat.TwosComplement)]
        public int srcId
        {
            get { return _srcId; }
            set { _srcId = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request whose tag-4 field is a string, following three required ints.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_MagicRunicLevelUp")]
    public class C2S_MagicRunicLevelUp : IExtensible
    {
        private int _oseq;
        private int _tm;
        private int _level;
        /// <summary>
        /// With no initialiser, t_gold is null on a fresh instance until a caller assigns it.
        /// </summary>
        private string _t_gold;
        private IExtension extensionObject;

        public C2S_MagicRunicLevelUp() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        /// <summary>
        /// level is on tag 3 here, but on tag 4 in C2S_MagicItemLevelUp, where id takes tag 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// DataFormat.Default on a string means length-delimited UTF-8: key 0x22, from (4 &lt;&lt;
        /// 3) | 2, then a byte-count varint, then the bytes. A two-character ASCII value therefore
        /// takes four bytes in all.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "t_gold", DataFormat = DataFormat.Default)]
        public string t_gold
        {
            get { return _t_gold; }
            set { _t_gold = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response with only ret and oseq and no payload of its own.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_MagicRunicLevelUp")]
    public class S2C_MagicRunicLevelUp : IExtensible
    {
        private int _ret;
        private int _oseq;
        private IExtension extensionObject;

        public S2C_MagicRunicLevelUp() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same fields as C2S_MagicRunicLevelUp with id inserted at tag 3, which pushes level to tag 4
    /// and t_gold to tag 5.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_MagicItemLevelUp")]
    public class C2S_MagicItemLevelUp : IExtensible
    {
        private int _oseq;
        private int _tm;
        private int _id;
        private int _level;
        /// <summary>
        /// Like the other string fields, t_gold stays null until set, since only the int fields
        /// have a natural zero default.
        /// </summary>
        private string _t_gold;
        private IExtension extensionObject;

        public C2S_MagicItemLevelUp() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// The key byte here is 0x2A, from (5 &lt;&lt; 3) | 2, because t_gold sits one tag later
        /// than in C2S_MagicRunicLevelUp.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "t_gold", DataFormat = DataFormat.Default)]
        public string t_gold
        {
            get { return _t_gold; }
            set { _t_gold = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same two-field shape as S2C_MagicRunicLevelUp; with ret 0 and oseq 5 it encodes as 08 00 10
    /// 05.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_MagicItemLevelUp")]
    public class S2C_MagicItemLevelUp : IExtensible
    {
        private int _ret;
        private int _oseq;
        private IExtension extensionObject;

        public S2C_MagicItemLevelUp() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Three required ints at tags 1 to 3, the same shape as C2S_CardTalentUp and C2S_ShopBuy. The
    /// bytes carry no type name, so only the class chosen for decoding decides which message they
    /// are read as.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_CardCompose")]
    public class C2S_CardCompose : IExtensible
    {
        private int _oseq;
        private int _tm;
        private int _id;
        private IExtension extensionObject;

        public C2S_CardCompose() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// With ret = -1, the tag-1 entry alone takes eleven bytes, so the whole message is thirteen
    /// bytes when oseq is between 0 and 127.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_CardCompose")]
    public class S2C_CardCompose : IExtensible
    {
        private int _ret;
        private int _oseq;
        private IExtension extensionObject;

        public S2C_CardCompose() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same field layout as C2S_CardCompose: oseq, tm and a required id.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_CardTalentUp")]
    public class C2S_CardTalentUp : IExtensible
    {
        private int _oseq;
        private int _tm;
        private int _id;
        private IExtension extensionObject;

        public C2S_CardTalentUp() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Bare ret/oseq response, like S2C_CardCompose.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_CardTalentUp")]
    public class S2C_CardTalentUp : IExtensible
    {
        private int _ret;
        private int _oseq;
        private IExtension extensionObject;

        public S2C_CardTalentUp() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// With oseq 1, tm 0, id 2, type 3 and num 4, this encodes as 08 01 10 00 18 02 20 03 28 04,
    /// which is ten bytes.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_CardAdvance")]
    public class C2S_CardAdvance : IExtensible
    {
        private int _oseq;
        private int _tm;
        private int _id;
        private int _type;
        private int _num;
        private IExtension extensionObject;

        public C2S_CardAdvance() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// type is on tag 4 here, with key 0x20.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = "num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Bare ret/oseq response, matching the other level-up and card responses.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_CardAdvance")]
    public class S2C_CardAdvance : IExtensible
    {
        private int _ret;
        private int _oseq;
        private IExtension extensionObject;

        public S2C_CardAdvance() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request with a single required id at tag 3 after the common fields.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_ShopBuy")]
    public class C2S_ShopBuy : IExtensible
    {
        private int _oseq;
        private int _tm;
        private int _id;
        private IExtension extensionObject;

        public C2S_ShopBuy() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Unlike the ret/oseq-only responses, this one also carries a required id at tag 3, so an id
    /// of 0 is still written as 18 00.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_ShopBuy")]
    public class S2C_ShopBuy : IExtensible
    {
        private int _ret;
        private int _oseq;
        private int _id;
        private IExtension extensionObject;

        public S2C_ShopBuy() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request with only the common oseq and tm fields, the same shape as C2S_TaskRefresh; an
    /// instance with both at 0 encodes as 08 00 10 00.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_ShopFirstBuyReward")]
    public class C2S_ShopFirstBuyReward : IExtensible
    {
        private int _oseq;
        private int _tm;
        private IExtension extensionObject;

        public C2S_ShopFirstBuyReward() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = "S2C_ShopFirstBuyReward")]
    public class S2C_ShopFirstBuyReward : IExtensible
    {
        private int _ret;
        private int _oseq;
        private IExtension extensionObject;

        public S2C_ShopFirstBuyReward() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same shape as C2S_MagicRunicLevelUp, except that the int at tag 3 is id rather than level;
    /// t_gold is tag 4 in both.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_TaskGetReward")]
    public class C2S_TaskGetReward : IExtensible
    {
        private int _oseq;
        private int _tm;
        private int _id;
        private string _t_gold;
        private IExtension extensionObject;

        public C2S_TaskGetReward() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Same key 0x22 and length-prefixed layout as the tag-4 string in C2S_MagicRunicLevelUp.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "t_gold", DataFormat = DataFormat.Default)]
        public string t_gold
        {
            get { return _t_gold; }
            set { _t_gold = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response shaped like S2C_ShopBuy: ret, oseq and a required id at tag 3.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_TaskGetReward")]
    public class S2C_TaskGetReward : IExtensible
    {
        private int _ret;
        private int _oseq;
        private int _id;
        private IExtension extensionObject;

        public S2C_TaskGetReward() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = "C2S_TaskRefresh")]
    public class C2S_TaskRefresh : IExtensible
    {
        private int _oseq;
        private int _tm;
        private IExtension extensionObject;

        public C2S_TaskRefresh() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response whose payload is a repeated field of TaskUnitInfo elements.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "S2C_TaskRefresh")]
    public class S2C_TaskRefresh : IExtensible
    {
        private int _ret;
        private int _oseq;
        /// <summary>
        /// The list is never null and is filled in place by protobuf-net, like the ids lists; what
        /// each element holds is defined by the TaskUnitInfo type.
        /// </summary>
        private readonly List<TaskUnitInfo> _taskInfos = new List<TaskUnitInfo>();
        private IExtension extensionObject;

        public S2C_TaskRefresh() {}

        [ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        /// <summary>
        /// Each element goes out as its own tag-3 entry with key 0x1A, from (3 &lt;&lt; 3) | 2,
        /// followed by its encoded length and bytes. DataFormat.Default selects this
        /// length-prefixed form rather than group encoding.
        /// </summary>
        [ProtoMember(3, Name = "taskInfos", DataFormat = DataFormat.Default)]
        public List<TaskUnitInfo> taskInfos
        {
            get { return _taskInfos; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request with a required type at tag 3 after the common oseq and tm.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "C2S_TotemRefresh")]
    public class C2S_TotemRefresh : IExtensible
    {
        private int _oseq;
        private int _tm;
        private int _type;
        private IExtension extensionObject;

        public C2S_TotemRefresh() {}

        [ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
        public int oseq
        {
            get { return _oseq; }
            set { _oseq = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
        public int tm
        {
            get { return _tm; }
            set { _tm = value; }
        }

        /// <summary>
        /// type is on tag 3 here, whereas the other classes with a type field put it at tag 4 or 5.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Same lazy unknown-field store as in every class above; protobuf-net reaches it
            // through the interface, and instance code does not.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

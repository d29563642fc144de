/*
 * Defines protobuf-net message contracts for a client–server protocol. C2S types are outgoing
 * requests and S2C types are replies or pushes, usually paired by a shared suffix such as
 * C2S_Login and S2C_Login. Each class is a plain holder of backing fields behind properties, and
 * each property's ProtoMember tag fixes its place on the wire, not its name or its order in the
 * source. Every request except C2S_ReportCheat puts oseq at tag 1, while most replies put ret at
 * tag 1 and oseq at tag 2. Every class implements IExtensible, so fields it does not declare are
 * kept in extensionObject instead of being lost. The types hold no logic; ProtoBuf's serializer
 * does all encoding and decoding.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace cs {
	#region cheatReport

	/// <summary>
	/// Holds one required int32. TwosComplement is the plain protobuf int32 varint: 100 encodes in
	/// one byte, but -1 is sign-extended to 64 bits and takes ten bytes. Switching to ZigZag would
	/// shrink negatives but change the bytes, so the peer could no longer read them.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_SyncTime")]
	public class S2C_SyncTime : IExtensible {
		
		/// <summary>
		/// Starts at 0. With IsRequired = true, protobuf-net writes tag 1 even when the value is 0,
		/// so the receiver always gets the field rather than an implied default.
		/// </summary>
		private int _server_time = default(int);
		
		[ProtoMember(1, IsRequired = true, Name = "server_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		
		public int server_time {
			get { return _server_time; }
			set { _server_time = value; }
		}
		
		/// <summary>
		/// Null until the serializer or a caller asks for it. Tags that this class does not declare
		/// are stored here on decode, so a message from a peer with a newer schema keeps its extra
		/// fields through a decode and re-encode round trip.
		/// </summary>
		private IExtension extensionObject;
		
		/// <summary>
		/// Delegates to Extensible.GetExtensionObject, passing the field by ref. With
		/// createIfMissing false it may return null, and with true it creates the store on first
		/// use and saves it back into extensionObject.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
	
	/// <summary>
	/// Has exactly the same shape and tag as S2C_SyncTime. Protobuf bytes carry no type name, so
	/// the two encode identically for the same server_time. The receiver must know which of the two
	/// it is decoding before it calls the serializer.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_TimeZeroFresh")]
	public class S2C_TimeZeroFresh : IExtensible {
		
		private int _server_time = default(int);
		
		[ProtoMember(1, IsRequired = true, Name = "server_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		
		public int server_time {
			get { return _server_time; }
			set { _server_time = value; }
		}
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}

	[Serializable, ProtoContract(Name = "S2C_PushBroadcast")]
	public class S2C_PushBroadcast : IExtensible {

		/// <summary>
		/// Starts null, and stays null on a locally built message until it is assigned.
		/// </summary>
		private string _msg = default(String);

		[ProtoMember(1, IsRequired = true, Name = "msg", DataFormat = ProtoBuf.DataFormat.Default)]

		public string msg {
			get { return _msg; }
			set { _msg = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries two required ints, ret and func, and no oseq. The message itself gives no sequence
	/// number to tie it to any one earlier request.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_PushRetMsg")]
	public class S2C_PushRetMsg : IExtensible {

		private int _ret= default(int);
		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _func = default(int);
		[ProtoMember(2, IsRequired = true, Name = "func", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int func {
			get { return _func; }
			set { _func = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// The only request here without oseq. tm takes tag 1, and all three members are required, so
	/// tm, cheatType and info are always sent.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_ReportCheat")]
	public class C2S_ReportCheat : IExtensible {

		private int _tm = default(int);

		[ProtoMember(1, IsRequired = true, Name = "tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int tm {
			get { return _tm; }
			set { _tm = value; }
		}

		private int _cheatType = default(int);
		[ProtoMember(2, IsRequired = true, Name = "cheatType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int cheatType {
			get { return _cheatType; }
			set { _cheatType = value; }
		}

		/// <summary>
		/// Defaults to null rather than "", unlike init_name in C2S_Login, which starts as
		/// string.Empty.
		/// </summary>
		private string _info = default(String);

		[ProtoMember(3, IsRequired = true, Name = "info", DataFormat = ProtoBuf.DataFormat.Default)]

		public string info {
			get { return _info; }
			set { _info = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Unlike most replies in this file, this one carries only ret and echoes no oseq.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_ReportCheat")]
	public class S2C_ReportCheat : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion



	#region  登陆相关
	/// <summary>
	/// Tags 1 to 4 are required and always written. Tag 5 is the only optional member. Renaming a
	/// property does not change the wire format, but changing a tag number or DataFormat breaks
	/// compatibility with the peer's schema.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_Login")]
	public class C2S_Login : IExtensible {

		/// <summary>
		/// On requests oseq sits at tag 1. On replies such as S2C_Login it moves to tag 2 because
		/// ret takes tag 1, so the two cannot be decoded with each other's type.
		/// </summary>
		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private string _token = default(String);

		[ProtoMember(2, IsRequired = true, Name = "token", DataFormat = ProtoBuf.DataFormat.Default)]

		public string token {
			get { return _token; }
			set { _token = value; }
		}

		private int _server_id = default(int);

		[ProtoMember(3, IsRequired = true, Name = "server_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int server_id {
			get { return _server_id; }
			set { _server_id = value; }
		}

		private string _version = default(String);

		[ProtoMember(4, IsRequired = true, Name = "version", DataFormat = ProtoBuf.DataFormat.Default)]

		public string version {
			get { return _version; }
			set { _version = value; }
		}

		/// <summary>
		/// Starts as string.Empty, which matches the DefaultValue below. protobuf-net skips writing
		/// a member equal to its declared default. A login with no chosen name therefore sends four
		/// fields, and decoding a message without tag 5 leaves "" here, not null.
		/// </summary>
		private string _init_name = string.Empty;

		[ProtoMember(5, IsRequired = false, Name = "init_name", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		public string init_name {
			get { return _init_name; }
			set { _init_name = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply to C2S_Login. ret comes first at tag 1, and the request's oseq moves to tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_Login")]
	public class S2C_Login : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion

	#region  玩家数据相关
	/// <summary>
	/// The smallest request shape, with only the oseq sequence field.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_GetPlayerData")]
	public class C2S_GetPlayerData : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Adds a third required member, player, to the usual ret and oseq.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_GetPlayerData")]
	public class S2C_GetPlayerData : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		/// <summary>
		/// Null on a freshly constructed instance, so code that builds this type locally must set
		/// player before using it. DataFormat.Default leaves the encoding to protobuf-net's
		/// handling of the PlayerInfo type.
		/// </summary>
		private PlayerInfo _player = null;

		[ProtoMember(3, IsRequired = true, Name = "player", DataFormat = ProtoBuf.DataFormat.Default)]

		public PlayerInfo player {
			get { return _player; }
			set { _player = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion

	#region torch相关
	/// <summary>
	/// Besides oseq, sends curPower as a required int32 at tag 2. Negative values cost ten bytes,
	/// as with every TwosComplement field here.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_SyncPower")]
	public class C2S_SyncPower : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private int _curPower = default(int);

		[ProtoMember(2, IsRequired = true, Name = "curPower", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int curPower {
			get { return _curPower; }
			set { _curPower = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = "S2C_SyncPower")]
	public class S2C_SyncPower : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion


	#region 复活
	/// <summary>
	/// Has the same fields and tags as C2S_SuperReborn, oseq and tm, so the two are told apart only
	/// by which type the sender serializes.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_Reborn")]
	public class C2S_Reborn : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private int _tm = default(int);

		[ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int tm {
			get { return _tm; }
			set { _tm = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = "S2C_Reborn")]
	public class S2C_Reborn : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion
	#region  超级复活
	/// <summary>
	/// Byte-identical in layout to C2S_Reborn. Which one is meant depends on the type chosen at
	/// send and receive time, not on the content.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_SuperReborn")]
	public class C2S_SuperReborn : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private int _tm = default(int);

		[ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int tm {
			get { return _tm; }
			set { _tm = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tags run 1, 2, 3, then 5, and nothing here uses tag 4. Protobuf allows gaps, but a new
	/// member should not take 4 unless the peer's schema gives tag 4 the same meaning.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_SuperReborn")]
	public class S2C_SuperReborn : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		/// <summary>
		/// A required int32 at tag 3, written even when it is 0.
		/// </summary>
		private int _level = default(int);

		[ProtoMember(3, IsRequired = true, Name = "level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int level {
			get { return _level; }
			set { _level = value; }
		}

		/// <summary>
		/// Optional, and null by default. protobuf-net writes nothing for a null reference member,
		/// so the reply may arrive without tag 5 and readers must check for null before using it.
		/// </summary>
		private RebornRewardDataInfo _rebornRewardDataInfo = default(RebornRewardDataInfo);

		[ProtoMember(5, IsRequired = false, Name = "rebornRewardDataInfo", DataFormat = ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue((string)null)]
		public RebornRewardDataInfo rebornRewardDataInfo {
			get { return _rebornRewardDataInfo; }
			set { _rebornRewardDataInfo = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion

	#region 签到
	/// <summary>
	/// Like C2S_FirstSign, it carries only oseq, so the two requests are distinguished only by
	/// their type.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_Sign")]
	public class C2S_Sign : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The usual reply pair of ret and oseq, with no payload.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_Sign")]
	public class S2C_Sign : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = "C2S_FirstSign")]
	public class C2S_FirstSign : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same layout as S2C_Sign.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_FirstSign")]
	public class S2C_FirstSign : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion

	#region 离线金币
	/// <summary>
	/// tm is required, and off_time is optional at tag 3.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_OfflineGoldShow")]
	public class C2S_OfflineGoldShow : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private int _tm = default(int);

		[ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int tm {
			get { return _tm; }
			set { _tm = value; }
		}

		/// <summary>
		/// DefaultValue(0) combined with the 0 initializer means a value of 0 is not written. For
		/// example, off_time = 0 sends only tags 1 and 2, and off_time = 30 adds tag 3. A receiver
		/// cannot tell an explicit 0 from an absent field.
		/// </summary>
		private int _off_time = 0;
		[DefaultValue(0)]
		[ProtoMember(3, IsRequired = false, Name = "off_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int off_time {
			get { return _off_time; }
			set { _off_time = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = "S2C_OfflineGoldShow")]
	public class S2C_OfflineGoldShow : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		/// <summary>
		/// A required string, so the amount travels as text, and any arithmetic needs a parse
		/// first. It starts null until set or decoded.
		/// </summary>
		private string _gold = default(String);

		[ProtoMember(3, IsRequired = true, Name = "gold", DataFormat = ProtoBuf.DataFormat.Default)]

		public string gold {
			get { return _gold; }
			set { _gold = value; }
		}

		/// <summary>
		/// Works like off_time in the request. It is optional at tag 4 with default 0, so 0 is left
		/// off the wire and reads back as 0.
		/// </summary>
		private int _off_time = 0;
		[ProtoMember(4, IsRequired = false, Name = "off_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int off_time {
			get { return _off_time; }
			set { _off_time = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// oseq, t_gold and tm are required. ad is optional.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_OfflineGoldGetReward")]
	public class C2S_OfflineGoldGetReward : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		/// <summary>
		/// Like gold in S2C_OfflineGoldShow, it is a string rather than a number and is always
		/// written because it is required.
		/// </summary>
		private string _t_gold = default(String);

		[ProtoMember(2, IsRequired = true, Name = "t_gold", DataFormat = ProtoBuf.DataFormat.Default)]

		public string t_gold {
			get { return _t_gold; }
			set { _t_gold = value; }
		}

		private int _tm = default(int);

		[ProtoMember(3, IsRequired = true, Name = "tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int tm {
			get { return _tm; }
			set { _tm = value; }
		}

		/// <summary>
		/// Optional with default 0, so only a nonzero ad adds tag 4 to the encoded request, and an
		/// absent tag decodes to 0.
		/// </summary>
		private int _ad = 0;

		[ProtoMember(4, IsRequired = false, Name = "ad", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int ad {
			get { return _ad; }
			set { _ad = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Returns only ret and oseq and no gold value.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_OfflineGoldGetReward")]
	public class S2C_OfflineGoldGetReward : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion
	#region 金币雨
	/// <summary>
	/// Carries only oseq.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_GoldDropRewardAds")]
	public class C2S_GoldDropRewardAds : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Standard reply shape: ret at tag 1 and oseq at tag 2.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_GoldDropRewardAds")]
	public class S2C_GoldDropRewardAds : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion

	#region 重命名
	/// <summary>
	/// All four members are required: oseq, name, gender and tm. name defaults to null.
	/// </summary>
	[Serializable, ProtoContract(Name = "C2S_ChangeName")]
	public class C2S_ChangeName : IExtensible {

		private int _oseq = default(int);

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		private string _name = default(String);

		[ProtoMember(2, IsRequired = true, Name = "name", DataFormat = ProtoBuf.DataFormat.Default)]

		public string name {
			get { return _name; }
			set { _name = value; }
		}

		private int _gender = default(int);

		[ProtoMember(3, IsRequired = true, Name = "gender", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int gender {
			get { return _gender; }
			set { _gender = value; }
		}

		private int _tm = default(int);

		[ProtoMember(4, IsRequired = true, Name = "tm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int tm {
			get { return _tm; }
			set { _tm = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Besides ret and oseq, it declares a nested Code enum. The enum adds nothing to the wire
	/// layout of this message.
	/// </summary>
	[Serializable, ProtoContract(Name = "S2C_ChangeName")]
	public class S2C_ChangeName : IExtensible {

		private int _ret = default(int);

		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int ret {
			get { return _ret; }
			set { _ret = value; }
		}

		private int _oseq = default(int);

		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]

		public int oseq {
			get { return _oseq; }
			set { _oseq = value; }
		}

		/// <summary>
		/// Declares one value, Ok = 0, and the ProtoEnum attribute pins that value on the wire. ret
		/// is typed int, not Code, so comparing it needs a cast, for example ret == (int)Code.Ok.
		/// </summary>
		[ProtoContract(Name = "Code")]
		public enum Code {
			[ProtoEnum(Name = "Ok", Value = 0)]
			Ok = 0
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion
}

/*
 * Carries required ints ret and oseq, five more required ints at fields 3 to 7, and an embedded
 * GuildMemberInfo message at field 8. Every int field is required, so each is written even when
 * zero; in a default instance the seven int fields alone take 14 bytes, one tag byte and one zero
 * byte each.
 */
using System;
using ProtoBuf;

namespace cs{
	[Serializable, ProtoContract(Name = @"S2C_GuildWarRewardPannel")]
	public class S2C_GuildWarRewardPannel : IExtensible
	{
		private int _ret;
		[ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get {return _ret;}
			set {_ret = value;}
		}
		private int _oseq;
		[ProtoMember(2, IsRequired = true, Name = @"oseq", DataFormat = DataFormat.TwosComplement)]
		public int oseq
		{
			get {return _oseq;}
			set {_oseq = value;}
		}
		/// <summary>
		/// ln_value and jh_value are plain int32 varints, so a negative value in either would take
		/// ten bytes.
		/// </summary>
		private int _ln_value;
		[ProtoMember(3, IsRequired = true, Name = @"ln_value", DataFormat = DataFormat.TwosComplement)]
		public int ln_value
		{
			get {return _ln_value;}
			set {_ln_value = value;}
		}
		private int _jh_value;
		[ProtoMember(4, IsRequired = true, Name = @"jh_value", DataFormat = DataFormat.TwosComplement)]
		public int jh_value
		{
			get {return _jh_value;}
			set {_jh_value = value;}
		}
		/// <summary>
		/// myRank uses tag 0x28, so a rank of 3 encodes as 28 03. Its contract name keeps the
		/// camel-case spelling given here.
		/// </summary>
		private int _myRank;
		[ProtoMember(5, IsRequired = true, Name = @"myRank", DataFormat = DataFormat.TwosComplement)]
		public int myRank
		{
			get {return _myRank;}
			set {_myRank = value;}
		}
		private int _my_war_value;
		[ProtoMember(6, IsRequired = true, Name = @"my_war_value", DataFormat = DataFormat.TwosComplement)]
		public int my_war_value
		{
			get {return _my_war_value;}
			set {_my_war_value = value;}
		}
		private int _first_war_value;
		[ProtoMember(7, IsRequired = true, Name = @"first_war_value", DataFormat = DataFormat.TwosComplement)]
		public int first_war_value
		{
			get {return _first_war_value;}
			set {_first_war_value = value;}
		}
		/// <summary>
		/// The nested GuildMemberInfo is written as a length-delimited sub-message after tag 0x42.
		/// It starts null on a new instance, and no default object is created for it.
		/// </summary>
		private GuildMemberInfo _first_Member_info;
		[ProtoMember(8, IsRequired = true, Name = @"first_Member_info", DataFormat = DataFormat.Default)]
		public GuildMemberInfo first_Member_info
		{
			get {return _first_Member_info;}
			set {_first_Member_info = value;}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

}

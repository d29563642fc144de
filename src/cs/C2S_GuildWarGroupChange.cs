/*
 * Carries oseq, tm, index and five group values for C2S_GuildWarGroupChange, as required int
 * fields at tags 1 to 8. group1 to group5 are separate fields rather than a repeated list. Each is
 * written under its own tag even when zero, and a reader matches them by tag, not by position.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "C2S_GuildWarGroupChange")]
	public class C2S_GuildWarGroupChange : IExtensible
	{
		private int _oseq;
		private int _tm;
		private int _index;
		private int _group1;
		private int _group2;
		private int _group3;
		private int _group4;
		private int _group5;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
		public int oseq
		{
			get
			{
				return this._oseq;
			}
			set
			{
				this._oseq = value;
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "tm", DataFormat = DataFormat.TwosComplement)]
		public int tm
		{
			get
			{
				return this._tm;
			}
			set
			{
				this._tm = value;
			}
		}

		/// <summary>
		/// Tag numbers, not property names or order, identify each value on the wire. Renumbering
		/// any of tags 1 to 8 makes these bytes stop matching what the other side reads.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = "index", DataFormat = DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		/// <summary>
		/// With TwosComplement, a group1 of 5 is written as the tag byte 0x20 followed by 0x05, two
		/// bytes in all.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = "group1", DataFormat = DataFormat.TwosComplement)]
		public int group1
		{
			get
			{
				return this._group1;
			}
			set
			{
				this._group1 = value;
			}
		}

		[ProtoMember(5, IsRequired = true, Name = "group2", DataFormat = DataFormat.TwosComplement)]
		public int group2
		{
			get
			{
				return this._group2;
			}
			set
			{
				this._group2 = value;
			}
		}

		[ProtoMember(6, IsRequired = true, Name = "group3", DataFormat = DataFormat.TwosComplement)]
		public int group3
		{
			get
			{
				return this._group3;
			}
			set
			{
				this._group3 = value;
			}
		}

		[ProtoMember(7, IsRequired = true, Name = "group4", DataFormat = DataFormat.TwosComplement)]
		public int group4
		{
			get
			{
				return this._group4;
			}
			set
			{
				this._group4 = value;
			}
		}

		[ProtoMember(8, IsRequired = true, Name = "group5", DataFormat = DataFormat.TwosComplement)]
		public int group5
		{
			get
			{
				return this._group5;
			}
			set
			{
				this._group5 = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}

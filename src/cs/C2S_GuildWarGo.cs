/*
 * Carries oseq, tm, target_city, way and teamId as protobuf fields 1 to 5 for C2S_GuildWarGo. Two
 * strings sit between the integers, and all five fields are marked required.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "C2S_GuildWarGo")]
	public class C2S_GuildWarGo : IExtensible
	{

		#region fields
		private int _oseq;
		private int _tm;
		private string _target_city;
		private string _way;
		private long _teamId;
		private IExtension extensionObject;
		#endregion

		#region properties
		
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
		
		[ProtoMember(3, IsRequired = true, Name = "target_city", DataFormat = DataFormat.Default)]
		public string target_city
		{
			get
			{
				return this._target_city;
			}
			set
			{
				this._target_city = value;
			}
		}
		
		/// <summary>
		/// way goes out as an opaque string, and nothing here checks its content or length.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = "way", DataFormat = DataFormat.Default)]
		public string way
		{
			get
			{
				return this._way;
			}
			set
			{
				this._way = value;
			}
		}
		
		/// <summary>
		/// The contract name is teamId rather than the team_id used in other classes. Only tag 5
		/// reaches the wire, so the spelling affects schema names, not the bytes.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = "teamId", DataFormat = DataFormat.TwosComplement)]
		public long teamId
		{
			get
			{
				return this._teamId;
			}
			set
			{
				this._teamId = value;
			}
		}
		#endregion

		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}

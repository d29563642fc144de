/*
 * Carries ret, oseq, output_time, a GuildWarCitySimpleInfo and two GuildWarCityTeamNumInfo
 * messages at tags 1 to 6 for S2C_GuildWarGetCityDetail. The attack and defend counts share one
 * message type and differ only by tag, 5 or 6. Swapping those two numbers therefore swaps the two
 * sides when the message is read.
 */
using System;
using ProtoBuf;

namespace cs
{
	[Serializable]
	[ProtoContract(Name = "S2C_GuildWarGetCityDetail")]
	public class S2C_GuildWarGetCityDetail : IExtensible
	{
		#region fields
		private int _ret;
		private int _oseq;
		private int _output_time;
		private GuildWarCitySimpleInfo _city_info;
		private GuildWarCityTeamNumInfo _attack_teamNumInfo;
		private GuildWarCityTeamNumInfo _defend_teamNumInfo;
		private IExtension extensionObject;
		#endregion

		#region properties
		
		[ProtoMember(1, IsRequired = true, Name = "ret", DataFormat = DataFormat.TwosComplement)]
		public int ret
		{
			get
			{
				return this._ret;
			}
			set
			{
				this._ret = value;
			}
		}
		
		[ProtoMember(2, IsRequired = true, Name = "oseq", DataFormat = DataFormat.TwosComplement)]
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
		
		/// <summary>
		/// output_time is an int varint, so a value such as 3600 takes two bytes and any negative
		/// value takes ten.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = "output_time", DataFormat = DataFormat.TwosComplement)]
		public int output_time
		{
			get
			{
				return this._output_time;
			}
			set
			{
				this._output_time = value;
			}
		}
		
		/// <summary>
		/// city_info is an embedded message written with its length in front, so its inner fields
		/// never mix with this message's own tags.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = "city_info", DataFormat = DataFormat.Default)]
		public GuildWarCitySimpleInfo city_info
		{
			get
			{
				return this._city_info;
			}
			set
			{
				this._city_info = value;
			}
		}
		
		[ProtoMember(5, IsRequired = true, Name = "attack_teamNumInfo", DataFormat = DataFormat.Default)]
		public GuildWarCityTeamNumInfo attack_teamNumInfo
		{
			get
			{
				return this._attack_teamNumInfo;
			}
			set
			{
				this._attack_teamNumInfo = value;
			}
		}
		
		[ProtoMember(6, IsRequired = true, Name = "defend_teamNumInfo", DataFormat = DataFormat.Default)]
		public GuildWarCityTeamNumInfo defend_teamNumInfo
		{
			get
			{
				return this._defend_teamNumInfo;
			}
			set
			{
				this._defend_teamNumInfo = value;
			}
		}
		#endregion

		/// <summary>
		/// This works the same as in the other classes, just split over two lines: the extension
		/// store is created only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
			Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
	}
}

/*
 * Tracks the player's pending offline gold reward in the shared player record, keeping the amount
 * as a decimal string and reading it back as a BigInteger. Changing the gold raises the
 * offline-gold event, while claiming or showing the reward sends a request stamped with the
 * network manager's sequence and time.
 */
using cs;

namespace Tornevex{
public class OfflineData : Singleton<OfflineData>
{
	public OfflineData()
		: base()
	{
	}

	public BigInteger GetGold()
	{
		// A zero offline time means nothing is pending, so any stored amount reads as 0.
		if (this.GetTime() == 0)
		{
			return 0;
		}
		return new BigInteger(GlobalVar.Me.offLineGoldData.num);
	}

	public void SetGold(BigInteger value)
	{
		// Kept as text so amounts beyond built-in integer range round-trip through GetGold.
		GlobalVar.Me.offLineGoldData.num = value.ToString();
		Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_OFFLINE_GOLD, null);
	}

	public void SetTime(int time)
	{
		GlobalVar.Me.offLineGoldData.off_time = time;
	}

	public int GetTime()
	{
		return GlobalVar.Me.offLineGoldData.off_time;
	}

	public void SendGetOfflineGold(int ad = 0)
	{
		// The idle-reward count rises before the claim is sent, independent of the server's reply.
		Singleton<TaskData>.Instance.AddIdleRewardTimes(1);
		C2S_OfflineGoldGetReward value = new C2S_OfflineGoldGetReward
		{
			oseq = Singleton<NetManager>.Instance.oseq,
			tm = Singleton<NetManager>.Instance.time,
			t_gold = Singleton<MoneyData>.Instance.GetGold().ToString(),
			ad = ad
		};
		Singleton<NetManager>.Instance.Send(value);
	}

	public void C2S_OfflineGoldShow(long time)
	{
		C2S_OfflineGoldShow value = new C2S_OfflineGoldShow
		{
			oseq = Singleton<NetManager>.Instance.oseq,
			tm = Singleton<NetManager>.Instance.time,
			off_time = (int)time
		};
		Singleton<NetManager>.Instance.Send(value);
	}

	public void OnReborn()
	{
		// Resetting time to 0 alone would already make GetGold return 0.
		this.SetGold(0);
		this.SetTime(0);
	}

}
}

/*
 * Keeps player settings in PlayerPrefs. These are the boss-loss warning flag, the stored music and
 * sound switches (which set the Audior state) and the graphics quality level. The quality level is
 * chosen from device memory on the first read and stored for later reads.
 */
using UnityEngine;

namespace Tornevex
{
public class SettingData : Singleton<SettingData> {

    public SettingData()
    {
    }

    /// <summary>
    /// BOSS弹出提示
    /// </summary>
    public bool GetBossLoseWarning()
    {
        // A missing key defaults to 1, so the warning is on until set, and any stored value other
        // than 1 reads as off.
        var value = PlayerPrefs.GetInt("boss_buy", 1);
        return value == 1 ? true : false;
    }

    /// <summary>
    /// BOSS弹出提示
    /// </summary>
    public void SetBossLoseWarning(int value)
    {
        PlayerPrefs.SetInt("boss_buy", value);
    }

	/// <summary>
	/// 同步声音状态
	/// </summary>
	public void SetAudiorState()
	{
		//音乐
		bool bgm = PlayerPrefs.GetInt ("music_on") == 0;
		//音效
		bool effect = PlayerPrefs.GetInt ("sound_on") == 0;
        // For each switch a stored 0, or a missing key, means on. Both on gives OPEN_ALL, both off
        // gives CLOSE_ALL, music alone gives ONLY_BGM and effects alone gives ONLY_EFFECT.
        if (bgm == true && effect == true)
        {
            Audior.audioSate = Audior.AudioState.OPEN_ALL;
            Audior.audioSate = Audior.AudioState.OPEN_ALL;
        }
        else if (bgm == false && effect == false)
        {
            Audior.audioSate = Audior.AudioState.CLOSE_ALL;
            Audior.audioSate = Audior.AudioState.CLOSE_ALL;
        }
        else if (bgm == true && effect == false)
        {
            Audior.audioSate = Audior.AudioState.ONLY_BGM;
            Audior.audioSate = Audior.AudioState.ONLY_BGM;
        }   
        else{
            Audior.audioSate = Audior.AudioState.ONLY_EFFECT;
            Audior.audioSate = Audior.AudioState.ONLY_EFFECT;
        }
	}

    

    /// <summary>
    /// 获取画质等级
    /// </summary>
    /// <returns></returns>
    static public int GetGameQualityLv()
    {
        int _qualityLv = 0;
        // On first call, a device with more than 512 MB of memory gets level 5 and any other gets
        // 0. The result is saved, so later calls reuse it whatever the hardware.
        if (!PlayerPrefs.HasKey("Quality_Lv"))
        {
            int _memory = SystemInfo.systemMemorySize; // 设备内存
            if (_memory > 512)
            {
                _qualityLv = 5;
            }
            PlayerPrefs.SetInt("Quality_Lv", _qualityLv);
        }
        else
        {
            _qualityLv = PlayerPrefs.GetInt("Quality_Lv");
        }
        return _qualityLv;
    }


    /// <summary>
    /// 游戏画质
    /// </summary>
    static public void SetGameQuality()
    {
        // Passing true lets Unity apply the expensive quality changes as well.
        QualitySettings.SetQualityLevel(GetGameQualityLv(), true);
    }

}
}

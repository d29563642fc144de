using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 按名字播放背景音乐与音效,声音配置由GameUpdate载入
    /// </summary>
    public class SoundManager
    {
        private static SoundManager _instance;

        public static SoundManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SoundManager();
                }
                return _instance;
            }
        }

        public SoundConfig soundConfig;

        private string _musicName;

        /// <summary>
        /// 播放背景音乐,正在播放同一首时只调整音量
        /// </summary>
        public void PlayMusic(string name, float volume = 1f)
        {
            AudioSource source = Audior.GetMusicSource();
            source.volume = volume;
            if (name == _musicName && source.isPlaying)
            {
                return;
            }
            if (soundConfig == null)
            {
                return;
            }
            _musicName = name;
            source.Stop();
            source.clip = soundConfig.GetClip(name);
            source.Play();
        }

        /// <summary>
        /// 播放一次音效,可以叠加;volume小于0时用原音量
        /// </summary>
        public void PlayOneShot(string name, float volume = -1f)
        {
            if (soundConfig == null)
            {
                return;
            }
            Audior.PlayOneShot(Audior.GetAudioSource(), soundConfig.GetClip(name), volume < 0 ? 1f : volume);
        }

        /// <summary>
        /// 在音效通道上播放,打断上一个用PlaySound播放的音效
        /// </summary>
        public void PlaySound(string name)
        {
            if (soundConfig == null || !Audior.IsEffectOn())
            {
                return;
            }
            AudioSource source = Audior.GetAudioSource();
            source.Stop();
            source.clip = soundConfig.GetClip(name);
            source.Play();
        }
    }
}

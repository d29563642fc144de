using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 声音开关与播放通道:背景音乐与音效各用一个常驻的AudioSource,按设置静音
    /// </summary>
    public static class Audior
    {
        public enum AudioState
        {
            OPEN_ALL,       //音乐音效都开
            CLOSE_ALL,      //都关
            ONLY_BGM,       //只开音乐
            ONLY_EFFECT,    //只开音效
        }

        private static AudioState _audioState = AudioState.OPEN_ALL;
        private static bool _ready = true;
        private static AudioSource _audioSource;
        private static AudioSource _musicSource;

        public static AudioState audioSate
        {
            get { return _audioState; }
            set
            {
                _audioState = value;
                AudioStateChange();
            }
        }

        public static bool IsMusicOn()
        {
            return _audioState == AudioState.OPEN_ALL || _audioState == AudioState.ONLY_BGM;
        }

        public static bool IsEffectOn()
        {
            return _audioState == AudioState.OPEN_ALL || _audioState == AudioState.ONLY_EFFECT;
        }

        private static void CreateSources()
        {
            if (_audioSource != null)
            {
                return;
            }
            GameObject go = new GameObject("Audior");
            Object.DontDestroyOnLoad(go);
            _audioSource = go.AddComponent<AudioSource>();
            _musicSource = go.AddComponent<AudioSource>();
            _musicSource.loop = true;
            AudioStateChange();
        }

        /// <summary>
        /// 音效通道
        /// </summary>
        public static AudioSource GetAudioSource()
        {
            CreateSources();
            return _audioSource;
        }

        /// <summary>
        /// 背景音乐通道
        /// </summary>
        public static AudioSource GetMusicSource()
        {
            CreateSources();
            return _musicSource;
        }

        /// <summary>
        /// 按当前设置同步静音
        /// </summary>
        public static void AudioStateChange()
        {
            if (_audioSource == null)
            {
                return;
            }
            _musicSource.mute = !IsMusicOn();
            _audioSource.mute = !IsEffectOn();
        }

        /// <summary>
        /// 切换场景期间不播放音效
        /// </summary>
        public static void SetReady(bool ready)
        {
            _ready = ready;
        }

        public static void PlayOneShot(AudioSource source, AudioClip clip, float volumeScale = 1f)
        {
            if (!_ready || !IsEffectOn() || source == null || clip == null)
            {
                return;
            }
            source.PlayOneShot(clip, volumeScale);
        }
    }
}

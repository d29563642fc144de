using System.Collections.Generic;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// 声音配置(UGUI/Audio/SoundConfig):按名字取音乐与音效,未配置的从UGUI/Audio/下加载
    /// </summary>
    public class SoundConfig : MonoBehaviour
    {
        public const string AUDIO_PATH = "UGUI/Audio/";

        public AudioClip[] clips;

        private Dictionary<string, AudioClip> _clipIndex;

        public AudioClip GetClip(string name)
        {
            if (_clipIndex == null)
            {
                _clipIndex = new Dictionary<string, AudioClip>();
                if (clips != null)
                {
                    foreach (AudioClip clip in clips)
                    {
                        if (clip != null)
                        {
                            _clipIndex[clip.name] = clip;
                        }
                    }
                }
            }
            AudioClip ret;
            if (!_clipIndex.TryGetValue(name, out ret))
            {
                ret = Resources.Load<AudioClip>(AUDIO_PATH + name);
                _clipIndex[name] = ret;
            }
            return ret;
        }
    }
}

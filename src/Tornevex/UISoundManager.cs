/*
 * Plays named UI sound effects configured in the inspector, where each effect holds parallel
 * arrays of clips and start delays. Awake publishes the instance globally, builds a name-to-effect
 * lookup, and attaches an AudioListener and AudioSource to the main or UI camera, creating them if
 * missing. Play looks an effect up by name, plays short-delay clips at once and schedules the rest
 * through coroutines, sending every clip through the one AudioSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Tornevex
{
    [System.Serializable]
    public class SoundEffect
    {
        public string soundEffectName;          //声音特效名称
        public AudioClip[] soundClip;           //音效剪辑，可以是一个或多个动态创建的
        /// <summary>
        /// Parallel to soundClip: entry i is the delay for clip i, so this array needs at least as
        /// many entries as soundClip.
        /// </summary>
        public float[] timeDelay;               //延迟播放时间，单位秒
        public string note = "中文备注";
    }
    public class SoundName1
    {
        public const string ButtonClick = "ButtonClick";
    }

    public class UISoundManager : MonoBehaviour
    {

        public SoundEffect[] soundEffects;                                  //所有声音特效

        private Dictionary<string, SoundEffect> soundIndex = new Dictionary<string, SoundEffect>(); //音频索引，用于查找

        private AudioListener soundListener;
        private AudioSource soundSource;

        private void Awake()
        {
            GlobalVar.G_UISoundManager = this;

            ReloadIndex();
            // Falls back to the object named UICamera when no object named Main Camera is found.
            GameObject go = GameObject.Find("Main Camera");
            if (go == null)
            {
                go = GameObject.Find("UICamera");
            }
            soundListener = go.GetComponent<AudioListener>();
            if (soundListener == null)
            {
                soundListener = go.AddComponent<AudioListener>();
            }
            soundSource = go.GetComponent<AudioSource>();
            if (null == soundSource)
            {
                soundSource = go.AddComponent<AudioSource>();
            }
            Audior.AudioStateChange();
        }
        /// <summary>
        /// 设置BGM是否静音，当专门用于播发BGM的soundSource存在且已开启时生效
        /// </summary>
        /// <param name="bMute"></param>
        public void SetBGMMute(bool bMute)
        {
            if (null != soundSource && soundSource.enabled)
            {
                if (bMute)
                {
                    soundSource.Stop();
                    // Stopping coroutines also cancels any delayed clips that Play has queued but
                    // not yet started.
                    StopAllCoroutines();
                }
                else
                {
                    if (!soundSource.isPlaying)
                    {
                        soundSource.Play();
                    }
                }
            }
        }

        /// <summary>
        /// 重新加载索引
        /// </summary>
        private void ReloadIndex()
        {
            foreach (SoundEffect e in soundEffects)
            {
                // A name already indexed keeps its first entry, so a duplicate name later in the
                // array is ignored; entries are never removed.
                if (!soundIndex.ContainsKey(e.soundEffectName))
                {
                    soundIndex.Add(e.soundEffectName, e);
                }
            }
        }

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="soundName">声音特效名称</param>
        public void Play(string soundName)
        {
            SoundEffect effect = null;
            if (!soundIndex.ContainsKey(soundName))
            {
                // A miss triggers one rebuild, so effects added to soundEffects after Awake can
                // still be found.
                ReloadIndex();
            }
            if (!soundIndex.ContainsKey(soundName))
            {
                Debuger.LogWarning("Sound effect '" + soundName + "' is not in the array!");
                return;
            }
            effect = soundIndex[soundName];
            for (int i = 0; i < effect.soundClip.Length; i++)
            {
                // Delays under one second are not waited for, and such a clip plays immediately; a
                // delay of 1.5, for example, plays its clip 1.5 seconds later through DelayPlay.
                if (effect.timeDelay[i] < 1f)
                {
                    PlayClip(effect.soundClip[i]);
                }
                else
                {
                    StartCoroutine(DelayPlay(effect.soundClip[i], effect.timeDelay[i]));
                }
            }
        }

        IEnumerator DelayPlay(AudioClip soundClip, float delayTime)
        {
            yield return new WaitForSeconds(delayTime);
            PlayClip(soundClip);
        }

        private void PlayClip(AudioClip soundClip)
        {
            if (null == soundClip)
            {
                Debuger.LogWarning("There is no sound clip in the sound effect");
                return;
            }
            // Every clip goes through the single AudioSource found or added in Awake.
            Audior.PlayOneShot(soundSource, soundClip);
        }
    }
}

/*
 * Drives a scene load with a progress bar. LoadSceneAsync resets the UI and starts a coroutine
 * that begins an async load with activation held back. Update then raises the shown percent by one
 * per frame toward the load's progress, and at 100 it loads the configs and lets the scene
 * activate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Tornevex
{
    public class SceneManager : MonoBehaviour
    {
        public UnityEngine.UI.Slider progressSlider;
        public Text ProgressSliderText;
        private int nowProcess;
        AsyncOperation async;

        int _stageLoadOK;

        // Use this for initialization
        void Start()
        {

        }
        void StageLoaderListener(int action)
        {
            if (action == 1)
            {
                _stageLoadOK = 1;
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (async == null)
                return;

            int progress;
            // Unity stops progress at 0.9 while activation is held, so 0.9 or more counts as 100;
            // e.g. 0.45 gives 45.
            if (async.progress < 0.9f)
            {
                progress = (int)(async.progress * 100);
            }
            else
            {
                progress = 100;
            }
           
            // Moving one percent per frame keeps the bar smooth, so reaching 100 takes at least
            // 100 frames.
            if (nowProcess < progress)
            {
                nowProcess++;
            }
            progressSlider.value = nowProcess/100f;
            ProgressSliderText.text = (progressSlider.value * 100) + "%";
            if (nowProcess == 100)
            {
                LoadConfigs ();

                async.allowSceneActivation = true;
            }

        }

        IEnumerator LoadScene(string sceneName)
        {
            async = Singleton<AssetManager>.Instance.LoadSceneAsync(sceneName);
            async.allowSceneActivation = false;//场景异步加载是否完成，若false，进度为90%
            yield return async;//加载完成
        }
        void LoadConfigs()
        {
            Singleton<DbcLoader>.Instance.LoadAll();
        }

        public void LoadSceneAsync(String sceneName)
        {
            progressSlider.value = 0;
            ProgressSliderText.text = 0 + "%";
            StartCoroutine("LoadScene", sceneName);
        }
    }
}

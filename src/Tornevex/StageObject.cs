/*
 * Loads a named stage scene additively and reports back to the owning fight once Unity has loaded
 * it. Init stores the fight, then SetStage subscribes to SceneManager.sceneLoaded and starts the
 * async load. When the matching scene arrives, OnLevelFinishedLoading finds the stage root object,
 * hands it to the fight, reads its LevelConfig, sets the loaded flag, notifies the fight and makes
 * the scene active. Destroy removes the sceneLoaded subscription.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;


namespace Tornevex
{
    public class StageObject
    {
        string stageName;

        LevelConfig config;

        PVEFight fight;

        bool loaded = false;
        public float unit_distance
        {
            get
            {
                // Before the stage has loaded, no LevelConfig has been read, so the distance reads
                // as 0.
                if (config == null)
                {
                    return 0;
                }
                else
                {
                    return config.unit_distance;
                }
            }
        }

        public bool Loaded
        {
            get
            {
                return loaded;
            }
        }

        public void Init(PVEFight fight, string stageName)
        {
            this.fight = fight;
            SetStage(stageName);
        }


        public void InitGameObject(GameObject gameObject)
        {
            SkinnedMeshRenderer skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skin)
            {
				// Shadow casting is turned off only in highSpeed mode, but receiving shadows is
				// turned off in every case.
				if (Setting.GetInstance().highSpeed)
				{
					skin.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
				}
                skin.receiveShadows = false;
            }
        }


        void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
        {
            // sceneLoaded fires for every scene load, so scenes with other names are ignored.
            if (scene.name == stageName)
            {
                // The stage scene must contain a root object with the same name as the scene,
                // because its LevelConfig is read from that object.
                GameObject gameObject = GameObject.Find(stageName);
                fight.SetLayer( gameObject );
                config = gameObject.GetComponent<LevelConfig>();
                
                // The flag is set before the fight is notified, so code run from
                // fight.OnLevelFinishedLoading already sees Loaded as true and unit_distance from
                // the new config.
                loaded = true;
                fight.OnLevelFinishedLoading();

                UnityEngine.SceneManagement.SceneManager.SetActiveScene(scene);
            }
        }


        public void DoUpdate()
        {
        }

        public void SetStage(string name)
        {
            // Asking for the current stage again returns early, so the scene is not loaded a
            // second time.
            if (String.Equals(name, stageName))
            {
                return;
            }
            stageName = name;
            // Removing the handler before adding it keeps exactly one subscription, however often
            // SetStage runs.
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnLevelFinishedLoading;
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnLevelFinishedLoading;
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(stageName, LoadSceneMode.Additive);
        }

        public void Destroy()
		{
			UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnLevelFinishedLoading;
		}
    }
}

/*
 * Hosts a stage loaded by level name, chooses its camera and floor plane, and keeps a list of
 * HeroObject instances wandering on that plane. SetUp stores the layer, level name and optional
 * root name and asks StageLoader to load the level. OnLevelFinishedLoading then resizes the UI
 * rect, hands the stage to the base class, activates only the chosen root child, reads the plane's
 * mesh bounds and places every listed hero on it. Heroes added after a load are placed at once
 * from the stored bounds and plane. Each frame ticks every hero, and teardown destroys the heroes
 * before the base class.
 */
using System.Collections;
using UnityEngine;

namespace Tornevex
{
    /// <summary>
    /// Update also runs in the editor, so the hero ticks happen outside play mode as well.
    /// </summary>
    [ExecuteInEditMode]
    [AddComponentMenu("UI/Tornevex/ModelAltar")]
    public class ModelAltar : CameraModelRendering
    {
        public float design_width = 640f;
        public float design_height = 628f;
        /// <summary>
        /// Holds HeroObject entries only; the foreach loops cast each entry to HeroObject, so any
        /// other object added here makes them throw.
        /// </summary>
        public ArrayList heroObjects = new ArrayList();
        /// <summary>
        /// Mesh bounds of the found plane, copied to every hero; left at its default until the
        /// first load completes.
        /// </summary>
        private Bounds bounds;
        private Transform plane;
        /// <summary>
        /// Name of the level child under model, and the name GameObject.Find looks up once the
        /// stage has loaded.
        /// </summary>
        private string level;
        private int layer;
        /// <summary>
        /// Optional child whose Camera and Plane take precedence over the level child's; when null
        /// the level child's are used.
        /// </summary>
        private string rootName;

        /// <summary>
        /// When the rootName child has a Camera, the level camera is disabled and the root one
        /// enabled so only one renders; otherwise the level camera, which may be null, is enabled
        /// and returned.
        /// </summary>
        protected override Camera FindCamera()
        {
            Camera levelCamera = null;
            Transform levelRoot = model.transform.Find(level);
            if (levelRoot != null && levelRoot.Find("Camera") != null)
            {
                levelCamera = levelRoot.Find("Camera").GetComponent<Camera>();
            }

            Camera rootCamera = null;
            if (rootName != null)
            {
                Transform root = model.transform.Find(rootName);
                if (root != null && root.Find("Camera") != null)
                {
                    rootCamera = root.Find("Camera").GetComponent<Camera>();
                }
            }

            if (rootCamera == null)
            {
                if (levelCamera != null)
                {
                    levelCamera.enabled = true;
                }
                return levelCamera;
            }
            if (levelCamera != null)
            {
                levelCamera.enabled = false;
            }
            rootCamera.enabled = true;
            return rootCamera;
        }

        /// <summary>
        /// Same precedence as FindCamera for the Plane child, but it changes no state; returns null
        /// when neither child has a plane.
        /// </summary>
        protected Transform FindPlane()
        {
            Transform levelPlane = null;
            Transform levelRoot = model.transform.Find(level);
            if (levelRoot != null && levelRoot.Find("Plane") != null)
            {
                levelPlane = levelRoot.Find("Plane");
            }

            Transform rootPlane = null;
            if (rootName != null)
            {
                Transform root = model.transform.Find(rootName);
                if (root != null && root.Find("Plane") != null)
                {
                    rootPlane = root.Find("Plane");
                }
            }

            if (rootPlane == null)
            {
                return levelPlane;
            }
            return rootPlane;
        }

        private void OnLevelFinishedLoading()
        {
            // The stage is the root of whatever object carries the level name; only that root's
            // own layer is set here, not its children's.
            GameObject stage = GameObject.Find(level).transform.root.gameObject;
            stage.layer = layer;
            if (stage != model)
            {
                RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
                Vector2 size = new Vector2(design_width, design_height);
                // Height is the screen height measured in units where the width is 640, minus the
                // fixed 1136 − design_height = 508; a 640×1136 screen gives 628, and a 640×1280
                // screen gives 772.
                size.y = (Screen.height - (1136f - design_height) * Screen.width / 640f) / Screen.width * 640f;
                rectTransform.sizeDelta = size;
                SetUp(stage, false);
            }

            // The level child is left as it is, the rootName child is activated and every other
            // child is deactivated; with a null rootName, all children except the level child are
            // switched off.
            foreach (Transform child in stage.transform)
            {
                string childName = child.gameObject.name;
                if (childName == level)
                {
                    continue;
                }
                child.gameObject.SetActive(childName == rootName);
            }

            // Expects a Plane with a MeshFilter under the root or level child; heroes added before
            // the load are placed only here, each at a random point within these bounds, then
            // started animating and patrolling.
            plane = FindPlane();
            bounds = plane.GetComponent<MeshFilter>().mesh.bounds;
            foreach (HeroObject hero in heroObjects)
            {
                hero.bounds = bounds;
                hero.base_position = plane.position;
                hero.base_localScale = plane.localScale;
                hero.gameObject.transform.position = hero.GetRandPosition();
                hero.NextAnimation();
                hero.Patrol();
            }
        }

        /// <summary>
        /// Stores the names the lookups above use and starts loading; OnLevelFinishedLoading runs
        /// as the completion callback.
        /// </summary>
        public void SetUp(int layer, string level, string rootName)
        {
            layer = 12;
            this.layer = layer;
            this.level = level;
            this.rootName = rootName;
            StageLoader.GetInstance().LoadStage(level, new System.Action(OnLevelFinishedLoading), false, null, null);
        }

        /// <summary>
        /// Loads the stored level again with the same callback; does nothing until SetUp has
        /// supplied a level.
        /// </summary>
        public void ReloadStage()
        {
            if (level != null)
            {
                StageLoader.GetInstance().LoadStage(level, new System.Action(OnLevelFinishedLoading), false, null, null);
            }
        }

        public int HeroCount
        {
            get { return heroObjects.Count; }
        }

        /// <summary>
        /// If a model already exists, the hero is placed from the stored bounds and plane right
        /// away; otherwise placement waits for OnLevelFinishedLoading. In both cases the hero is
        /// moved to the stored layer.
        /// </summary>
        public HeroObject AddHero(string name)
        {
            HeroObject hero = new HeroObject(this, name);
            heroObjects.Add(hero);
            if (model != null)
            {
                hero.bounds = bounds;
                hero.base_position = plane.position;
                hero.base_localScale = plane.localScale;
                hero.gameObject.transform.position = hero.GetRandPosition();
                hero.Patrol();
            }
            GameUtils.ChangeLayersRecursively(hero.gameObject.transform, layer);
            return hero;
        }

        /// <summary>
        /// Removes and destroys only the first hero whose heroName matches; returning straight
        /// after Remove stops the loop from stepping through the changed list, which would throw.
        /// An unknown name does nothing.
        /// </summary>
        public void RemoveHero(string name)
        {
            foreach (HeroObject hero in heroObjects)
            {
                if (hero.heroName.Equals(name))
                {
                    heroObjects.Remove(hero);
                    hero.Destroy();
                    return;
                }
            }
        }

        /// <summary>
        /// Destroys every hero first and clears afterwards, because removing entries during the
        /// loop would break the enumeration.
        /// </summary>
        public void RemoveHeros()
        {
            foreach (HeroObject hero in heroObjects)
            {
                hero.Destroy();
            }
            heroObjects.Clear();
        }

        private void Update()
        {
            foreach (HeroObject hero in heroObjects)
            {
                hero.DoUpdate();
            }
        }

        /// <summary>
        /// Heroes are destroyed before the base teardown, and unused assets are unloaded last.
        /// </summary>
        protected override void OnDestroy()
        {
            RemoveHeros();
            base.OnDestroy();
            GameUtils.UnloadUnusedAssets();
        }
    }
}

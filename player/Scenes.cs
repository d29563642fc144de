// The scenes of the game's build, as the Unity player holds them: a Main Camera with the game's root
// script; the first scene also holds GameUpdate (kept across scenes, found by name), the login scene
// the role model that UILogin starts. Any other scene name loads empty.
using UnityEngine;
using Tornevex;

namespace TornevexPlayer
{
    public static class Scenes
    {
        public const string First = "SceneLoading";

        public static void Register()
        {
            UnityEngine.SceneManagement.SceneManager.Register(First, () =>
            {
                MainCamera(typeof(UILoading));
                new GameObject("GameUpdate", typeof(GameUpdate));
            });
            UnityEngine.SceneManagement.SceneManager.Register("SceneLogin", () =>
            {
                MainCamera(typeof(UILogin));
                new GameObject("role-login", typeof(LoginMovieScript));
            });
            UnityEngine.SceneManagement.SceneManager.Register("SceneMain", () => MainCamera(typeof(UIMain)));
        }

        static void MainCamera(System.Type root)
        {
            new GameObject("Main Camera", typeof(Camera), root).tag = "MainCamera";
        }
    }
}

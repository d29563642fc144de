/*
 * Holds process-wide static references: the UI root, the battle, menu, UI, pop, system and guide
 * layers, the local player's info, the game socket and the UI sound manager. Each is a plain
 * get/set slot that other code assigns and reads, and it returns null until assigned. The
 * exception is G_Socket, which creates a GameSocket the first time it is read. ConnectManager can
 * therefore use the socket without any setup step.
 */
using UnityEngine;

namespace Tornevex
{
    public static class GlobalVar
    {
        private static UIRoot _currentRoot = null;
        public static UIRoot CurrentRoot
        {
            get { return _currentRoot; }
            set { _currentRoot = value; }
        }

        private static UIPanel _layerBattle;
        public static UIPanel LayerBattle
        {
            get { return _layerBattle; }
            set { _layerBattle = value; }
        }

        private static UIPanel _layerMenu;
        public static UIPanel LayerMenu
        {
            get { return _layerMenu; }
            set { _layerMenu = value; }
        }

        private static LayerUI _layerUI;
        public static LayerUI LayerUI
        {
            get { return _layerUI; }
            set { _layerUI = value; }
        }

        private static LayerPop _layerPop;
        public static LayerPop LayerPop
        {
            get { return _layerPop; }
            set { _layerPop = value; }
        }

        private static LayerSys _layerSys;
        public static LayerSys LayerSys
        {
            get { return _layerSys; }
            set { _layerSys = value; }
        }

        private static UIPanel _layerGuide;
        public static UIPanel LayerGuide
        {
            get { return _layerGuide; }
            set { _layerGuide = value; }
        }

        /// <summary>
        /// Info for the local player, read by any code through Me.
        /// </summary>
        private static cs.PlayerInfo _Me;

        public static cs.PlayerInfo Me
        {
            get { return _Me; }
            set { _Me = value; }
        }

        private static GameSocket _G_Socket;
        public static GameSocket G_Socket
        {
            get {
                // Assigning null through the setter makes the next read create a new GameSocket
                // rather than return null.
                if (_G_Socket == null)
                {
                    _G_Socket = new GameSocket();
                }
                return _G_Socket;
            }
            set { _G_Socket = value; }
        }

        private static UISoundManager _G_UISoundManager;
        public static UISoundManager G_UISoundManager
        {
            get { return _G_UISoundManager; }
            set { _G_UISoundManager = value; }
        }

    }
}

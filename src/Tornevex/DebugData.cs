namespace Tornevex
{
    public class DebugData : Singleton<DebugData>
    {
        /// <summary>
        /// 白名单设备打开调试日志
        /// </summary>
        public void Init()
        {
            Debuger.IsDebug = Singleton<AssetManager>.Instance.white;
        }
    }
}

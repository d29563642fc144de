namespace Tornevex
{
    // 关卡(PVE)场景加载界面, 在战斗画面内显示
    public class LoadingPVEComp : LoadingComp
    {
        protected override void Awake()
        {
            StageLoader.GetInstance().Action_PVELoading = OnLoading;
        }
    }
}

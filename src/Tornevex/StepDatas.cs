using System;
using System.Collections.Generic;

namespace Tornevex
{
    /// <summary>
    /// 录制的引导步骤，转json保存
    /// </summary>
    [Serializable]
    public class StepDatas
    {
        public List<GuideStep_info> datas;
    }
}

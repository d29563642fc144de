using System;
using cs;

namespace Tornevex
{
    /// <summary>
    /// 矿区数据
    /// </summary>
    public class MineData : Singleton<MineData>
    {
        public int curPageIndex = 1;

        // 我的矿信息与当前页矿点信息，由UIMine收到协议后设置
        public S2C_MineLoadMyInfo _myMineData;
        public S2C_MineLoadInfo _curPageMineInfo;

        private int NumPerPage
        {
            get { return (int)GameConst_info.GetValue("MINE_NUM_PER_PAGE"); }
        }

        public int GetMineNum()
        {
            return MineZone_info.GetAll().Count;
        }

        public int GetMineIdByZonePos(int pageIndex, int index)
        {
            return (pageIndex - 1) * NumPerPage + index;
        }

        public int GetMineZoneById(int mineId)
        {
            return (mineId - 1) / NumPerPage + 1;
        }

        public MineDef_info GetMineInfoById(int mineId)
        {
            MineZone_info zone = MineZone_info.Get(mineId);
            if (zone == null)
            {
                return null;
            }
            return MineDef_info.Get(zone.level);
        }

        /// <summary>
        /// 每分钟产量
        /// </summary>
        public int GetMineProduct(int mineId)
        {
            MineDef_info info = GetMineInfoById(mineId);
            return info != null ? info.num : 0;
        }

        public MineInfo GetMineDataById(int mineId)
        {
            if (_curPageMineInfo == null)
            {
                return null;
            }
            return _curPageMineInfo.mine_infos.Find(m => m.id == mineId);
        }

        public bool IsDouble()
        {
            return Singleton<HolidayData>.Instance.IsOpen(EM_HolidayType.MINE_DOUBLE);
        }

        #region 我的矿
        public int GetMyMineId()
        {
            if (_myMineData != null)
            {
                return _myMineData.myMineId;
            }
            return GlobalVar.Me.mineData.myMineId;
        }

        public int GetMyMineLeftTime()
        {
            if (_myMineData == null || GetMyMineId() == 0)
            {
                return 0;
            }
            return Math.Max(0, _myMineData.end_time - Singleton<TimeUtils>.Instance.serverTime);
        }

        public int GetMyMineSafeTime()
        {
            if (_myMineData == null || GetMyMineId() == 0)
            {
                return 0;
            }
            return Math.Max(0, _myMineData.protect_time - Singleton<TimeUtils>.Instance.serverTime);
        }

        public int GetMyMineBerylCount()
        {
            return _myMineData != null ? _myMineData.beryl : 0;
        }
        #endregion

        #region 次数
        public int GetLeftAttackTimes()
        {
            return GlobalVar.Me.mineData.attNum;
        }

        public void CostLeftAttackTimes()
        {
            if (GlobalVar.Me.mineData.attNum > 0)
            {
                GlobalVar.Me.mineData.attNum--;
            }
        }

        public int GetLeftOwnTimes()
        {
            return GlobalVar.Me.mineData.occNum;
        }

        public bool CostLeftOwnTimes()
        {
            if (GlobalVar.Me.mineData.occNum > 0)
            {
                GlobalVar.Me.mineData.occNum--;
                return true;
            }
            return false;
        }
        #endregion

        #region SendMsg
        /// <summary>
        /// 占领
        /// </summary>
        public void SendOcc(int mineId)
        {
            var msg = new C2S_MineOccupy()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                mine_id = mineId
            };
            Singleton<NetManager>.Instance.Send<C2S_MineOccupy>(msg);
        }

        /// <summary>
        /// 购买占领次数
        /// </summary>
        public void BuyOccTimes(Action cb)
        {
            int cost = GameConst_info.GetIntValue("MINE_OCCUPY_BUY_COST");
            string tip = string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Mine_BuyOccTimesTip"), cost);
            Singleton<PopManager>.Instance.ShowTip(string.Empty, tip, result =>
            {
                if (Singleton<MoneyData>.Instance.CostMoney(cost))
                {
                    var msg = new C2S_MineAddOccupyTimes()
                    {
                        oseq = Singleton<NetManager>.Instance.oseq,
                        tm = Singleton<NetManager>.Instance.time
                    };
                    Singleton<NetManager>.Instance.Send<C2S_MineAddOccupyTimes>(msg);
                    GlobalVar.Me.mineData.occAdd++;
                    GlobalVar.Me.mineData.occNum++;
                    cb();
                }
            });
        }

        /// <summary>
        /// 水晶兑换金币，按当前关卡怪物金币计价
        /// </summary>
        public void ExChangeBeryl(int count, Action<BigInteger> cb)
        {
            if (count <= 0 || !Singleton<MoneyData>.Instance.CostBeryl(count))
            {
                return;
            }
            BigInteger money = Singleton<LevelData>.Instance.GetCurLevelMonsterGold() * new BigInteger(count);
            Singleton<MoneyData>.Instance.AddGold(money);
            var msg = new C2S_MineBerylSell()
            {
                oseq = Singleton<NetManager>.Instance.oseq,
                tm = Singleton<NetManager>.Instance.time,
                count = count
            };
            Singleton<NetManager>.Instance.Send<C2S_MineBerylSell>(msg);
            cb(money);
        }
        #endregion
    }
}

/*
 * Tracks daily sign-in through GlobalVar.Me.signData: today's status flag, the signed-day and
 * total-day counters, and a sign type picked by comparing total days with allC.
 */
using UnityEngine;

namespace Tornevex
{
public class SignData : Singleton<SignData>
{
    public int allC = 14;

    public SignData()
    {
    }

    /// <summary>
    /// 判断是否已经签到
    /// </summary>
    /// <returns><c>true</c> if signed today, <c>false</c> otherwise.</returns>
    public bool IsSignToday()
    {
        // Only status 1 counts as signed.
        if (GlobalVar.Me.signData.status == 1)
            return true;

        return false;
    }

    public void SetTodaySigned()
    {
        GlobalVar.Me.signData.status = 1;
        // Dispatches the activity red-dot event so its listeners can refresh.
        Singleton<EventManager>.Instance.Dispatch(EM_Event.EVT_ACTIVITY_REDDOT, null);
    }

    public int GetSignedDays()
    {
        return GlobalVar.Me.signData.days;
    }

    public void AddSignedDays()
    {
        GlobalVar.Me.signData.days += 1;
    }


    public int GetSignedType()
    {
        // Type 1 lasts while totalDays is at most allC, so with 14, day 14 gives 1 and day 15
        // gives 2.
        if (allC >= GlobalVar.Me.signData.totalDays)
        {
            return 1;
        }
        return 2;
    }

    public void AddTotalDays()
    {
        GlobalVar.Me.signData.totalDays += 1;
    }

}
}

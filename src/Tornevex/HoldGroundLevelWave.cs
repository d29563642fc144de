/*
 * Plain data record for one wave: an id, three counters and its monsters.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
  public class HoldGroundLevelWave
  {
    public int id;
    public int max_count;
    public int kill_count;
    public int escape_count;
    public HoldGroundMonsterInfo[] monsters;
  }
}

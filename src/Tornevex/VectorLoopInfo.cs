/*
 * Holds two countdowns advanced by step with elapsed time: SpeedInfo's speed counts as valid while
 * cooling stays positive, and LoopInfo reports a loop ended once left_time hits zero, with -1
 * meaning endless.
 */
using UnityEngine;
namespace Tornevex
{
    public class SpeedInfo
    {
        public Vector3 speed;
        public float cooling;
        public void clear()
        {
            cooling = 0f;
        }

        public bool valid()
        {
            return cooling > 0;
        }
        public void step(float deltaTime)
        {
            cooling -= deltaTime;
        }
    }

    public class LoopInfo
    {
        public bool loop;
        public float left_time;
        public float start_time;
        public float interval;
        public bool loopEnded()
        {
            if (!loop) return true;

            if (left_time == -1) return false;

            if (left_time <= 0) return true;
            return false;
        }
        public void step(float deltaTime)
        {
            if (left_time == -1) return;
            left_time -= deltaTime;
            // Clamping at zero keeps subtraction from landing exactly on -1, as 0.5 minus 1.5
            // would, which would read as endless.
            if (left_time < 0) left_time = 0;
        }
        public void reset()
        {
            loop = false;
            left_time = 0;
        }
    }
}

using UnityEngine;

namespace Tornevex
{
    // 登录场景的角色(role-login): 登录完成后显示并播放出场动画
    public class LoginMovieScript : MonoBehaviour
    {
        public void Play()
        {
            gameObject.SetActive(true);
            Animation anim = GetComponentInChildren<Animation>();
            if (anim != null)
            {
                anim.Play();
            }
        }
    }
}

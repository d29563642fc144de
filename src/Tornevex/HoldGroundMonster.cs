/*
 * Runs one monster in the hold-ground fight. The constructor loads the prefab named by the monster
 * info, instantiates it and moves it onto the hold ground's layer. InitHpBar takes a pooled slider
 * that each DoUpdate places above the monster and recolours by fill; the CurrentHp setter updates
 * the slider only once it exists. ToDie can swap in a dead model, plays a death animation,
 * notifies the hold ground and drops the bar. The end-of-animation event then sinks the body and
 * sets IsDisposed. Destroy releases the bar, the effects and both models.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Tornevex
{
  public class HoldGroundMonster : HoldGroundObject
  {
    private Slider hpBar;
    public HurtValue hurtValue;
    private string monsterName;
    private RectTransform fightTransform;
    private Vector3 hpBarOffset;
    private HoldGroundMonsterInfo m_data;
    private bool _isDie;
    private bool _isBoss;
    private bool _isDisposed;
    private GameObject oldGameObject;

    public HoldGroundMonster(
      HoldGround holdGround,
      Vector3 position,
      Quaternion rotation,
      HoldGroundMonsterInfo m)
    {
      this.hurtValue = new HurtValue();
      this.m_data = m;
      // Vertical world offset from the monster's pivot to the point the bar is drawn at.
      this.hpBarOffset = new Vector3(0.0f, this.m_data.height, 0.0f);
      this.holdGround = holdGround;
      this.Init(position, rotation, this.m_data.name);
    }

    public bool IsDisposed
    {
      get
      {
        return this._isDisposed;
      }
    }

    public bool IsBoss
    {
      get
      {
        return this._isBoss;
      }
      set
      {
        this._isBoss = value;
      }
    }

    public bool IsDie
    {
      get
      {
        return this._isDie;
      }
    }

    public void InitHpBar()
    {
      this.hpBar = Singleton<ResourcePool>.Instance.GetGameObject("UI/Common/", "HpBar").GetComponent<Slider>();
      this.hpBar.value = 1f;
      ((Component) this.hpBar).transform.SetParent(((Component) this.holdGround).transform, false);
      this.UpdateHpBar();
    }

    public override BigInteger CurrentHp
    {
      get
      {
        return this._currentHp.Value;
      }
      set
      {
        this._currentHp = (EncryptBigInteger) value;
        if (!((UnityEngine.Object) this.hpBar != (UnityEngine.Object) null))
          return;
        // Fill is truncated to whole percent by integer division: 37 of 150 HP gives 3700/150 =
        // 24, so 0.24.
        this.hpBar.value = BigInteger.ToInt32(this._currentHp.Value * (BigInteger) 100 / this.MaxHp) / 100f;
      }
    }

    public override Vector3 GetScreenUpPosition()
    {
      if ((UnityEngine.Object) this.fightTransform == (UnityEngine.Object) null)
        this.fightTransform = ((Component) this.holdGround).gameObject.GetComponent<RectTransform>();
      Vector2 sizeDelta = this.fightTransform.sizeDelta;
      // Viewport x runs from 0 to 1, so shifting by half the width centres it. With width 800 and
      // viewport x 0.75, this gives 600 - 400 = 200. Y is scaled but not shifted.
      Vector3 vector3 = new Vector3((float) (-(double) sizeDelta.x / 2.0), 0.0f, 0.0f);
      Vector3 viewportPoint = this.holdGround.model_camera.WorldToViewportPoint(this.gameObject.transform.position + this.hpBarOffset);
      viewportPoint.z = 0.0f;
      viewportPoint.x *= this.fightTransform.sizeDelta.x;
      viewportPoint.y *= this.fightTransform.sizeDelta.y;
      return vector3 + viewportPoint;
    }

    private void UpdateHpBar()
    {
      if ((UnityEngine.Object) this.hpBar != (UnityEngine.Object) null)
      {
        ((Component) this.hpBar).transform.localPosition = this.GetScreenUpPosition();
        // Colour comes from the current fill fraction, so it follows the latest CurrentHp.
        Color color = GameUtils.GetHpBarColor(this.hpBar.value);
        this.hpBar.fillRect.GetComponent<Image>().color = color;
      }
    }

    public override void DoUpdate()
    {
      base.DoUpdate();
      this.UpdateHpBar();
    }

    private void Init(Vector3 position, Quaternion rotation, string monsterName)
    {
      this.monsterName = monsterName;
      UnityEngine.Object objObject = GameUtils.LoadObject("prefabs/char/fight/monster/", monsterName);
      this.gameObject = UnityEngine.Object.Instantiate(objObject, position, rotation) as GameObject;
      this.InitGameObject(this.gameObject);
      this.config = this.gameObject.GetComponent<RoleConfig>();
      GameUtils.ChangeLayersRecursively(this.gameObject.transform, this.holdGround.GetLayer());
    }

    protected override void EscapeFrozen()
    {
      // A dead monster stays in its death pose instead of resuming its walk when a freeze ends.
      if (this._isDie)
        return;
      this.ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_WALK);
    }

    protected override void OnEndEvent(EndAnimationEvent e)
    {
      if (!this._isDie)
        return;
      // Only a dead monster reacts. After 2 seconds it sinks 3 units over 1 second, and then it is
      // flagged as disposed.
      LeanTween.moveY(this.gameObject, this.gameObject.transform.position.y - 3f, 1f).setDelay(2f).setOnComplete(new System.Action(this.Disappeared));
    }

    public void PlayDefaultHittedSound()
    {
      if (this.config.hitted_sounds == null)
        return;
      foreach (AudioClip audioClip in this.config.hitted_sounds)
        Audior.PlayOneShot(this.GetAudioSource(), audioClip);
    }

    private void Disappeared()
    {
      this._isDisposed = true;
    }

    public void ToDie(MODEL_ANIMATION[] deads)
    {
      if (this._isDie)
        return;
      this._isDie = true;
      if ((UnityEngine.Object) this.config.deadGameObject != (UnityEngine.Object) null)
      {
        // The live model is hidden rather than destroyed, so Destroy can still remove it later.
        this.oldGameObject = this.gameObject;
        this.oldGameObject.SetActive(false);

        this.gameObject = UnityEngine.Object.Instantiate<GameObject>(this.config.deadGameObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
        this.InitGameObject(this.gameObject);
        GameUtils.ChangeLayersRecursively(this.gameObject.transform, this.holdGround.GetLayer());
      }
      // Speed additions are cleared so the corpse keeps no movement bonus.
      this.Addition_Speed.clear();
      if (deads != null && deads.Length > 0)
      {
        // Picks one of the supplied death animations. When the model lacks that clip, it uses the
        // first dead animation instead.
        int index = GameUtils.RandInt(deads.Length);
        MODEL_ANIMATION modelAnimation = deads[index];
        if (this.HasAnimation(modelAnimation))
        {
          this.ToAnimation(modelAnimation);
        }
        else
        {
          modelAnimation = MODEL_ANIMATION.MONSTER_ANIMATION_DEAD1;
          this.ToAnimation(modelAnimation);
        }
      }
      // When a dead model was swapped in, the hold ground receives that model's position and
      // rotation.
      this.holdGround.MonsterDie(this.gameObject.transform.position, this.gameObject.transform.rotation);
      this.DestroyHpBar();
    }

    public void ToAnimation(MODEL_ANIMATION animation)
    {
      // Walking loops and other animations play once. A clip the model doesn't have is replaced by
      // walking.
      if (animation == MODEL_ANIMATION.MONSTER_ANIMATION_WALK)
        this.ToAnimation(animation, WrapMode.Loop);
      else if (this.HasAnimation(animation))
        this.ToAnimation(animation, WrapMode.Once);
      else
        this.ToAnimation(MODEL_ANIMATION.MONSTER_ANIMATION_WALK);
    }

    private void DestroyHpBar()
    {
      if (!((UnityEngine.Object) this.hpBar != (UnityEngine.Object) null))
        return;
      Singleton<ResourcePool>.Instance.DestroyGameObject("UI/Common/HpBar", ((Component) this.hpBar).gameObject);
      // Clearing the references makes later calls skip the bar, including the CurrentHp setter,
      // UpdateHpBar and a second DestroyHpBar.
      this.hpBar = (Slider) null;
      this.fightTransform = (RectTransform) null;
    }

    public override void Destroy()
    {
      this.DestroyHpBar();
      this.DestroyEffects();
      // The hidden live model left by ToDie is destroyed along with the current one.
      GameUtils.Destroy(this.oldGameObject);
      GameUtils.Destroy(this.gameObject);
    }
  }
}

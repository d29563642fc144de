/*
 * Inspector-filled configuration for a role: movement speeds and distances, attack and effect
 * prefabs, bone name lists, move-step tables, and audio clips paired with start-frame arrays. The
 * constructor sets default values. Copy writes a subset of the fields from this instance into
 * another one.
 */
using UnityEngine;
using System;
namespace Tornevex
{
	public class js_role_config : MonoBehaviour
	{
		/// <summary>
		/// Copied by Copy. It has no constructor default, so it starts at 0.
		/// </summary>
		public int 					   m_Type;
		/// <summary>
		/// The constructor defaults walk speed to 3 and run speed to 6. Both rotation speeds
		/// default to 30.
		/// </summary>
		public float					   m_fWalkSpeed;
		public float					   m_fRunSpeed;
		public float					   m_fWalkRotationSpeed;
		public float					   m_fRunRotationSpeed;
		
		/// <summary>
		/// The constructor defaults these to 8 and 4.
		/// </summary>
		public float					   m_StopRunDistence;
		public float					   m_BackOffDistence;
		
		/// <summary>
		/// The constructor defaults these to 3 and 1.
		/// </summary>
		public float					   m_AttackInterval;
		public float					   m_ShadowScale;
		
		/// <summary>
		/// The constructor defaults this to 2.
		/// </summary>
		public float 					   m_fHpPosY;
		
		/// <summary>
		/// Defaults to true and is copied by Copy.
		/// </summary>
		public bool 					   m_blCanBeInterrupt;
		/// <summary>
		/// Defaults to 0.5. Copy does not transfer it.
		/// </summary>
		public float  				   m_fBossEnhanceHpProb;
		
		/// <summary>
		/// Defaults to 0.5. Copy does not transfer it.
		/// </summary>
		public float						m_fBossEnableCatchedHpProb;
		
		
		/// <summary>
		/// Defaults to true. Copy does not transfer it.
		/// </summary>
		public bool							m_blDisappear;
		
		/// <summary>
		/// Defaults to true. Copy transfers neither this nor m_szBornPoint, which has no default
		/// and starts null.
		/// </summary>
		public bool							m_blBornEffect;
		public String						m_szBornPoint;
		
		
		/// <summary>
		/// Copy shares these object references; it does not duplicate the objects.
		/// </summary>
		public GameObject					m_Mesh;
		public GameObject					m_SkillSetDirEffect;
		
		
		/// <summary>
		/// Copy transfers m_pAttackList but none of the eight m_pi32Attack…Next arrays.
		/// </summary>
		public GameObject[]				m_pAttackList;
		public int[]						m_pi32Attack1Next;
		public int[]						m_pi32Attack2Next;
		public int[]						m_pi32Attack3Next;
		public int[]						m_pi32Attack4Next;
		public int[]						m_pi32Attack5Next;
		public int[]						m_pi32Attack6Next;
		public int[]						m_pi32Attack7Next;
		public int[]						m_pi32Attack8Next;
		
		/// <summary>
		/// Copy transfers neither this index nor any of the ten special attack lists.
		/// </summary>
		public int							m_i32SpecialAttackIndex;
		public GameObject[] 				m_pSpecialAttackList;
		public GameObject[] 				m_pSpecialAttack2List;
		public GameObject[] 				m_pSpecialAttack3List;
		public GameObject[] 				m_pSpecialAttack4List;
		public GameObject[] 				m_pSpecialAttack5List;
		public GameObject[] 				m_pSpecialAttack6List;
		public GameObject[] 				m_pSpecialAttack7List;
		public GameObject[] 				m_pSpecialAttack8List;
		public GameObject[] 				m_pSpecialAttack9List;
		public GameObject[] 				m_pSpecialAttack10List;
		/// <summary>
		/// Copy shares these three arrays.
		/// </summary>
		public GameObject[]					m_pSmokeList;
		public GameObject[]					m_pSkillList;
		public GameObject[]					m_pCatchList;
		
		public GameObject[]					m_pLongPressList;
		
		/// <summary>
		/// Copy shares both horse arrays.
		/// </summary>
		public GameObject[]				m_pHorseList;
		public GameObject[]				m_pHorseAttackList;
		
		/// <summary>
		/// Copy shares m_pIntoList but not m_pFriendIntoList or m_pLevelupList.
		/// </summary>
		public GameObject[]				m_pIntoList;
		public GameObject[]				m_pFriendIntoList;
		public GameObject[]				m_pLevelupList;
		
		/// <summary>
		/// Copy transfers neither of these.
		/// </summary>
		public GameObject[]				m_pHorseIntoList;
		public GameObject[]				m_pHorseSkillList;
		
		/// <summary>
		/// Copy shares all six bone name arrays and m_pDeadEffectList.
		/// </summary>
		public String[]						m_pBoneNormalNameList;
		public String[]						m_pBoneDead1NameList;
		public String[]						m_pBoneDead2NameList;
		public String[]						m_pBoneDead3NameList;
		public String[]						m_pBoneDead4NameList;
		public String[]						m_pBoneDead5NameList;
		public GameObject[]				m_pDeadEffectList;
		
		public String[]						m_HittedNameList;
		
		/// <summary>
		/// Copy transfers this int index array together with the float ratio.
		/// </summary>
		public int[]						m_pfHittedMoveStepIndex;
		public float						m_fHittedMoveStepRatio;
		
		/// <summary>
		/// These have no constructor default, so they stay null unless the inspector or Copy sets
		/// them.
		/// </summary>
		public float[]						m_pfMountHorseMoveStep;
		public float[]						m_pfDismountHorseMoveStep;
		
		/// <summary>
		/// Copy transfers each index together with its name lists, for weapon, dress and horse
		/// weapon alike.
		/// </summary>
		public int							m_BoneWeaponIndex;
		public String[]						m_pBoneWeapon01NameList;
		public String[] 					m_pBoneWeapon02NameList;
		public String[] 					m_pBoneWeapon03NameList;
		public String[] 					m_pBoneWeapon04NameList;
		public String[] 					m_pBoneWeapon05NameList;
		
		public int							m_BoneDressIndex;
		public String[]						m_pBoneDress01NameList;
		public String[]						m_pBoneDress02NameList;
		public String[]						m_pBoneDress03NameList;
		public String[]						m_pBoneDress04NameList;
		public String[]						m_pBoneDress05NameList;
		
		public int							m_BoneWeaponHorseIndex;
		public String[]						m_pBoneWeaponHorse01NameList;
		
		/// <summary>
		/// Copy transfers none of these point-name lists or the radius array.
		/// </summary>
		public String[]						m_pHittedPointNameList;
		
		public String[]						m_pCollidePointNameList;
		public float[]						m_fCollideRadius;
		
		/// <summary>
		/// Each of these starts as the constructor's ten-entry table unless it is overwritten.
		/// </summary>
		public float[]						m_fRoleRollMoveStep;
		public float[] 						m_fRoleChargeMoveStep;
		public float[] 						m_fRoleRunAfterMoveStep;
		
		/// <summary>
		/// Each clip array sits beside an int array with the same suffix, and Copy moves the two
		/// arrays of a pair together.
		/// </summary>
		public AudioClip[] 	m_pacRun;
		public int[]		m_pi32acStartFrameRun;
		public AudioClip[] 	m_pacRun2;
		public int[]		m_pi32acStartFrameRun2;
		public AudioClip[] 	m_pacRun3;
		public int[]		m_pi32acStartFrameRun3;
		public AudioClip[] 	m_pacRunAfter;
		public int[]		m_pi32acStartFrameRunAfter;
		public AudioClip[] 	m_pacDead;
		public int[]		m_pi32acStartFrameDead;
		public AudioClip[] 	m_pacHitted01;
		public int[]		m_pi32acStartFrameHitted01;
		public AudioClip[] 	m_pacHitted02;
		public int[]		m_pi32acStartFrameHitted02;
		public AudioClip[] 	m_pacHitted03;
		public int[]		m_pi32acStartFrameHitted03;
		public AudioClip[] 	m_pacHitted04;
		public int[]		m_pi32acStartFrameHitted04;
		public AudioClip[] 	m_pacHitted05;
		public int[]		m_pi32acStartFrameHitted05;
		/// <summary>
		/// Copy transfers neither this pair nor the three Win pairs below it.
		/// </summary>
		public AudioClip[] 	m_pacHitted06;
		public int[]		m_pi32acStartFrameHitted06;
		public AudioClip[] 	m_pacWalk;
		public int[]		m_pi32acStartFrameWalk;
		public AudioClip[] 	m_pacWeak;
		public int[]		m_pi32acStartFrameWeak;
		public AudioClip[] 	m_pacRoll;
		public int[]		m_pi32acStartFrameRoll;
		public AudioClip[] 	m_pacWin;
		public int[]		m_pi32acStartFrameWin;
		public AudioClip[] 	m_pacWinLevelup;
		public int[]		m_pi32acStartFrameWinLevelup;
		public AudioClip[] 	m_pacWinOut;
		public int[]		m_pi32acStartFrameWinOut;
		/// <summary>
		/// Copy transfers this pair even though it skips Hitted06 and the Win pairs.
		/// </summary>
		public AudioClip[] 	m_pacHitted20;
		public int[]		m_pi32acStartFrameHitted20;


		/// <summary>
		/// Unity runs this constructor on creation, and serialized inspector values are then
		/// written over these defaults.
		/// </summary>
		public js_role_config()
		{
			m_fWalkSpeed = (float)3.0f;
			m_fRunSpeed = (float)6.0f;
			m_fWalkRotationSpeed = (float)30.0f;
			m_fRunRotationSpeed = (float)30.0f;
			
			m_StopRunDistence = (float)8.0f;
			m_BackOffDistence = (float)4.0f;
			
			m_AttackInterval = 3.0f;
			m_ShadowScale = 1.0f;
			
			m_fHpPosY = 2.0f;
			
			
			m_blCanBeInterrupt = true;
			m_fBossEnhanceHpProb = 0.5f;
			
			m_fBossEnableCatchedHpProb = 0.5f;
			
			
			m_blDisappear = true;
			
			m_blBornEffect = true;
			
			// Each array is created separately for each instance. Values climb from 0 to 6: a step
			// of 0.5, then five steps of 0.8 up to 4.5, then three steps of 0.5.
			m_fRoleRollMoveStep = new float[]{0f, 0.5f, 1.3f, 2.1f, 2.9f, 3.7f, 4.5f,  5f, 5.5f, 6f};
			m_fRoleChargeMoveStep = new float[]{0f, 0.5f, 1.3f, 2.1f, 2.9f, 3.7f, 4.5f,  5f, 5.5f, 6f};
			m_fRoleRunAfterMoveStep = new float[]{0f, 0.5f, 1.3f, 2.1f, 2.9f, 3.7f, 4.5f,  5f, 5.5f, 6f};
		}
		
		/// <summary>
		/// Copy goes from this into the argument and overwrites the target's fields. A null target
		/// throws.
		/// </summary>
		public void Copy(js_role_config vjsRoleConfig)
		{
			vjsRoleConfig.m_Type = m_Type;
			
			vjsRoleConfig.m_fWalkSpeed = m_fWalkSpeed;
			vjsRoleConfig.m_fRunSpeed = m_fRunSpeed;
			vjsRoleConfig.m_fWalkRotationSpeed = m_fWalkRotationSpeed;
			vjsRoleConfig.m_fRunRotationSpeed = m_fRunRotationSpeed;
			
			vjsRoleConfig.m_StopRunDistence = m_StopRunDistence;
			vjsRoleConfig.m_BackOffDistence = m_BackOffDistence;
			
			vjsRoleConfig.m_AttackInterval = m_AttackInterval;
			vjsRoleConfig.m_ShadowScale = m_ShadowScale;
			
			vjsRoleConfig.m_fHpPosY = m_fHpPosY;
			
			vjsRoleConfig.m_blCanBeInterrupt = m_blCanBeInterrupt;
			
			vjsRoleConfig.m_Mesh = m_Mesh;
			vjsRoleConfig.m_SkillSetDirEffect = m_SkillSetDirEffect;
			
			// Arrays are assigned by reference, so after Copy a change to an element through
			// either config shows in both.
			vjsRoleConfig.m_pAttackList = m_pAttackList;
			
			vjsRoleConfig.m_pSmokeList = m_pSmokeList;
			vjsRoleConfig.m_pSkillList = m_pSkillList;
			vjsRoleConfig.m_pCatchList = m_pCatchList;
			vjsRoleConfig.m_pLongPressList = m_pLongPressList;
			
			vjsRoleConfig.m_pHorseList = m_pHorseList;
			vjsRoleConfig.m_pHorseAttackList = m_pHorseAttackList;
			
			vjsRoleConfig.m_pIntoList = m_pIntoList;
			
			vjsRoleConfig.m_pBoneNormalNameList = m_pBoneNormalNameList;
			vjsRoleConfig.m_pBoneDead1NameList = m_pBoneDead1NameList;
			vjsRoleConfig.m_pBoneDead2NameList = m_pBoneDead2NameList;
			vjsRoleConfig.m_pBoneDead3NameList = m_pBoneDead3NameList;
			vjsRoleConfig.m_pBoneDead4NameList = m_pBoneDead4NameList;
			vjsRoleConfig.m_pBoneDead5NameList = m_pBoneDead5NameList;
			vjsRoleConfig.m_pDeadEffectList = m_pDeadEffectList;
			
			vjsRoleConfig.m_HittedNameList = m_HittedNameList;
			
			vjsRoleConfig.m_pfHittedMoveStepIndex = m_pfHittedMoveStepIndex;
			vjsRoleConfig.m_fHittedMoveStepRatio = m_fHittedMoveStepRatio;
			
			vjsRoleConfig.m_pfMountHorseMoveStep = m_pfMountHorseMoveStep;
			vjsRoleConfig.m_pfDismountHorseMoveStep = m_pfDismountHorseMoveStep;
			
			vjsRoleConfig.m_BoneWeaponIndex = m_BoneWeaponIndex;
			vjsRoleConfig.m_pBoneWeapon01NameList = m_pBoneWeapon01NameList;
			vjsRoleConfig.m_pBoneWeapon02NameList = m_pBoneWeapon02NameList;
			vjsRoleConfig.m_pBoneWeapon03NameList = m_pBoneWeapon03NameList;
			vjsRoleConfig.m_pBoneWeapon04NameList = m_pBoneWeapon04NameList;
			vjsRoleConfig.m_pBoneWeapon05NameList = m_pBoneWeapon05NameList;
			
			
			vjsRoleConfig.m_BoneDressIndex = m_BoneDressIndex;
			vjsRoleConfig.m_pBoneDress01NameList = m_pBoneDress01NameList;
			vjsRoleConfig.m_pBoneDress02NameList = m_pBoneDress02NameList;
			vjsRoleConfig.m_pBoneDress03NameList = m_pBoneDress03NameList;
			vjsRoleConfig.m_pBoneDress04NameList = m_pBoneDress04NameList;
			vjsRoleConfig.m_pBoneDress05NameList = m_pBoneDress05NameList;
			
			vjsRoleConfig.m_BoneWeaponHorseIndex = m_BoneWeaponHorseIndex;
			vjsRoleConfig.m_pBoneWeaponHorse01NameList = m_pBoneWeaponHorse01NameList;
			
			// After this, the target's own default step tables are replaced by the source's
			// arrays.
			vjsRoleConfig.m_fRoleRollMoveStep = m_fRoleRollMoveStep;
			vjsRoleConfig.m_fRoleChargeMoveStep = m_fRoleChargeMoveStep;
			vjsRoleConfig.m_fRoleRunAfterMoveStep = m_fRoleRunAfterMoveStep;
			
			vjsRoleConfig.m_pacRun = m_pacRun;
			vjsRoleConfig.m_pi32acStartFrameRun = m_pi32acStartFrameRun;
			vjsRoleConfig.m_pacRun2 = m_pacRun2;
			vjsRoleConfig.m_pi32acStartFrameRun2 = m_pi32acStartFrameRun2;
			vjsRoleConfig.m_pacRun3 = m_pacRun3;
			vjsRoleConfig.m_pi32acStartFrameRun3 = m_pi32acStartFrameRun3;
			vjsRoleConfig.m_pacRunAfter = m_pacRunAfter;
			vjsRoleConfig.m_pi32acStartFrameRunAfter = m_pi32acStartFrameRunAfter;
			vjsRoleConfig.m_pacDead = m_pacDead;
			vjsRoleConfig.m_pi32acStartFrameDead = m_pi32acStartFrameDead;
			vjsRoleConfig.m_pacHitted01 = m_pacHitted01;
			vjsRoleConfig.m_pi32acStartFrameHitted01 = m_pi32acStartFrameHitted01;
			vjsRoleConfig.m_pacHitted02 = m_pacHitted02;
			vjsRoleConfig.m_pi32acStartFrameHitted02 = m_pi32acStartFrameHitted02;
			vjsRoleConfig.m_pacHitted03 = m_pacHitted03;
			vjsRoleConfig.m_pi32acStartFrameHitted03 = m_pi32acStartFrameHitted03;
			vjsRoleConfig.m_pacHitted04 = m_pacHitted04;
			vjsRoleConfig.m_pi32acStartFrameHitted04 = m_pi32acStartFrameHitted04;
			vjsRoleConfig.m_pacHitted05 = m_pacHitted05;
			vjsRoleConfig.m_pi32acStartFrameHitted05 = m_pi32acStartFrameHitted05;
			vjsRoleConfig.m_pacWalk = m_pacWalk;
			vjsRoleConfig.m_pi32acStartFrameWalk = m_pi32acStartFrameWalk;
			vjsRoleConfig.m_pacWeak = m_pacWeak;
			vjsRoleConfig.m_pi32acStartFrameWeak = m_pi32acStartFrameWeak;
			vjsRoleConfig.m_pacRoll = m_pacRoll;
			vjsRoleConfig.m_pi32acStartFrameRoll = m_pi32acStartFrameRoll;
			vjsRoleConfig.m_pacHitted20 = m_pacHitted20;
			vjsRoleConfig.m_pi32acStartFrameHitted20 = m_pi32acStartFrameHitted20;
		}
		
	}
}

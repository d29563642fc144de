/*
 * Inspector data: a list of skills, each with an effect object, an attack event, a skill type and
 * a position offset.
 */
using System;
using UnityEngine;

namespace Tornevex
{
	[Serializable]
	public class HoldGroundSkill
	{
		public GameObject effect;
		public RoleAttackEvent attack;
		public PET_SKILL_TYPE skillType;
		public Vector3 offset;
	}
	public class HoldGroundConfig : MonoBehaviour
	{
		public HoldGroundSkill[] skills;
	}
}

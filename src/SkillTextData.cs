/*
 * Plain data holder wrapping a single skill id.
 */
using UnityEngine;

public class SkillTextData {
	public int skill_id;
}

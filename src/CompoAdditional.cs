/*
 * The combining screen's preview of one equipment.
 */
using UnityEngine;

public class CompoAdditional : MonoBehaviour
{
	public UILabel m_labelName;
	public UISprite m_spriteIcon;
	public UISprite m_spriteFrame;
	public int m_iExState;
	public int m_iExElement;
	public UISprite m_spriteAddSkillTypeBack1;
	public UISprite m_spriteAddSkillTypeBack2;
	public UILabel m_labelAddSkillType1;
	public UILabel m_labelAddSkillType2;
	public UILabel m_labelAddSkill1;
	public UILabel m_labelAddSkill2;

	public string GetStatusParamText() { return string.Empty; }
	public string GetElementParamText() { return string.Empty; }
}

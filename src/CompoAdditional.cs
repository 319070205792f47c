/*
 * The combining screen's preview of one equipment: its name, icon, rarity frame and ex ability
 * labels, and its status and element texts in the manner of CompoMaterial's stat lines.
 * CompoSkillCheck.SetData copies what it shows.
 */
using UnityEngine;

public class CompoAdditional : MonoBehaviour
{
	public UILabel m_labelName;
	public UISprite m_spriteIcon;
	public UISprite m_spriteFrame;
	/// <summary>
	/// These hold the shown ex ability and ex element as indices into the Const ability tables;
	/// SetEquip copies them from the equipment.
	/// </summary>
	public int m_iExState;
	public int m_iExElement;
	public UISprite m_spriteAddSkillTypeBack1;
	public UISprite m_spriteAddSkillTypeBack2;
	public UILabel m_labelAddSkillType1;
	public UILabel m_labelAddSkillType2;
	public UILabel m_labelAddSkill1;
	public UILabel m_labelAddSkill2;

	// 表示中の装備（最初は空の装備）
	private EquipInv m_equipInv = new EquipInv( Const.EQUIP_BLANK_ID );

	// 装備を表示する
	public void SetEquip( EquipInv eInv )
	{
		m_equipInv = eInv;
		m_labelName.text = eInv.equip.name;
		// Only two icons exist: the weapon type gets the weapon icon and every other type the
		// accessory icon.
		m_spriteIcon.spriteName = eInv.type == Const.EQUIP_TYPE_WEAPON ? "WeaponIcon" : "AccessoryIcon";
		m_spriteFrame.spriteName = Util.GetRarityFrameName( eInv.rarity );
		m_iExState = eInv.exState;
		m_iExElement = eInv.exElement;
		// 拡張能力（無ければ空欄で、下地も隠す）
		m_labelAddSkillType1.text = Const.EQUIP_EX_STATE_SKILL_NAME[m_iExState, eInv.exStatePow];
		m_labelAddSkill1.text = string.Format( Const.EQUIP_EX_STATE_CAPTION[m_iExState], Const.EQUIP_EX_STATE_POW[m_iExState, eInv.exStatePow] );
		// The label background shows only when the equipment has an ex state; the element
		// background below follows the same rule.
		m_spriteAddSkillTypeBack1.gameObject.SetActive( m_iExState != Const.EQUIP_EX_STATE_NONE );
		m_labelAddSkillType2.text = Const.EQUIP_EX_ELEMENT_SKILL_NAME[m_iExElement, eInv.exElementPow];
		m_labelAddSkill2.text = string.Format( Const.EQUIP_EX_ELEMENT_CAPTION[m_iExElement], Const.EQUIP_EX_ELEMENT_POW[m_iExElement, eInv.exElementPow] );
		m_spriteAddSkillTypeBack2.gameObject.SetActive( m_iExElement != Const.EQUIP_EX_ELEMENT_NONE );
	}

	// ステータスの文字列
	public string GetStatusParamText()
	{
		// The text comes from the equipment stored by SetEquip; before any SetEquip call it comes
		// from the blank equipment.
		Equip e = m_equipInv.equip;
		return GetParamText( Const.PARAMETER_INFO_HP, e.hp ) + GetParamText( Const.PARAMETER_INFO_ATK, e.atk ) + GetParamText( Const.PARAMETER_INFO_DEF, e.def );
	}

	// 属性の文字列
	public string GetElementParamText()
	{
		Equip e = m_equipInv.equip;
		return GetParamText( Const.PARAMETER_INFO_FIRE, e.fire ) + GetParamText( Const.PARAMETER_INFO_ICE, e.ice ) +
			GetParamText( Const.PARAMETER_INFO_LIGHT, e.light ) + GetParamText( Const.PARAMETER_INFO_DARK, e.dark );
	}

	// 0 なら空、ほかは "HP+5\n" の形
	private static string GetParamText( string str, int i )
	{
		if( i == 0 ) return string.Empty;
		// The sign is written by hand and the absolute value after it, so a value of -3 gives the
		// caption, then "-3", then a newline; zero stats add no line at all, and the remaining
		// lines stack.
		return str + ( i > 0 ? "+" : "-" ) + Mathf.Abs( i ) + "\n";
	}
}

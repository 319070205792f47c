/*
 * One research lab of the lab screen: shows its level and gauge, and while the center lab is
 * held it reports itself to its LaboratoryMain as the chosen lab when the finger is over it.
 */
using UnityEngine;

public class LaboData : MonoBehaviour
{
	private const float SELECT_RANGE = 60f;	// 指が研究所の上とみなす半径

	public int m_iMaterialType;
	public LaboratoryMain m_labo;
	public UILabel m_labelLv;
	public UILabel m_labelGauge;

	private bool m_bPressed;
	private float m_fWait;

	// fRate はレベルと次のレベルまでの割合（3.5 なら Lv3 の半分）
	public void SetData( float fRate, int iLv )
	{
		m_labelLv.text = "Lv" + iLv;
		m_labelGauge.text = Mathf.RoundToInt( Mathf.Clamp01( fRate - iLv ) * 100f ) + "%";
	}

	// 選ぶのは指の下の研究所なので、中心の位置は使わない
	public void SetCenterPos( Vector3 v3 ) { }

	// fDelay 秒たってから選べる
	public void SetCenterPressed( float fDelay )
	{
		m_bPressed = true;
		m_fWait = fDelay;
	}

	public void SetCenterReleased() { m_bPressed = false; }

	void Update()
	{
		m_fWait -= Time.deltaTime;
		if( !m_bPressed || m_fWait > 0f || !m_labo.IsSelectableElement() ) return;
		// 指の下なら選ぶ。離れたら選びをやめる
		if( Vector3.Distance( Util.GetUIMousePoint(), transform.position ) < SELECT_RANGE ) m_labo.m_iSelectElement = m_iMaterialType;
		else if( m_labo.m_iSelectElement == m_iMaterialType ) m_labo.m_iSelectElement = -1;
	}
}

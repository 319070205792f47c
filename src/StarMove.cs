/*
 * A sparkle or star of the lab screen, made from LaboratoryMain's prefab. A sparkle (Init) shows
 * after its delay and is collected when the swipe line of the lab's collider passes over it; a
 * special sparkle (InitSpecial) is taken by a tap and gives that lab's combo material; the lab
 * stars (InitLaboUp, InitLaboAdd) are short effects that remove themselves.
 */
using UnityEngine;

public class StarMove : MonoBehaviour
{
	private const float HIT_RANGE = 30f;		// 線や指が届く半径
	private const float EFFECT_TIME = 1f;		// 星の演出の長さ（秒）

	private LaboratoryMain m_labo;
	private int m_iType = -1;
	private int m_iSlot = -1;
	private int m_iRank = -1;		// 特殊キラキラのランク（他は -1）
	private float m_fDelay;
	private float m_fTime;
	private bool m_bAutoEnd;

	// 一度のタップで取れる特殊キラキラは一つ
	private static LaboratoryMain s_tapLabo;
	private static float s_fTapTime;

	public void Init( float fDelay, int iType, int iSlot, LaboratoryMain labo )
	{
		m_iSlot = iSlot;
		Begin( "Sparkle", labo, iType, fDelay );
	}

	public void SetAutoEnd( bool bAutoEnd ) { m_bAutoEnd = bAutoEnd; }

	public void InitLaboUp( LaboratoryMain labo, int iType )
	{
		Begin( "LaboUp", labo, iType, 0f );
		m_bAutoEnd = true;
	}

	public void InitLaboAdd( LaboratoryMain labo )
	{
		Begin( "LaboAdd", labo, -1, 0f );
		m_bAutoEnd = true;
	}

	public void InitSpecial( int iType, LaboratoryMain labo, int iRank )
	{
		m_iRank = iRank;
		Begin( "Special" + iRank, labo, iType, 0f );
	}

	// 遅れのあいだは見せない
	private void Begin( string strName, LaboratoryMain labo, int iType, float fDelay )
	{
		name = strName;
		GetComponent<UISprite>().spriteName = strName;
		GetComponent<UISprite>().alpha = fDelay > 0f ? 0f : 1f;
		m_labo = labo;
		m_iType = iType;
		m_fDelay = fDelay;
	}

	void Update()
	{
		m_fTime += Time.deltaTime;
		if( m_fTime < m_fDelay ) return;
		GetComponent<UISprite>().alpha = 1f;
		if( m_bAutoEnd )
		{
			if( m_fTime > m_fDelay + EFFECT_TIME ) Destroy( gameObject );
		}
		else if( m_labo.IsGettableStar() )
		{
			if( m_iRank >= 0 ) UpdateTap();
			else if( m_labo.coll.enabled && IsOnSwipe() ) Collect();
		}
	}

	// coll は指の線：中心が位置、長さが localScale.x、向きが localRotation
	private bool IsOnSwipe()
	{
		Transform t = m_labo.coll.transform;
		Vector3 v3Dir = t.localRotation * Vector3.right;
		float fHalf = t.localScale.x * 0.5f;
		float f = Mathf.Clamp( Vector3.Dot( transform.position - t.position, v3Dir ), -fHalf, fHalf );
		return Vector3.Distance( transform.position, t.position + v3Dir * f ) < HIT_RANGE;
	}

	// 取った：コンボに足し、保存の数と位置を空ける
	private void Collect()
	{
		m_labo.DropItem( m_iType );
		if( m_iType >= 0 ) Player.instance.AddTwinkle( m_iType, -1 );
		if( m_iType >= 0 && m_iSlot >= 0 ) m_labo.DeleteKira( m_iType, m_iSlot );
		Destroy( gameObject );
	}

	// 特殊キラキラ：タップでその研究所のコンボの素材
	private void UpdateTap()
	{
		if( !Util.IsClick() || Vector3.Distance( Util.GetUIMousePoint(), transform.position ) >= HIT_RANGE ) return;
		if( s_tapLabo == m_labo && s_fTapTime == Time.time ) return;
		s_tapLabo = m_labo;
		s_fTapTime = Time.time;
		Player player = Player.instance;
		int iId = player.getResearchComboItemId( m_iType, Const.RESEARCH_COMBO_BONUS[m_iRank] );
		player.addItem( iId, 1 );
		m_labo.getItemID = iId;
		player.AddSpecialTwinkle( m_iType, m_iRank, -1 );
		Destroy( gameObject );
	}
}

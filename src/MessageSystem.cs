/*
 * The shared message parts every screen reaches through SceneManager.messageSystem: the common
 * message window, the info bar, the class change window, the tutorial arrow (standing, or moving
 * along its points) and the tutorial talk window.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageSystem : MonoBehaviour
{
	private const float ARROW_STEP_TIME = 0.5f;	// 矢印が次の点へ移る秒数

	public CommonMessageWindow commonMessageWindow;
	public CommonInfoBar commonInfoBar;
	public ClassChangeWindow classChangeWindow;
	public GameObject m_goArrow;
	public GameObject m_goTalkWindow;
	public UILabel m_labelTalk;

	private List<Vector3> m_arrowPath = new List<Vector3>();
	private bool m_bArrowMoving;
	private float m_fArrowTime;
	private int m_iTalkId = -1;

	void Update()
	{
		// 点から点へ移り、最後まで来たら始めから
		if( !m_bArrowMoving || m_arrowPath.Count < 2 ) return;
		m_fArrowTime += Time.deltaTime;
		float f = m_fArrowTime / ARROW_STEP_TIME;
		int i = (int)f % ( m_arrowPath.Count - 1 );
		float t = f - (int)f;
		Util.SetPos( m_goArrow.transform, m_arrowPath[i] + ( m_arrowPath[i + 1] - m_arrowPath[i] ) * t );
	}

	public void BeginTutorialArrow( float x, float y )
	{
		m_arrowPath.Clear();
		m_bArrowMoving = false;
		AddPosTutorialArrow( x, y );
		Util.SetPos( m_goArrow.transform, m_arrowPath[0] );
		m_goArrow.SetActive( true );
	}

	// 1 点目から 2 点目へ動き続ける
	public void BeginTutorialArrow( float x1, float y1, float x2, float y2 )
	{
		BeginTutorialArrow( x1, y1 );
		AddPosTutorialArrow( x2, y2 );
		MovingTutorialArrow();
	}

	public void AddPosTutorialArrow( float x, float y ) { m_arrowPath.Add( new Vector3( x, y ) ); }

	public void MovingTutorialArrow()
	{
		m_bArrowMoving = true;
		m_fArrowTime = 0f;
	}

	public void EndTutorialArrow()
	{
		m_bArrowMoving = false;
		m_goArrow.SetActive( false );
	}

	// チュートリアルの会話
	public void BeginTalk( int iId, string strText )
	{
		m_iTalkId = iId;
		m_labelTalk.text = strText + Const.TEXT_TAP_WAIT_CURSOR;
		m_goTalkWindow.SetActive( true );
	}

	public bool IsTalking( int iId ) { return m_iTalkId == iId; }

	// 会話ウィンドウを閉じる
	void OnTalkClose()
	{
		m_iTalkId = -1;
		m_goTalkWindow.SetActive( false );
	}
}

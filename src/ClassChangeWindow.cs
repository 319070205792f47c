/*
 * The shared class change window: shows a character's current class and the two classes of the
 * next tier (ResultMain.GetClassChangeText), and records which one the player chose.
 */
using UnityEngine;

public class ClassChangeWindow : MonoBehaviour
{
	public UILabel m_labelMessage;
	public UILabel m_labelClassA;
	public UILabel m_labelClassB;

	private bool m_bRunning;
	private bool m_bClassA;

	public bool isRunning { get { return m_bRunning; } }

	public void SetClassChangeCharacter( int iChara )
	{
		int iA = Util.GetNextClassIndex( iChara, false );
		int iB = Util.GetNextClassIndex( iChara, true );
		string[] names = { Const.CHARA_NOMAN_NAME, Const.CHARA_CELIS_NAME, Const.CHARA_LILY_NAME };
		m_labelMessage.text = ResultMain.GetClassChangeText( names[iChara], Util.GetClassName( iChara ),
			Const.CLASS_SKILL_INFO[iChara, iA, 0], Const.CLASS_SKILL_INFO[iChara, iA, 1],
			Const.CLASS_SKILL_INFO[iChara, iB, 0], Const.CLASS_SKILL_INFO[iChara, iB, 1] );
		m_labelClassA.text = Const.CLASS_SKILL_INFO[iChara, iA, 0];
		m_labelClassB.text = Const.CLASS_SKILL_INFO[iChara, iB, 0];
	}

	public void BeginMessageWindow()
	{
		m_bRunning = true;
		gameObject.SetActive( true );
	}

	public bool IsSelectResultClassA() { return m_bClassA; }

	// ボタン
	void OnClassA() { Select( true ); }
	void OnClassB() { Select( false ); }

	private void Select( bool bClassA )
	{
		m_bClassA = bClassA;
		m_bRunning = false;
		gameObject.SetActive( false );
	}
}

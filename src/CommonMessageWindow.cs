/*
 * The shared message window: a text with OK, Yes/No or no buttons. Screens open it, poll
 * isRunning, then read which answer the player gave.
 */
using UnityEngine;

public class CommonMessageWindow : MonoBehaviour
{
	private const int DEFAULT_WIDTH = 520;
	private const int DEFAULT_HEIGHT = 360;

	public UILabel m_labelMessage;
	public UISprite m_spriteBack;
	public UILabel m_labelOK;
	public UILabel m_labelYes;
	public UILabel m_labelNo;

	private bool m_bRunning;
	private bool m_bYes;

	public bool isRunning { get { return m_bRunning; } }

	public void SetMessage( string strText, int iWidth = DEFAULT_WIDTH, int iHeight = DEFAULT_HEIGHT )
	{
		m_labelMessage.text = strText;
		// The background sprite is sized through its local scale, so width and height become the x
		// and y scale: the defaults give a 520 by 360 back.
		m_spriteBack.transform.localScale = new Vector3( iWidth, iHeight, 1f );
	}

	public void SetSelectTypeOK( string strOK ) { SetButtons( strOK, null, null ); }
	public void SetSelectTypeYesNo( string strYes, string strNo ) { SetButtons( null, strYes, strNo ); }
	public void SetSelectTypeNon() { SetButtons( null, null, null ); }

	// null のボタンは出さない
	private void SetButtons( string strOK, string strYes, string strNo )
	{
		SetButton( m_labelOK, strOK );
		SetButton( m_labelYes, strYes );
		SetButton( m_labelNo, strNo );
	}

	private static void SetButton( UILabel label, string strText )
	{
		// The label's parent object is the whole button, so a null text hides the button itself
		// and the label is left with empty text.
		label.transform.parent.gameObject.SetActive( strText != null );
		label.text = strText ?? string.Empty;
	}

	public void BeginMessageWindow()
	{
		m_bRunning = true;
		// The answer is cleared at each start, so a Yes from an earlier window never carries over;
		// callers poll isRunning until it turns false and only then read the answer.
		m_bYes = false;
		gameObject.SetActive( true );
	}

	public void EndMessageWindow()
	{
		m_bRunning = false;
		gameObject.SetActive( false );
	}

	public bool IsSelectResultYES() { return m_bYes; }

	// ボタン
	void OnOK() { EndMessageWindow(); }
	/// <summary>
	/// Only this handler sets the answer, so after OK or No, IsSelectResultYES stays false as Begin
	/// left it.
	/// </summary>
	void OnYes() { EndMessageWindow(); m_bYes = true; }
	void OnNo() { EndMessageWindow(); }
}

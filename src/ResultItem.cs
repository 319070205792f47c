/*
 * One treasure row of the quest result. NGUI's press on the row reaches OnPress, which hands the
 * press and the release to the result screen.
 */
using UnityEngine;

public class ResultItem : MonoBehaviour
{
	public ResultMain m_resultMain;

	void OnPress( bool bPressed )
	{
		if( bPressed ) m_resultMain.OnPressed( this );
		else m_resultMain.OnReleased( this );
	}
}

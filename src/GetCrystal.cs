/*
 * The crystal reward effect of the research lab: shows how many crystals were won, rises for a
 * second and removes itself.
 */
using UnityEngine;

public class GetCrystal : MonoBehaviour
{
	private const float SHOW_TIME = 1.5f;

	public UILabel m_labelCount;

	private float m_fTime;

	public void SetCount( int iCount )
	{
		m_labelCount.text = "×" + iCount;
		Util.UITweenerPreBegin<TweenPosition>( TweenPosition.Begin( gameObject, 1.0f, transform.localPosition + Vector3.up * 50f ), UITweener.Method.EaseOut );
	}

	void Update()
	{
		m_fTime += Time.deltaTime;
		if( m_fTime > SHOW_TIME ) Destroy( gameObject );
	}
}

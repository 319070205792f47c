/*
 * Stand-in for the NGUI user interface kit (not the kit itself): widgets that hold what the
 * player would see (text, sprite name, alpha), a table that stacks its rows, tweens that run in
 * the frame loop and send their finish message, and a one-shot sprite animation. Nothing is
 * drawn; the host prints these values instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;

	// 親をたどって最初のパネル
	public UIPanel panel
	{
		get {
			for( Transform t = transform; t != null; t = t.parent ) {
				UIPanel p = t.GetComponent<UIPanel>();
				if( p != null ) return p;
			}
			return null;
		}
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

// 子を上から一列に並べる
public class UITable : MonoBehaviour
{
	/// <summary>
	/// Rows step by this fixed height, unlike NGUI's UITable, which measures each child's widget
	/// bounds and can lay out columns.
	/// </summary>
	public float cellHeight = 80f;

	public List<Transform> children
	{
		get {
			List<Transform> list = new List<Transform>();
			for( int i = 0; i < transform.childCount; i++ ) list.Add( transform.GetChild( i ) );
			return list;
		}
	}

	public void Reposition()
	{
		int iRow = 0;
		foreach( Transform t in children ) {
			if( !t.gameObject.activeSelf ) continue;
			t.localPosition = new Vector3( 0f, -cellHeight * iRow++, t.localPosition.z );
		}
	}
}

// フレームごとに進むトゥイーン。終わると eventReceiver に callWhenFinished を送る
public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseOut,
		BounceOut,
	}

	public Method method = Method.Linear;
	public float delay = 0f;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	private float m_fElapsed;
	private bool m_bForward = true;

	void Update()
	{
		m_fElapsed += Time.deltaTime;
		if( m_fElapsed < delay ) return;
		float f = duration > 0f ? ( m_fElapsed - delay ) / duration : 1f;
		bool bEnd = f >= 1f;
		Sample( m_bForward ? Mathf.Clamp01( f ) : 1f - Mathf.Clamp01( f ) );
		if( bEnd ) {
			enabled = false;
			if( eventReceiver != null && !string.IsNullOrEmpty( callWhenFinished ) ) {
				eventReceiver.SendMessage( callWhenFinished, this );
			}
		}
	}

	public void Sample( float f )
	{
		if( method == Method.EaseOut ) f = Mathf.Sin( f * Mathf.PI * 0.5f );
		else if( method == Method.BounceOut ) f = Bounce( f );
		OnUpdate( f );
	}

	private static float Bounce( float f )
	{
		if( f < 1f / 2.75f ) return 7.5625f * f * f;
		if( f < 2f / 2.75f ) { f -= 1.5f / 2.75f; return 7.5625f * f * f + 0.75f; }
		if( f < 2.5f / 2.75f ) { f -= 2.25f / 2.75f; return 7.5625f * f * f + 0.9375f; }
		f -= 2.625f / 2.75f;
		return 7.5625f * f * f + 0.984375f;
	}

	protected abstract void OnUpdate( float f );

	public void Play( bool bForward )
	{
		m_bForward = bForward;
		enabled = true;
	}

	// 始めに戻す
	public void Reset()
	{
		m_fElapsed = 0f;
		Sample( m_bForward ? 0f : 1f );
	}

	// 長さ 0 以下ならその場で終わりの値にする（終了の知らせは無し）
	protected static T Begin<T>( GameObject go, float fDuration ) where T : UITweener, new()
	{
		T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
		comp.duration = fDuration;
		comp.m_fElapsed = 0f;
		comp.m_bForward = true;
		comp.enabled = true;
		return comp;
	}

	protected void FinishAtOnce()
	{
		if( duration > 0f ) return;
		Sample( 1f );
		enabled = false;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	// パネルがあればパネル、無ければ子の最初のウィジェット
	public float value
	{
		get {
			UIPanel p = GetComponent<UIPanel>();
			if( p != null ) return p.alpha;
			UIWidget w = FindWidget( transform );
			return w != null ? w.alpha : 1f;
		}
		set {
			UIPanel p = GetComponent<UIPanel>();
			if( p != null ) { p.alpha = value; return; }
			UIWidget w = FindWidget( transform );
			if( w != null ) w.alpha = value;
		}
	}

	private static UIWidget FindWidget( Transform t )
	{
		UIWidget w = t.GetComponent<UIWidget>();
		for( int i = 0; w == null && i < t.childCount; i++ ) w = FindWidget( t.GetChild( i ) );
		return w;
	}

	protected override void OnUpdate( float f ) { value = from + ( to - from ) * f; }

	public static TweenAlpha Begin( GameObject go, float fDuration, float fAlpha )
	{
		TweenAlpha comp = Begin<TweenAlpha>( go, fDuration );
		comp.from = comp.value;
		comp.to = fAlpha;
		comp.FinishAtOnce();
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate( float f ) { transform.localPosition = from + ( to - from ) * f; }

	public static TweenPosition Begin( GameObject go, float fDuration, Vector3 pos )
	{
		TweenPosition comp = Begin<TweenPosition>( go, fDuration );
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.FinishAtOnce();
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate( float f ) { transform.localScale = from + ( to - from ) * f; }

	public static TweenScale Begin( GameObject go, float fDuration, Vector3 scale )
	{
		TweenScale comp = Begin<TweenScale>( go, fDuration );
		comp.from = go.transform.localScale;
		comp.to = scale;
		comp.FinishAtOnce();
		return comp;
	}
}

// 名前の末尾に 1 から frameCount の番号を付けたスプライトを順に出す
public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = string.Empty;
	public int framesPerSecond = 30;
	public int frameCount;
	public bool loop = true;

	private float m_fDelta;
	private int m_iIndex;
	private bool m_bPlaying;

	public bool isPlaying { get { return m_bPlaying; } }

	public void Reset()
	{
		m_bPlaying = frameCount > 0;
		m_iIndex = 0;
		m_fDelta = 0f;
		SetFrame();
	}

	void Update()
	{
		if( !m_bPlaying ) return;
		m_fDelta += Time.deltaTime;
		float fRate = 1f / framesPerSecond;
		while( m_bPlaying && m_fDelta >= fRate ) {
			m_fDelta -= fRate;
			if( ++m_iIndex >= frameCount ) {
				if( loop ) m_iIndex = 0;
				else { m_iIndex = frameCount - 1; m_bPlaying = false; }
			}
			SetFrame();
		}
	}

	private void SetFrame()
	{
		UISprite sprite = GetComponent<UISprite>();
		// Names are built from namePrefix and the frame number. NGUI instead plays every atlas
		// sprite whose name starts with namePrefix, sorted by name.
		if( sprite != null && frameCount > 0 ) sprite.spriteName = namePrefix + ( m_iIndex + 1 );
	}
}

// ボタン：タップや押し下げを target の functionName に送る（引数はボタン自身）
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnPress,
		OnRelease,
	}

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnClick()
	{
		if( trigger == Trigger.OnClick ) Send();
	}

	void OnPress( bool bPressed )
	{
		if( ( bPressed && trigger == Trigger.OnPress ) || ( !bPressed && trigger == Trigger.OnRelease ) ) Send();
	}

	private void Send()
	{
		( target ?? gameObject ).SendMessage( functionName, gameObject );
	}
}

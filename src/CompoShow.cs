/*
 * Plays the fusion animation for two copies of one equipment icon, driven as a phase machine in
 * Update while m_bStart is set. SetBaseEquip must run first, because it looks up the icon and
 * frame sprites that the JIN phase animates. BeginCompo resets the fade overlay and starts at
 * BEGIN. Each phase then resets m_fTimer, so every wait is measured from that phase's start. When
 * the flash fades out, m_bEnd is set, and callers poll IsEndCompoShow to continue.
 */
using UnityEngine;

public class CompoShow : MonoBehaviour {

	private const float FADE_TIME = 4.0f;
	private const float RECOMPO_TIME = 1.0f;
	private const float BASE_LENGTH = 640.0f;

	private enum SHOW_PHASE {
		IGNORE = 0,			// 処理をスルー
		BEGIN,				// バーが伸びている状態
		JIN,				// 「合成！」が表示されている状態
		EQUIPMOVE,			// 装備同士が近づいている状態
		FLASH,				// 装備同士が合成したフラッシュの状態
		END,				// 演出終了状態
	};

	public UISprite m_spriteFade;
	public GameObject m_goCompoEquipA;
	public GameObject m_goCompoEquipB;
	public UISprite m_spriteJin;
	public GameObject m_goSceneC;

	private UISprite m_spriteCompoEquipAIcon;
	private UISprite m_spriteCompoEquipAFrame;
	private UISprite m_spriteCompoEquipBIcon;
	private UISprite m_spriteCompoEquipBFrame;

	private float m_fLengthRate;
	private int m_iMatCount;
	private bool m_bStart;
	private bool m_bEnd;
	private float m_fTimer;
	private bool m_bRecompo;
	private SHOW_PHASE m_phase = SHOW_PHASE.IGNORE;

	// Use this for initialization
	void Start () {
		m_goCompoEquipA.SetActive( false );
		m_goCompoEquipB.SetActive( false );
	}
	
	// ベースとなる装備を設定
	public void SetBaseEquip( EquipInv eInv ) {
		m_spriteCompoEquipAIcon = m_goCompoEquipA.transform.FindChild( "CreatedItemIcon" ).GetComponent<UISprite>();
		m_spriteCompoEquipAFrame = m_goCompoEquipA.transform.FindChild( "CreatedItemIconFrame" ).GetComponent<UISprite>();
		m_spriteCompoEquipBIcon = m_goCompoEquipB.transform.FindChild( "CreatedItemIcon" ).GetComponent<UISprite>();
		m_spriteCompoEquipBFrame = m_goCompoEquipB.transform.FindChild( "CreatedItemIconFrame" ).GetComponent<UISprite>();
		// Both copies share the base item's look: weapon types get the weapon icon, every other
		// type gets the accessory icon, and the frame follows rarity.
		m_spriteCompoEquipAIcon.spriteName = eInv.type == Const.EQUIP_TYPE_WEAPON ? "WeaponIcon" : "AccessoryIcon";
		m_spriteCompoEquipAFrame.spriteName = Util.GetRarityFrameName( eInv.rarity );
		m_spriteCompoEquipBIcon.spriteName = m_spriteCompoEquipAIcon.spriteName;
		m_spriteCompoEquipBFrame.spriteName = m_spriteCompoEquipAFrame.spriteName;
		m_goCompoEquipA.SetActive( false );
		m_goCompoEquipB.SetActive( false );
		m_iMatCount = 0;
	}

	// 再合成開始
	public void BeginRecompo() {
		// With m_iMatCount at zero this is the same as a fresh BeginCompo. The other branch only
		// resets timers and flags and leaves m_phase as it is.
		if( m_iMatCount == 0 ) {
			BeginCompo( false );
		} else {
			m_fLengthRate = 0.0f;
			m_bStart = true;
			m_fTimer = 0.0f;
			m_bEnd = false;
			m_bRecompo = true;
		}
	}

	// 合成開始
	public void BeginCompo( bool bEquipScale=true ) {
		m_fLengthRate = 1.0f;
		m_bStart = true;
		// A zero-duration alpha tween makes the fade sprite transparent at once, before the show
		// starts.
		Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteFade.gameObject, 0.0f, 0.0f ) );
		m_fTimer = 0.0f;
		m_bEnd = false;
		m_bRecompo = false;

		m_phase = SHOW_PHASE.BEGIN;
	}
	
	// Update is called once per frame
	void Update () {
		if( m_bStart ) {
			m_fTimer += Time.deltaTime;
			switch( m_phase ) {
				case SHOW_PHASE.BEGIN:
					// BEGIN lasts one frame: it starts the one-shot sprite animation and moves
					// straight to JIN.
					Util.PlaySpriteAnim1Shot( m_spriteJin, "CompoMozi", 8 );
					m_phase = SHOW_PHASE.JIN;
					m_fTimer = 0.0f;
					break;

				case SHOW_PHASE.JIN:
					// Waits until the animation has stopped and more than 0.4 s have passed in
					// JIN, whichever comes later.
					if( !Util.IsPlayingSpriteAnim( m_spriteJin ) && m_fTimer > 0.4f ) {
						m_phase = SHOW_PHASE.EQUIPMOVE;
						// The two copies start 400 units above and below centre and slide to the
						// origin over 0.3 s. Each sprite's alpha is first set to 0 by a
						// zero-length tween and then faded to 1 over 0.5 s, so the copies appear
						// while closing in.
						Util.SetPosY( m_goCompoEquipA.transform, 400.0f );
						Util.SetPosY( m_goCompoEquipB.transform, -400.0f );
						Util.UITweenerPreBegin<TweenPosition>( TweenPosition.Begin( m_goCompoEquipA, 0.3f, Vector3.zero ), UITweener.Method.EaseOut );
						Util.UITweenerPreBegin<TweenPosition>( TweenPosition.Begin( m_goCompoEquipB, 0.3f, Vector3.zero ), UITweener.Method.EaseOut );
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteCompoEquipAFrame.gameObject, 0.0f, 0.0f ) );
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteCompoEquipAIcon.gameObject, 0.0f, 0.0f ) );
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteCompoEquipBFrame.gameObject, 0.0f, 0.0f ) );
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteCompoEquipBIcon.gameObject, 0.0f, 0.0f ) );
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteCompoEquipAFrame.gameObject, 0.5f, 1.0f ) );
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteCompoEquipAIcon.gameObject, 0.5f, 1.0f ) );
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteCompoEquipBFrame.gameObject, 0.5f, 1.0f ) );
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteCompoEquipBIcon.gameObject, 0.5f, 1.0f ) );
						m_goCompoEquipA.SetActive( true );
						m_goCompoEquipB.SetActive( true );
						m_fTimer = 0.0f;
					}
					break;

				case SHOW_PHASE.EQUIPMOVE:
					// After 0.4 s the copies have met. The next scene is shown, the grandparent of
					// m_spriteJin is hidden, and the overlay fades to opaque over 0.25 s.
					if( m_fTimer >= 0.4f ) {
						m_goSceneC.SetActive( true );
						m_spriteJin.transform.parent.parent.gameObject.SetActive( false );
						m_phase = SHOW_PHASE.FLASH;
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteFade.gameObject, 0.25f, 1.0f ), UITweener.Method.Linear );
						m_fTimer = 0.0f;
					}
					break;

				case SHOW_PHASE.FLASH:
					// 0.3 s into FLASH the overlay is already opaque, so the copies are hidden
					// behind it before it fades back out over 0.3 s. m_bEnd turns true now, before
					// that fade finishes.
					if( m_fTimer >= 0.3f ) {
						m_goCompoEquipA.SetActive( false );
						m_goCompoEquipB.SetActive( false );
						Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_spriteFade.gameObject, 0.3f, 0.0f ) );
						m_phase = SHOW_PHASE.END;
						m_bStart = false;
						m_bEnd = true;
					}
					break;

				case SHOW_PHASE.END:
					break;
			}
		}
	}

	// 合成演出が終わっているかどうかを知る
	public bool IsEndCompoShow() {
		return m_bEnd;
	}
}

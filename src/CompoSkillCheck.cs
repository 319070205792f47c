/*
 * Shows the confirmation panel for a finished combination and lets the player pick a level from 0
 * to 2 for two crystal kinds, the add-skill crystal and the rare-skill crystal. Start finds the
 * child widgets and records the x positions of the three level buttons. OnSkill then stores a
 * level and moves the matching cursor to that x, and callers read the choice through
 * addSkillCrystalLevel and rareSkillCrystalLevel. SetData copies the item's name, stats, icon and
 * skill labels from a CompoAdditional and resets both choices to 0. Press and release handlers
 * show a help window only while a button is held.
 */
using UnityEngine;

public class CompoSkillCheck : MonoBehaviour {

	// 武器名・耐久力・装備枠
	public UILabel m_labelName = null;
	private UILabel m_labelParam = null;
	private UILabel m_labelElement = null;
	public UISprite m_spriteIcon = null;
	public UISprite m_spriteFrame = null;

	private UILabel m_labelAddSkillType1 = null;
	private UILabel m_labelAddSkill1 = null;
	private UILabel m_labelAddSkillType2 = null;
	private UILabel m_labelAddSkill2 = null;
	private UISprite m_spriteAddSkillTypeBack1 = null;
	private UISprite m_spriteAddSkillTypeBack2 = null;

	// 追加技能結晶
	private int m_iAddSkillLevel = 0;
	private GameObject m_goCursorAddSkill = null;
	// 特殊技能結晶
	private int m_iRareSkillLevel = 0;
	private GameObject m_goCursorRareSkill = null;
	
	// 追加技能結晶ボタン座標
	private float[] m_fSkillPos = null;

	// 技能説明表示ウィンドウ
	public GameObject m_goSkillInfoWindow = null;
	// 技能説明内容
	public UILabel m_labelSkillInfoWindow = null;

	/// <summary>
	/// The selected levels, 0 to 2; they stay 0 after SetData until a button is chosen.
	/// </summary>
	public int addSkillCrystalLevel { get { return m_iAddSkillLevel; } }
	public int rareSkillCrystalLevel { get { return m_iRareSkillLevel; } }
	
	// Use this for initialization
	void Start () {
		// 情報系
		m_labelName = transform.FindChild( "CreatedItem/CreatedItemName" ).GetComponent<UILabel>();
		m_labelParam = transform.FindChild( "CreatedItem/CreatedItemParam" ).GetComponent<UILabel>();
		m_labelElement = transform.FindChild( "CreatedItem/CreatedItemElement" ).GetComponent<UILabel>();
		m_spriteIcon = transform.FindChild( "CreatedItem/CreatedItemIcon" ).GetComponent<UISprite>();
		m_spriteFrame = transform.FindChild( "CreatedItem/CreatedItemIconFrame" ).GetComponent<UISprite>();
		// 追加技能結晶
		m_goCursorAddSkill = transform.FindChild( "AddCrystalComp/AddSkillCursor" ).gameObject;
		// 特殊技能結晶
		m_goCursorRareSkill = transform.FindChild( "AddCrystalComp/RareSkillCursor" ).gameObject;
		// 座標を取得しておく(最大３つ)
		m_fSkillPos = new float[3];
		// Must be filled before the OnSkill calls below, which index it by level.
		for( int i = 0; i < 3; i++ ) {
			GameObject go = transform.FindChild( "AddCrystalComp/AddSkillButton" + ( i + 1 ) ).gameObject;
			m_fSkillPos[i] = go.transform.localPosition.x;
		}
		// Resets both levels to 0 with no motion and no sound.
		OnSkill( 0, 0, false );
		OnSkill( 1, 0, false );
		m_labelAddSkillType1 = transform.FindChild( "Status/AddSkillType1" ).GetComponent<UILabel>();
		m_labelAddSkill1 = transform.FindChild( "Status/AddSkill1" ).GetComponent<UILabel>();
		m_labelAddSkillType2 = transform.FindChild( "Status/AddSkillType2" ).GetComponent<UILabel>();
		m_labelAddSkill2 = transform.FindChild( "Status/AddSkill2" ).GetComponent<UILabel>();
		m_spriteAddSkillTypeBack1 = transform.FindChild( "Status/AddSkillTypeBack1" ).GetComponent<UISprite>();
		m_spriteAddSkillTypeBack2 = transform.FindChild( "Status/AddSkillTypeBack2" ).GetComponent<UISprite>();
		// The add-skill labels are shown only when CompoManager reports a percentage above zero
		// for the minimum extra power. The type backgrounds start hidden, and SetData copies their
		// state later.
		bool bUse = CompoManager.instance.getExPowPercent(Const.EQUIP_EX_POW_MIN) > 0;
		m_labelAddSkillType1.gameObject.SetActive( bUse );
		m_labelAddSkill1.gameObject.SetActive( bUse );
		m_labelAddSkillType2.gameObject.SetActive( bUse );
		m_labelAddSkill2.gameObject.SetActive( bUse );
		m_spriteAddSkillTypeBack1.gameObject.SetActive( false );
		m_spriteAddSkillTypeBack2.gameObject.SetActive( false );
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// データ設定
	public void SetData( CompoAdditional additional ) {
		// Needs Start to have found the widgets. The help window is closed and both choices return
		// to 0, so a previous item's picks do not carry over.
		m_goSkillInfoWindow.SetActive( false );
		// 追加技能結晶の初期化
		OnSkill( 0, 0, false );
		// 特殊技能結晶の初期化
		OnSkill( 1, 0, false );

		// 作成情報の転送
		m_labelName.text = additional.m_labelName.text;
		m_labelParam.text = additional.GetStatusParamText();
		m_labelElement.text = additional.GetElementParamText();
		m_spriteIcon.spriteName = additional.m_spriteIcon.spriteName;
		m_spriteFrame.spriteName = additional.m_spriteFrame.spriteName;
		Debug.Log( m_spriteAddSkillTypeBack1 );
		// The skill-type backgrounds and labels mirror whatever the CompoAdditional panel
		// currently shows.
		m_spriteAddSkillTypeBack1.gameObject.SetActive( additional.m_spriteAddSkillTypeBack1.gameObject.activeSelf );
		m_spriteAddSkillTypeBack2.gameObject.SetActive( additional.m_spriteAddSkillTypeBack2.gameObject.activeSelf );
		m_labelAddSkillType1.text = additional.m_labelAddSkillType1.text;
		m_labelAddSkill1.text = additional.m_labelAddSkill1.text;
		m_labelAddSkillType2.text = additional.m_labelAddSkillType2.text;
		m_labelAddSkill2.text = additional.m_labelAddSkill2.text;
	}

	// 技能結晶選択 iType 0:追加技能 1:特殊技能 iLevel 0～2
	private void OnSkill( int iType, int iLevel, bool bMove=true ) {
		// During the combining tutorial the call returns at once, leaving the level and cursor as
		// they were and playing no sound.
		if( Util.IsGameStepCompositionTutorial(false) ) return;

		// A button press uses a near-instant tween and the reset path uses zero duration. iLevel
		// indexes m_fSkillPos, so only 0 to 2 are valid; level 1 of either type puts its cursor at
		// AddSkillButton2's x.
		float fMoveTime = ( bMove ? 0.0003f : 0.0f );
		if( iType == 0 ) {
			// 追加技能
			m_iAddSkillLevel = iLevel;
			Vector3 pos = m_goCursorAddSkill.transform.localPosition;
			pos.x = m_fSkillPos[m_iAddSkillLevel];
			Util.UITweenerPreBegin<TweenPosition>( TweenPosition.Begin( m_goCursorAddSkill, fMoveTime, pos ) );
		}else{
			// 特殊技能
			m_iRareSkillLevel = iLevel;
			Vector3 pos = m_goCursorRareSkill.transform.localPosition;
			pos.x = m_fSkillPos[m_iRareSkillLevel];
			Util.UITweenerPreBegin<TweenPosition>( TweenPosition.Begin( m_goCursorRareSkill, fMoveTime, pos ) );
		}
		
		// 決定音再生
		if( bMove ) Util.PlaySEofDecision();
	}


	//============================================================
	//			後付けのボタンイベント
	//============================================================

	// 追加技能1番を選択
	private void OnAddSkill1() {
		// Each handler maps one button to a fixed type and level: type 0 is the add-skill row and
		// type 1 is the rare-skill row.
		OnSkill( 0, 0 );
	}
	
	// 追加技能2番を選択
	private void OnAddSkill2() {
		OnSkill( 0, 1 );
	}
	
	// 追加技能3番を選択
	private void OnAddSkill3() {
		OnSkill( 0, 2 );
	}

	// 特殊技能1番を選択
	private void OnRareSkill1() {
		OnSkill( 1, 0 );
	}

	// 特殊技能2番を選択
	private void OnRareSkill2() {
		OnSkill( 1, 1 );
	}

	// 特殊技能3番を選択
	private void OnRareSkill3() {
		OnSkill( 1, 2 );
	}

	// 技能説明のボタン(押したとき)
	private void PressAddSkillInfo() {
		// Both help buttons share one window and label. The text is set on press, and the window
		// hides on release.
		m_labelSkillInfoWindow.text = CompoConst.ADD_SKILL_UP_INFO;
		m_goSkillInfoWindow.SetActive( true );
	}

	// 技能説明のボタン(離したとき)
	private void ReleaseAddSkillInfo() {
		m_goSkillInfoWindow.SetActive( false );
	}

	// 特殊技能説明のボタン(押したとき)
	private void PressRareSkillInfo() {
		m_labelSkillInfoWindow.text = CompoConst.ADD_RARE_SKILL_INFO;
		m_goSkillInfoWindow.SetActive( true );
	}

	// 特殊技能説明のボタン(離したとき)
	private void ReleaseRareSkillInfo() {
		m_goSkillInfoWindow.SetActive( false );
	}
}

/*
 * Runs the laboratory screen: it mirrors the player's five research levels and experience as
 * fractional gauge values, lets the player hold the center lab and drag to one of five labs, and
 * feeds inventory materials from the shared item list into that lab's experience. Sparkle objects
 * are spawned from saved and elapsed-time counts and parented under base objects, so each base's
 * child count is a live tally; swiping them through a stretched collider leads to DropItem, which
 * builds coin combos. Update drives everything each frame: it runs either the tutorial state
 * machine or the normal spawn and touch logic, then the phase switch, coin payout, crystal refill
 * dialog and the three challenge panels. Slot flags in m_bKiraPos are shared with code outside the
 * class through DeleteKira.
 */
using UnityEngine;
using System.Collections.Generic;

public class LaboratoryMain : MainSceneBehaviour {

	/// <summary>
	/// Cached Player.instance; Init_ sets it before any gauge or sparkle code reads it.
	/// </summary>
	Player _player;

	// 素材一覧
	ItemSelectView m_list;

	/// <summary>
	/// Prefab for every sparkle and star; each instance's StarMove component is initialised
	/// differently for each kind.
	/// </summary>
	public GameObject m_pref;
	
	public GameObject m_base;
	/// <summary>
	/// Parent of ordinary sparkles; its childCount is the sparkle count used by the tutorial and by
	/// the coin payout timer.
	/// </summary>
	GameObject m_goKirakiraBase;
	/// <summary>
	/// Parent of special sparkles and lab stars; GetSpecialSparkleCount reads its childCount.
	/// </summary>
	GameObject m_goSkiraBase;
	GameObject m_goCoinBase;

	float fTime;

	// 素材ひとつ
	public Collider coll;
	public LaboData	m_goJewelLab;
	public LaboData	m_goWaterLab;
	public LaboData	m_goVirusLab;
	public LaboData	m_goMetalLab;
	public LaboData	m_goPlantLab;
	/// <summary>
	/// Labs indexed by material type: 0 metal, 1 plant, 2 water, 3 jewel, 4 virus, matching the
	/// switch in UpdateLaboLvUp; GetPopSparklePos and BeginSpecialSparkle index it directly with a
	/// material type.
	/// </summary>
	private LaboData[] m_goLabList;

	/// <summary>
	/// Displayed gauge per material as level plus the fraction of the way to the next level, so 3.5
	/// means level 3, half way. Set to 31 once the stored level reaches 30.
	/// </summary>
	private float[]	m_fRate = new float[5];
	/// <summary>
	/// Value that m_fRate moves to; recomputed from saved experience after every experience gain.
	/// </summary>
	private float[]	m_fRateTarget = new float[5];
	/// <summary>
	/// Level already shown per material; UpdateLaboLvUp raises it while m_fRate is a whole step or
	/// more above it, which is how a level-up is detected.
	/// </summary>
	private int[]	m_iLv = new int[5];
	/// <summary>
	/// Occupied sparkle slots, five materials by ten positions around each lab. Set in
	/// BeginSparkle, cleared one at a time in DeleteKira and all at once in ResetTwinkle.
	/// </summary>
	private bool[, ] m_bKiraPos = new bool[5, 10];

	// ゲージ上昇速度
	private const float GAUGE_UP_SPEED_MAX = 1f;

	/// <summary>
	/// With both clamps at 1, every gauge step in UpdateLaboLvUp is forced to exactly 1 before the
	/// rate is set to its target.
	/// </summary>
	private const float GAUGE_UP_SPEED_MIN = 1f;

	/// <summary>
	/// Lab that the open item list or the gauge update works on; -1 when none. Init_ and the debug
	/// keys set it for a call and restore it.
	/// </summary>
	private int m_iElementType = -1;
	/// <summary>
	/// Lab chosen while dragging from the center lab; read and reset to -1 in OnCenterLaboRelease.
	/// </summary>
	public int m_iSelectElement = -1;
	
	/// <summary>
	/// Screen mode: IGNORE is idle, ITEM_LIST waits on the material list, SKILL_WINDOW on the skill
	/// list, SELECT_ELEMENT keeps the flask under the finger, SKILL_INFO shows the skill info
	/// window.
	/// </summary>
	private PHASE m_phase;

	/// <summary>
	/// Crystals charged for one refill of all sparkle capacity in the refill dialog.
	/// </summary>
	const int NEED_EXCOIN = 5;

	/// <summary>
	/// Radius of the inner three sparkle slots around a lab; the far radius is used for slots 3 to
	/// 9, and m_ikiraPosMax is the slot count per lab.
	/// </summary>
	private float m_fKiraPosSpaceRangeN = 40f;
	private float m_fKiraPosSpaceRangeF = 85f;
	private int m_ikiraPosMax = 10;

	private enum PHASE {
		IGNORE,
		ITEM_LIST,
		SKILL_WINDOW,
		SELECT_ELEMENT,
		SKILL_INFO,
		
	}

	/// <summary>
	/// Coin combo state: set on each DropItem call and paid out after one second without a new
	/// drop.
	/// </summary>
	private bool m_bDrop = false;
	private float m_fDropTime = 0;
	/// <summary>
	/// Coins gathered in the current combo; added to the player only at payout.
	/// </summary>
	private int m_iDropCoin = 0;
	/// <summary>
	/// Drops in the current combo; also compared with the combo challenge target every frame.
	/// </summary>
	private int m_iDropCount = 0;
	public UILabel	m_labelGetCoin;
	private GameObject m_goGetCoin;
	private Vector3	m_v3MainLaboPos;
	public GameObject m_goSkillButton;

	private UILabel[] m_labelResearchPerformance;
	private UILabel[] m_labelResearchPerformanceOK;
	private UISprite[] m_spriteResearchPerformanceOK;
	private UISprite[] m_spriteResearchPerformancePanel;

	public GameObject m_goInfoWindow;
	private UILabel m_labelNowSkillName;
	private UILabel m_labelNowSkillInfo;
	private UILabel m_labelNowSkillNeed;
	private UILabel m_labelNowSkillSP;
	private UILabel m_labelNextSkillName;
	private UILabel m_labelNextSkillInfo;
	private UILabel m_labelNextSkillNeed;
	private UILabel m_labelNextSkillSP;

	public GameObject m_goFade;

	public GameObject m_goFlask;

	private Vector3 m_v3PressOldPos = Vector3.zero;

	/// <summary>
	/// Gates pressing the center lab; the tutorial turns it off while it shows text and on again at
	/// the flask step.
	/// </summary>
	private bool m_bPursuit;

	private float m_fTime;

	public GameObject m_prefGetCrystal;

	public UILabel m_labelMerit;

	public UISprite spriteBG;
	public UISprite spriteBGCover;
	public UISprite spriteCenter;
	public UISprite spriteCenterCover;

	public GameObject goCenterLabo;

	private LaboratoryConst.TUTORIAL_PHASE m_tutorialPhase;

	/// <summary>
	/// True from center press until release; other objects read it through IsSelectableElement.
	/// </summary>
	public bool m_bCenterDrag;

	/// <summary>
	/// Refill dialog step: 0 idle, 1 ask, 2 wait for the answer, 3 wait for the shop to close.
	/// </summary>
	private int m_iTimeCrunchPhase;

	/// <summary>
	/// Registers with the scene manager before Initialize, which reaches Init_ through
	/// Reinitialize; the same Init_ runs again whenever the manager reinitializes the screen.
	/// </summary>
	void Start()
	{
		RegisterSceneManager(LaboratoryConst.SCENE_NAME);
		Initialize();
	}

	//====================================================================================================
	// 初期化
	//====================================================================================================
	public void Init_()
	{
		// Init_ can run many times: each lookup below runs only while its field is still null, so
		// later calls reuse the found components and only reset state. The FindChild paths must
		// match the prefab hierarchy or GetComponent is called on null.
		m_labelMerit.transform.parent.gameObject.SetActive(false);
		m_iSelectElement = -1;
		m_bPursuit = true;

		if( null == m_labelResearchPerformance )
		{
			// Three challenge panels, in the order combo, collect item, level-up, used as the
			// index everywhere below.
			m_labelResearchPerformance = new UILabel[ 3 ];
		}
		if( null == m_labelResearchPerformanceOK )
		{
			m_labelResearchPerformanceOK = new UILabel[ 3 ];
		}
		if( null == m_spriteResearchPerformanceOK )
		{
			m_spriteResearchPerformanceOK = new UISprite[ 3 ];
		}
		if( null == m_spriteResearchPerformancePanel )
		{
			m_spriteResearchPerformancePanel = new UISprite[ 3 ];
		}
		for( int nCnt = 0; nCnt < 3; nCnt++ )
		{
			if( null == m_labelResearchPerformance[ nCnt ] )
			{
				m_labelResearchPerformance[ nCnt ] = m_goSkillButton.transform.FindChild( "ResearchPerformance" + (nCnt + 1) + "/Info" ).GetComponent<UILabel>();
			}
			if( null == m_labelResearchPerformanceOK[ nCnt ] )
			{
				m_labelResearchPerformanceOK[ nCnt ] = m_goSkillButton.transform.FindChild( "ResearchPerformance" + (nCnt + 1) + "/OK" ).GetComponent<UILabel>();
			}
			if( null == m_spriteResearchPerformanceOK[ nCnt ] )
			{
				m_spriteResearchPerformanceOK[ nCnt ] = m_goSkillButton.transform.FindChild( "ResearchPerformance" + (nCnt + 1) + "/Button" ).GetComponent<UISprite>();
			}
			if( null == m_spriteResearchPerformancePanel[ nCnt ] )
			{
				m_spriteResearchPerformancePanel[ nCnt ] = m_goSkillButton.transform.FindChild( "ResearchPerformance" + (nCnt + 1) + "/TextBase" ).GetComponent<UISprite>();
			}
		}

		//情報ウィンドウ
		if( null == m_labelNowSkillName )
		{
			m_labelNowSkillName = m_goInfoWindow.transform.FindChild( "NowInfo/SkillName/Label" ).GetComponent<UILabel>();
		}
		if( null == m_labelNowSkillInfo )
		{
			m_labelNowSkillInfo = m_goInfoWindow.transform.FindChild( "NowInfo/SkillInfo/Label" ).GetComponent<UILabel>();
		}
		if( null == m_labelNowSkillNeed )
		{
			m_labelNowSkillNeed = m_goInfoWindow.transform.FindChild( "NowInfo/SkillNeed/Label" ).GetComponent<UILabel>();
		}
		if( null == m_labelNowSkillSP )
		{
			m_labelNowSkillSP = m_goInfoWindow.transform.FindChild( "NowInfo/SPLabel" ).GetComponent<UILabel>();
		}
		if( null == m_labelNextSkillName )
		{
			m_labelNextSkillName = m_goInfoWindow.transform.FindChild( "NextInfo/SkillName/Label" ).GetComponent<UILabel>();
		}
		if( null == m_labelNextSkillInfo )
		{
			m_labelNextSkillInfo = m_goInfoWindow.transform.FindChild( "NextInfo/SkillInfo/Label" ).GetComponent<UILabel>();
		}
		if( null == m_labelNextSkillNeed )
		{
			m_labelNextSkillNeed = m_goInfoWindow.transform.FindChild( "NextInfo/SkillNeed/Label" ).GetComponent<UILabel>();
		}
		if( null == m_labelNextSkillSP )
		{
			m_labelNextSkillSP = m_goInfoWindow.transform.FindChild( "NextInfo/SPLabel" ).GetComponent<UILabel>();
		}
		m_goInfoWindow.SetActive( false );

		_player = Player.instance;
		m_list = SceneManager.itemSelectView;

		m_phase = PHASE.IGNORE;

		// Rebuilds gauges from saved data. Example: level 3, table entries 100 and 200 for levels
		// 3 and 4, saved experience 150 gives 3 + 50/100 = 3.5. At level 30 the fraction is
		// skipped, so the table is never read at index 31.
		for( int i = 0; i < Const.ITEM_TYPE_MAX; i++ )
		{
			m_iLv[i] = _player.getResearchLevel( i );
			m_fRate[i] = m_iLv[i];
			if( m_iLv[i] < Const.RESEARCH_LEVEL_MAX )
			{
				m_fRate[i] += ( (float)_player.getResearchExp( i ) - Const.RESEARCH_EXP_TABLE[m_iLv[i]] )/(Const.RESEARCH_EXP_TABLE[m_iLv[i] + 1] - Const.RESEARCH_EXP_TABLE[m_iLv[i]]);
			}
			// Starts with no pending gauge animation.
			m_fRateTarget[i] = m_fRate[i];
		}

		if( m_goGetCoin == null ) m_goGetCoin = m_labelGetCoin.transform.parent.gameObject;
		// Hides the coin label with a near-instant fade to zero.
		Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_goGetCoin, 0.00001f, 0.0f ) );

		CheckGotSkill( true );

		if( m_goKirakiraBase == null ) m_goKirakiraBase = m_base.transform.Find( "KirakiraBase" ).gameObject;
		if( m_goSkiraBase == null ) m_goSkiraBase = m_base.transform.Find( "SkiraBase" ).gameObject;
		if( m_goCoinBase == null ) m_goCoinBase = m_base.transform.Find( "CoinBase" ).gameObject;

		// Destroy is deferred to the end of the frame, so childCount stays fixed during these
		// loops and every old child is visited.
		for( int i = 0; i < m_goKirakiraBase.transform.childCount; i++ )
			Destroy(m_goKirakiraBase.transform.GetChild(i).gameObject);

		for( int i = 0; i < m_goSkiraBase.transform.childCount; i++ )
			Destroy(m_goSkiraBase.transform.GetChild(i).gameObject);

		for( int i = 0; i < m_goCoinBase.transform.childCount; i++ )
			Destroy( m_goCoinBase.transform.GetChild( i ).gameObject );

		// This order fixes the material index of each lab.
		if( m_goLabList == null ) m_goLabList = new LaboData[]{ m_goMetalLab, m_goPlantLab, m_goWaterLab, m_goJewelLab, m_goVirusLab };

		// Resets the drag state, covers and back button as if a press had ended; with no lab
		// chosen it opens no list.
		OnCenterLaboRelease();

		//ステップチュートリアル
		if( Util.IsGameStepLaboratoryTutorial() )
		{
			// 戻ったを消す
			SceneManager.messageSystem.commonInfoBar.HideBackHome();

			// Keeps the center lab from responding until the tutorial's flask step.
			m_bPursuit = false;
		}

		// Rebuilds sparkles for the time spent away before the gauges are pushed to the labs.
		ResetTwinkle();

		// Pushes each gauge into its LaboData without spawning effects, then clears the target
		// lab.
		for( int i = 0; i < Const.ITEM_TYPE_MAX; i++ )
		{
			m_iElementType = i;
			UpdateLaboLvUp( false );
		}
		m_iElementType = -1;
		
	}

	public bool IsGettableStar()
	{
		// True only in PHASE.IGNORE, so no list, drag or info window is open.
		return m_phase == PHASE.IGNORE;
	}

	public bool IsSelectableElement()
	{
		return m_bCenterDrag;
	}

	//====================================================================================================
	// スキルゲットをチェックして、ゲットしていたらダイアログ表示
	//====================================================================================================
	private HashSet<int> m_gotSkills = new HashSet<int>();	// 習得を知らせたスキル
	private int CheckGotSkill( bool bInit = false )
	{
		// Update treats a result of 0 as no newly learned skill.
		int ret = 0;
		for( int i = 1; ret == 0 && MaterialSkill.ID( i ).id != 0; i++ )
			if( Util.IsGotMaterialSkill( i ) && m_gotSkills.Add( i ) && !bInit ) ret = i;
		return ret;
	}

	private void UpdateTutorial()
	{

		// Tutorial state machine, one step per frame. Each _S case starts something and moves to
		// the next enum value, each _W case waits for it to finish, so the enum's declaration
		// order is the script order. Action steps call UpdateTouchCollision themselves because
		// Update skips the normal touch path during the tutorial.
		switch( m_tutorialPhase )
		{
		case LaboratoryConst.TUTORIAL_PHASE.LABO_0_S:
			// 研究所にきました
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_0 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_0_W:
			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_0 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_1_S:
			// カウンター出します
			BeginTutorialSparkle( 0, 200, 0 );

			// 矢印出す
			SceneManager.messageSystem.BeginTutorialArrow( 40, 160 );

			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_1_W:
			// カウンターをドラッグする
			UpdateTouchCollision();

			// A sparkle count of 0 means the player swiped every tutorial sparkle.
			if( GetSparkleCount() == 0 )
			{
				SceneManager.messageSystem.EndTutorialArrow();

				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_1_S:

			// 貰えます
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_1 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_1_W:

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_1 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_2_S:

			// 貯まります
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_2 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_2_W:

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_2 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_3_S:

			// 研究ゲージ
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_3 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_3_W:

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_3 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_2_S:

			// カウンター出します
			BeginTutorialSparkle( -100f, 180, 0 );
			BeginTutorialSparkle( 0f, 200, 0.15f );
			BeginTutorialSparkle( 100f, 220, 0.3f );

			// 矢印出す
			SceneManager.messageSystem.BeginTutorialArrow( -60f, 140f, 140f, 180f );

			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_2_W:

			// カウンターをドラッグする
			UpdateTouchCollision();

			if( GetSparkleCount() == 0 )
			{
				SceneManager.messageSystem.EndTutorialArrow();

				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_4_S:

			// 努力実を弾いた数分、獲得します
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_4 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_4_W:

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_4 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}

			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_5_S:

			// タイプ毎で素材が決まりますので、それぞれの素材をゲットしてください
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_5 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_5_W:

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_5 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_3_S:

			// Turns the center lab press back on so the flask step can work.
			m_bPursuit = true;
			// フラスコまでの矢印
			SceneManager.messageSystem.BeginTutorialArrow( goCenterLabo.transform.localPosition.x + 40, goCenterLabo.transform.localPosition.y - 40 );

			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_3_W:

			// An active flask means the center lab is held; the arrow now runs from the center
			// toward the metal lab.
			if( m_goFlask.activeSelf )
			{
				m_bPursuit = true;
				SceneManager.messageSystem.BeginTutorialArrow( goCenterLabo.transform.localPosition.x + 40, goCenterLabo.transform.localPosition.y - 40, m_goMetalLab.transform.localPosition.x + 40, m_goMetalLab.transform.localPosition.y - 40 );

				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_4_S:

			// まだタッチしていない
			UpdateTouchCollision();

			// An inactive flask means the press has ended.
			if( !m_goFlask.activeSelf )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_4_W:

			// Releasing over the metal lab opens the list through OnMetal, which alone of the five
			// handlers has no tutorial guard; any other release leaves the list closed and the
			// step is retried from ACTION_3_S.
			if( m_list.IsRunning() )
			{
				// 素材一覧、手前出す
				m_bPursuit = false;

				SceneManager.messageSystem.EndTutorialArrow();

				m_tutorialPhase = m_tutorialPhase + 1;
			}
			else
			{
				// 押下が長かった
				m_tutorialPhase = LaboratoryConst.TUTORIAL_PHASE.ACTION_3_S;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_4_W2:
			// UpdateTutorial runs earlier in the frame than the IGNORE branch's ClearSelectItems,
			// so the selection made in the list can still be read here.
			if( !m_list.IsRunning() )
			{
				if( m_list.SelectedItemCount() <= 0 )
				{
					// 素材を選んでいない
					m_tutorialPhase = LaboratoryConst.TUTORIAL_PHASE.ACTION_3_S;
				}
				else
				{
					// まず素材選ぶ

					m_tutorialPhase = m_tutorialPhase + 1;
					// Starts the one-second pause before the next text.
					m_fTime = 0;
				}
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_6_S:

			m_fTime += Time.deltaTime;
			if( m_fTime > 1f )
			{
				// 研究できます
				Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_6 );
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_6_W:

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_6 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}


			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_7_S:
			// 研究ゲージ上がります

			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_7 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_7_W:

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_7 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}

			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_8_S:

			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_8 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_8_W:

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_8 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_9_S:

			// スキル
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_9 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_9_W:

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_9 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}


			break;
		case LaboratoryConst.TUTORIAL_PHASE.LABO_TUTORIAL_END:

			// Leaves the screen and advances the game step; the phase moves on so this runs only
			// once.
			thisSceneManager.ChangeSceneMenu();

			m_tutorialPhase = m_tutorialPhase + 1;

			Util.ChangeNextStep();
			break;

		case LaboratoryConst.TUTORIAL_PHASE.LABO_add1_S://ステータスの見かたS

			// チュートリアル用のメッセージウインドウを表示
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_add1 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;

		case LaboratoryConst.TUTORIAL_PHASE.LABO_add1_W://ステータスの見かたW

			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_add1 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;

		case LaboratoryConst.TUTORIAL_PHASE.LABO_add2_S://研究レベルアップの仕方S
			
			// チュートリアル用のメッセージウインドウを表示
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_add2 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
			
		case LaboratoryConst.TUTORIAL_PHASE.LABO_add2_W://研究レベルアップの仕方W
			
			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_add2 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;

		case LaboratoryConst.TUTORIAL_PHASE.LABO_add3_S://研究レベルアップボーナスS
			
			// チュートリアル用のメッセージウインドウを表示
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_add3 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;

		case LaboratoryConst.TUTORIAL_PHASE.LABO_add3_W://研究レベルアップボーナスW
			
			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_add3 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}

			break;

		case LaboratoryConst.TUTORIAL_PHASE.LABO_add4_S://研究クエストの説明S
			
			// チュートリアル用のメッセージウインドウを表示
			Util.BeginTutorialText( Const.TUTORIAL_TEXT_ID.LABO_add4 );
			m_tutorialPhase = m_tutorialPhase + 1;
			break;
			
		case LaboratoryConst.TUTORIAL_PHASE.LABO_add4_W://研究クエストの説明W
			
			if( Util.EndTutorialText( Const.TUTORIAL_TEXT_ID.LABO_add4 ) )
			{
				m_tutorialPhase = m_tutorialPhase + 1;
			}

			break;

		case LaboratoryConst.TUTORIAL_PHASE.ACTION_5_S://研究チュートリアルアクション5
			
			// カウンターぜんぶ出します
			for( int j = 32, k = 0; k < j; k++ )
			{
				float fxa = Mathf.Sin(Mathf.PI*k / j * 2 ) * 200 + 32;
				float fya = Mathf.Cos(Mathf.PI*k / j * 2 ) * 200 - 32;
				
				if( k == 0 )
				{
					SceneManager.messageSystem.BeginTutorialArrow( fxa, fya );
				}else if( k < 23 )
				{
					SceneManager.messageSystem.AddPosTutorialArrow( fxa, fya );
				}
			}

			SceneManager.messageSystem.MovingTutorialArrow();

			// Fills every lab to capacity without charging crystals.
			TimeCrunch();

			m_tutorialPhase = m_tutorialPhase + 1;
			break;
			
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_5_W://研究チュートリアルアクション5
			
			// カウンター
			UpdateTouchCollision();

			if(GetSparkleCount() == 0 )
			{
				SceneManager.messageSystem.EndTutorialArrow();
				
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;

		case LaboratoryConst.TUTORIAL_PHASE.ACTION_6_S://研究チュートリアルアクション6
			
			// カウンターぜんぶ出します
			if( m_goSkiraBase.transform.childCount != 0)
			{
				Transform TSkira = m_goSkiraBase.transform.GetChild(0);
				
				if( TSkira != null)
				{
					float fx = TSkira.localPosition.x+32;
					float fy = TSkira.localPosition.y-32;
					
					SceneManager.messageSystem.BeginTutorialArrow( fx, fy );
				}
			}

			m_tutorialPhase = m_tutorialPhase + 1;
			break;
			
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_6_W://研究チュートリアルアクション6
			
			// Waits until every object under the special parent is gone.
			if(GetSpecialSparkleCount() == 0 )
			{
				// 特殊力実
				SceneManager.messageSystem.EndTutorialArrow();
			
				m_tutorialPhase = m_tutorialPhase + 1;
			}
			break;
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_7_S://研究チュートリアルアクション7
			
			float fxr = -130f;
			float fyr = -460f;
			
			SceneManager.messageSystem.BeginTutorialArrow( fxr, fyr );

			m_tutorialPhase = m_tutorialPhase + 1;
			break;
			
		case LaboratoryConst.TUTORIAL_PHASE.ACTION_7_W://研究チュートリアルアクション7
			
			// Waits until the combo challenge counter is past 1.
			if( _player.GetResearchPerformanceCombo() > 1 )
			{
				SceneManager.messageSystem.EndTutorialArrow();
				
				m_tutorialPhase = m_tutorialPhase + 1;
			}

			break;
		}
	}

	void UpdateTwinkle()
	{
		// 結晶出現
		if( GetLastTwinkleTime() > LaboratoryConst.TWINKLE_TIME_LABO && GetRestTwinkleCount() > 0 )
		{
			int iType = 0;

			int iRand = Random.Range( 0, Const.ITEM_TYPE_MAX );

			// 溜まってないのを探す
			int jCnt = 0;
			while( 0 == GetRestTwinkleCount( iRand ) && jCnt != Const.ITEM_TYPE_MAX )
			{
				jCnt++;
				iRand = ( ++iRand ) % Const.ITEM_TYPE_MAX ;
			}
			
			iType = iRand;

			// GetEmptyKiraPos returns -1 when all ten slots are taken; BeginSparkle then marks no
			// slot.
			int iNum2 = GetEmptyKiraPos( iRand );
			if( jCnt != Const.ITEM_TYPE_MAX )
			{
				BeginSparkle( iType, iNum2  );
			}
			
		}
	}

	void UpdateTouchCollision()
	{
		// コリジョン
		if( Util.IsClick() )
		{
			Util.SetPos( coll.transform, Util.GetUIMousePoint() );
			
			coll.transform.localScale = Vector3.one;
			coll.transform.localRotation = Quaternion.AngleAxis( 0f, Vector3.up );

			m_v3PressOldPos = Util.GetUIMousePoint();
		}else if( Util.IsPressed() )
		{
			Vector3 v3 = Util.GetUIMousePoint();

			Vector3[] vs = new Vector3[]{ v3, m_v3PressOldPos };

			// Putting the lower point in vs[0] keeps vs[0]-vs[1] pointing down or level, so the
			// unsigned Vector3.Angle gives one rotation about Vector3.back per direction. Example:
			// old (0,0), new (10,10) gives center (5,5), length about 14.1 and angle 135.
			if( v3.y > m_v3PressOldPos.y )
			{
				vs[0] = m_v3PressOldPos;
				vs[1] = v3;
			}

			Util.SetPos( coll.transform, ( vs[0] + vs[1] ) * 0.5f );
			Vector3 scale = coll.transform.localScale;
			// Only x is stretched; the y and z sizes stay as set on click.
			scale.x = Vector3.Magnitude( vs[0] - vs[1] );
			coll.transform.localScale = scale;
			coll.transform.localRotation = Quaternion.AngleAxis(Vector3.Angle( Vector3.right, vs[0] - vs[1] ), Vector3.back );
		

			m_v3PressOldPos = v3;
		}else
		{

		}

		coll.enabled = Util.IsPressed() && ( m_list == null || !m_list.IsRunning() );
	}

	void UpdateLaboLvUp( bool bEffect = true )
	{
		// Moves the gauge of m_iElementType to its target, counts the whole levels it passed, and
		// pushes all five gauges to their LaboData. With bEffect false, as in Init_, it spawns no
		// effects. The step is clamped to 1 and the rate is then set to the target, so the gauge
		// reaches the target in one call.
		int iType = m_iElementType;

		float fTemp = Mathf.Lerp( m_fRate[iType], m_fRateTarget[iType], Time.deltaTime )-m_fRate[iType];

		if( fTemp > GAUGE_UP_SPEED_MAX )
		{
			fTemp = GAUGE_UP_SPEED_MAX;
		}

		if( fTemp < GAUGE_UP_SPEED_MIN )
		{
			fTemp = GAUGE_UP_SPEED_MIN;
		}

		m_fRate[iType] += fTemp;
		m_fRate[iType] = m_fRateTarget[iType];
		
		if( m_fRate[iType] > m_fRateTarget[iType] )
		{
			m_fRate[iType] = m_fRateTarget[iType];
		}

		bool bLvUp = false;
		// Each whole step between m_fRate and m_iLv is one level gained. Example: rate 5.2 with
		// m_iLv 3 ends at m_iLv 5; several levels in one call still give one level-up effect.
		while( m_fRate[iType] - m_iLv[iType] >= 1 && _player.getResearchLevel( iType ) <= Const.RESEARCH_LEVEL_MAX )
		{
			m_iLv[iType]++;

			bLvUp = true;
		}

		// マックス
		if( _player.getResearchLevel( iType ) >= Const.RESEARCH_LEVEL_MAX )
		{
			m_fRate[iType] = 31;
		}

		if( bEffect )
		{
		// 溜めた星を出す
			LaboData lab = null;
			switch( iType )
			{
			case 0:
				lab = m_goMetalLab;
				break;
			case 1:
				lab = m_goPlantLab;
				break;
			case 2:
				lab = m_goWaterLab;
				break;
			case 3:
				lab = m_goJewelLab;
				break;
			case 4:
				lab = m_goVirusLab;
				break;
			}

			if( lab != null )
			{
				// A level-up fills the lab with sparkles and plays a level-up star; otherwise a
				// single star plays at the lab.
				if( bLvUp )
				{
					LevelUpLabo( lab.gameObject );
				}else
				{
					float fX = lab.transform.localPosition.x;
					float fY = lab.transform.localPosition.y;

					BeginLaboAdd( fX, fY );
				}
			}
		}
		// Data作る
		int iNum;
		// All five labs are refreshed even though only one target changed.
		iNum = Const.ITEM_TYPE_METAL;
		m_goMetalLab.SetData( m_fRate[iNum], m_iLv[iNum] );
		iNum = Const.ITEM_TYPE_PLANT;
		m_goPlantLab.SetData( m_fRate[iNum], m_iLv[iNum] );
		iNum = Const.ITEM_TYPE_WATER;
		m_goWaterLab.SetData( m_fRate[iNum], m_iLv[iNum] );
		iNum = Const.ITEM_TYPE_JEWEL;
		m_goJewelLab.SetData( m_fRate[iNum], m_iLv[iNum] );
		iNum = Const.ITEM_TYPE_VIRUS;
		m_goVirusLab.SetData( m_fRate[iNum], m_iLv[iNum] );
	}
	
	//====================================================================================================
	// 更新
	//====================================================================================================
	void Update()
	{
		// Runs the tutorial or the normal spawn and touch path first, then the phase switch, coin
		// payout, skill buttons, debug keys, refill dialog and the challenge panels.
		fTime += Time.deltaTime;
		
		// ステップチュートリアル
		if( Util.IsGameStepLaboratoryTutorial() )
		{
			UpdateTutorial();
		}
		else
		{
			// キラキラス出現
			UpdateTwinkle();
			UpdateTouchCollision();
		}

		// The shared list may not exist on the first frames; everything below waits until it does.
		if( m_list == null )
		{
			m_list = SceneManager.itemSelectView;
			return;
		}

		
		switch( m_phase )
		{
		case PHASE.IGNORE:
			// Idle: once no shop and no list is open, leftover selections are cleared so the next
			// list starts empty.
			if( thisSceneManager.IsRMShopping() == false && m_list.IsRunning() == false )
			{
				int iCnt = m_list.SelectedItemCount();
				if( iCnt > 0 )
				{
					m_list.ClearSelectItems();
				}
				
				if( !SceneManager.messageSystem.commonMessageWindow.isRunning )
				{
					// スキルを新規取得したか
					int iSkillID = CheckGotSkill();
					if( iSkillID != 0 )
					{
						// 表示
						SceneManager.messageSystem.commonMessageWindow.SetMessage( "研究の成果\n\n" + MaterialSkill.ID( iSkillID ).name + "を習得した\n" + MaterialSkill.ID( iSkillID ).captionOnPow + "\n\n探索出発時にセットすることができる", 520, 520 );	
						
						SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
						SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
					}
				}
				
			}
			
			break;
			
		case PHASE.ITEM_LIST:
			
			// List open without OK: closing it any other way returns to idle.
			if( !m_list.IsOKButtonClicked() )
			{
				if( !m_list.IsRunning() )
				{
					m_phase = PHASE.IGNORE;
				}
			}else
			{			
				Debug.Log( m_list.SelectedItemCount() );
				
				if( m_list.SelectedItemCount() > 0 )
				{

					// One id per selected unit, so a cell with m_iSelectCount 3 adds experience
					// three times and deletes three items.
					List<int> iIDs = new List<int>();

					// リスト
					for( int i = 0; i < m_list.SelectedItemCount(); i++ ) 
					{
						ItemSelectViewCellData data = m_list.GetSelectedItem( i );
						
						if( data.itemInv != null )
						{

							for( int j = 0; j < data.m_iSelectCount; j++ )
							{
								AddMaterialEXP( data.itemInv );

								// アイテム削除の対象 
								iIDs.Add( data.m_iID );
							}
						}
					}

					// アイテム削除
					if( iIDs.Count != 0  )
					{
						_player.deleteItems( iIDs.ToArray() );
					}

					m_list.End();

					// Animates the lab chosen by the OnX handler that opened the list.
					UpdateLaboLvUp();
					
					m_phase = PHASE.IGNORE;
					
					
				}else
				{
					m_list.End();
					
					m_phase = PHASE.IGNORE;
					
				}
			}
			break;

		case PHASE.SKILL_WINDOW:
				if( !m_list.IsRunning() )
				{
					m_phase = PHASE.IGNORE;
				}
			break;
		case PHASE.SELECT_ELEMENT:
			// 位置
			Vector3 v3 = Util.GetUITouchPoint( 0 );
			if( v3.magnitude == 0f )
			{
				v3 = Util.GetUIMousePoint();
			}
			Util.SetPos( m_goFlask.transform, v3 + Vector3.up * 50f );
			break;
		}

		// Coin payout one second after the last drop. During the tutorial the timer only runs once
		// no sparkles remain, so a staged swipe pays as one combo.
		if( m_bDrop )
		{
			if( !Util.IsGameStepLaboratoryTutorial() || GetSparkleCount() == 0 )
			{
				m_fDropTime += Time.deltaTime;
			}
			
			if( m_fDropTime > 1f )
			{
				// コインドロップ
				Player.instance.addCoin( m_iDropCoin );

				SceneManager.messageSystem.commonInfoBar.UpdateInfoBar();

				// フリーズさせない
				m_iDropCoin = 0;
				m_iDropCount = 0;
				m_fDropTime = 0;

				// Shows the total at 1.5 scale; when the 2-second scale tween ends, EndDropView
				// fades the label out.
				Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_goGetCoin, 0, 1f ) );

				Util.UITweenerPreBegin<TweenScale>( TweenScale.Begin( m_goGetCoin, 0, Vector3.one * 1.5f ) );
				TweenScale HScaleEnd = Util.UITweenerPreBegin<TweenScale>( TweenScale.Begin( m_goGetCoin, 2, Vector3.one * 1.5f ) );
				
				HScaleEnd.eventReceiver = this.gameObject;
				HScaleEnd.callWhenFinished = "EndDropView";
				m_bDrop = false;
			}
		}

		// Nine skill buttons with three skill ids each.
		for( int i = 0; i < 9; i++ )
		{
			SetSkillButton( i );
		}

		for( int i = 0; i < Const.ITEM_TYPE_MAX; i++ )
		{
			// Debug gain: keypad 1 to 5 or the Android debug menu add 100 times the current level
			// to that material each frame; at level 0 this adds nothing.
			if( Input.GetKey( KeyCode.Keypad1 + i ) || Util.IsAndroidMenuDebug() )
			{
				AddMaterialEXP( i, 100 * m_iLv[i] );

				// UpdateLaboLvUp works on m_iElementType, so it is swapped for the call and
				// restored.
				int temp = m_iElementType;
				m_iElementType = i;
				UpdateLaboLvUp( true );
				m_iElementType = temp;
			}
		}

		// タイムクランチ
		switch( m_iTimeCrunchPhase )
		{
		// Step 1 asks only if some lab has room; otherwise it reports the maximum and stops.
		case 1:
			if( GetRestTwinkleCount() != 0 )
			{
				{
					SceneManager.messageSystem.commonMessageWindow.SetSelectTypeYesNo( Const.COMMON_MESS_YES, Const.COMMON_MESS_NO );
					SceneManager.messageSystem.commonMessageWindow.SetMessage( string.Format( LaboratoryConst.Text.TIME_CRUNCH_TEXT, NEED_EXCOIN ), 520, 520 );	
					SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
					m_iTimeCrunchPhase++;
				}
			}else
			{
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.SetMessage( LaboratoryConst.Text.CANT_TIME_CRUNCH, 520, 520 );	
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				m_iTimeCrunchPhase = 0;
			}
			break;
		case 2:
			if( !SceneManager.messageSystem.commonMessageWindow.isRunning )
			{
				if( SceneManager.messageSystem.commonMessageWindow.IsSelectResultYES() )
				{
					// Too few crystals opens the shop and waits in step 3; once the shop closes,
					// step 1 asks again.
					if( NEED_EXCOIN > _player.exCoin )
					{
						GetComponent<SceneManager>().SuggestRMShopList();
						m_iTimeCrunchPhase++;				// ショップ表示中
					}
					else
					{
						// Records the spend on the player, deducts it, then fills every lab.
						_player.m_iTimeCrunchConsumption += NEED_EXCOIN;
						_player.deleteExCoin( NEED_EXCOIN );
						TimeCrunch();
						m_iTimeCrunchPhase = 0;
					}
					
					
				}else
				{
					m_iTimeCrunchPhase = 0;
				}
			}

			break;
		case 3:
			// ショップされたか？
			if( !thisSceneManager.IsRMShopping() )
			{
				m_iTimeCrunchPhase = 1;
			}
			break;
		}

		// Runs last, so challenge checks see levels raised earlier in this frame.
		UpdateResearchPerformance();

	}
	
	/// <summary>
	/// Called by name from the payout scale tween to fade the label out.
	/// </summary>
	void EndDropView()
	{
		Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_goGetCoin, 0.001f, 0.0f ) );
	}

	void OnMetal()
	{
		// Opens the material list for the metal lab. It has no tutorial guard, unlike the other
		// four labs, so the tutorial can use it.
		if( m_phase != PHASE.IGNORE ) return;
		
		m_iElementType = Const.ITEM_TYPE_METAL;
		BeginList( LaboratoryConst.METAL_LABO_LIST_CAPTION );
	}

	void OnPlant()
	{
		if( Util.IsGameStepLaboratoryTutorial() ) return;	// ステップチュートリアル中は無効
		
		if( m_phase != PHASE.IGNORE ) return;
		
		m_iElementType = Const.ITEM_TYPE_PLANT;
		BeginList( LaboratoryConst.PLANT_LABO_LIST_CAPTION );
	}
	
	void OnVirus()
	{
		if( Util.IsGameStepLaboratoryTutorial() ) return;	// ステップチュートリアル中は無効
		
		if( m_phase != PHASE.IGNORE ) return;

		m_iElementType = Const.ITEM_TYPE_VIRUS;
		BeginList( LaboratoryConst.VIRUS_LABO_LIST_CAPTION );
	}
	
	void OnWater()
	{
		if( Util.IsGameStepLaboratoryTutorial() ) return;	// ステップチュートリアル中は無効
		
		if( m_phase != PHASE.IGNORE ) return;

		m_iElementType = Const.ITEM_TYPE_WATER;
		BeginList( LaboratoryConst.WATER_LABO_LIST_CAPTION );
	}
	
	void OnJewel()
	{
		if( Util.IsGameStepLaboratoryTutorial() ) return;	// ステップチュートリアル中は無効
		
		if( m_phase != PHASE.IGNORE ) return;

		m_iElementType = Const.ITEM_TYPE_JEWEL;
		BeginList( LaboratoryConst.JEWEL_LABO_LIST_CAPTION );
	}

	private void OnCenterLaboPress()
	{
		// Starts lab selection: fades in the covers, shows the flask and gives every LaboData the
		// center position. In SELECT_ELEMENT, Update keeps the flask 50 units above the finger.
		// Ignored while m_bPursuit is false.
		if( !m_bPursuit ) return;


		if( m_goFade != null )
		{
			m_goFade.SetActive( true );
		}

		m_goFlask.SetActive( true );

		SceneManager.messageSystem.commonInfoBar.HideBackHome();
		ShowCover();

		// HideBG runs once the cover has faded in, so the background is only hidden behind it.
		TweenAlpha HTweenBGCover = Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( spriteBGCover.gameObject, 0.2f, 1.0f ) );
		HTweenBGCover.eventReceiver = this.gameObject;
		HTweenBGCover.callWhenFinished = "HideBG"; 
		Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( spriteCenterCover.gameObject, 0.2f, 1.0f ) );
		
		m_v3MainLaboPos = goCenterLabo.transform.localPosition;

		float fTemp = 0;
		foreach( LaboData item in m_goLabList )
		{
			item.SetCenterPos( m_v3MainLaboPos );
			item.SetCenterPressed( fTemp );
		}

		m_bCenterDrag = true;

		m_phase = PHASE.SELECT_ELEMENT;

		Util.PlaySEofDecision();
	}

	public void OnCenterLaboRelease()
	{
		// Ends lab selection. Fade and flask always hide, but the rest is skipped while m_bPursuit
		// is false. Setting IGNORE before the dispatch lets the chosen handler pass its idle check
		// and open the list.
		if( m_goFade != null )
		{
			m_goFade.SetActive( false );
		}

		if( m_goFlask != null )
		{
			m_goFlask.SetActive( false );
		}

		if( !m_bPursuit ) return;


		if( !Util.IsGameStepLaboratoryTutorial() )
		{
			SceneManager.messageSystem.commonInfoBar.ShowBackHome();
		}

		ShowBG();
		// HideCover runs after the cover has faded out.
		TweenAlpha HTweenBGCover = Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( spriteBGCover.gameObject, 0.2f, 0 ) );
		HTweenBGCover.eventReceiver = this.gameObject;
		HTweenBGCover.callWhenFinished = "HideCover"; 
		Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( spriteCenterCover.gameObject, 0.2f, 0 ) );

		foreach( LaboData item in m_goLabList )
		{
			item.SetCenterReleased();
		}
		
		m_bCenterDrag = false;

		// 何のマテリアルか選択する
		m_phase = PHASE.IGNORE;

		if( m_iSelectElement == Const.ITEM_TYPE_METAL )
		{
			OnMetal();
		}else 	if( m_iSelectElement == Const.ITEM_TYPE_JEWEL )
		{
			OnJewel();

		}else 	if( m_iSelectElement == Const.ITEM_TYPE_PLANT )
		{
			OnPlant();

		}else 	if( m_iSelectElement == Const.ITEM_TYPE_WATER )
		{
			OnWater();

		}else 	if( m_iSelectElement == Const.ITEM_TYPE_VIRUS )
		{
			OnVirus();

		}
		
		// Clears the choice so a later release without a new choice opens nothing.
		m_iSelectElement = -1;
	}

	void OnSkillWindow()
	{
		// Fills the shared list with all skills grouped by type. Each type shows its learned
		// skills plus the first unlearned one, greyed with an NGUI color tag and with its caption
		// hidden; later skills of that type are skipped until the type changes. Ids are read from
		// 1 until MaterialSkill.ID returns id 0, and each type's skills must be consecutive.
		if( m_list == null )
		{
			return;
		}

		if( m_list.IsRunning() )
		{
			return;
		}

		m_list.ClearItems();
		m_list.Begin( "研究スキル一覧", false, true );
		m_list.SetOKButtonLabel( Const.LABO_BUTTON_CAPTION );

		// 項目わけの為
		int type = -1;
		
		bool bOnOff = false;
		for( int i = 1; MaterialSkill.ID( i ).id != 0; i++ )
		{

			MaterialSkill skill = MaterialSkill.ID( i );
			
			// タイプでわける
			if( type != skill.type )
			{
				bOnOff = true;
				type = skill.type;
			}
			
			// 飛ぶ
			if( !bOnOff ) continue;
			
			// スキル1 リスト追加
			ItemSelectViewCellData data = new ItemSelectViewCellData();
			data.m_strName = Util.IsGotMaterialSkill( i ) ? string.Empty : "[666666]";
			data.m_strName += skill.name + " : 装備SP " + skill.sp;
			data.m_strParam = Util.IsGotMaterialSkill( i ) ? string.Empty : "[666666]";
			data.m_strParam += "必要Lv：";
			// A nonzero product means every material has a requirement; only the metal value is
			// then shown for all of them.
			if( skill.metal * skill.plant * skill.water * skill.jewel * skill.virus != 0 )
			{
				data.m_strParam += "全素材 " + skill.metal;
			}
			else
			{
				data.m_strParam += ( skill.metal != 0 ? "金屬 " + skill.metal + ", " : string.Empty );
				data.m_strParam += ( skill.plant != 0 ? "植物 " + skill.plant + ", " : string.Empty );
				data.m_strParam += ( skill.water != 0 ? "液體 " + skill.water + ", " : string.Empty );
				data.m_strParam += ( skill.jewel != 0 ? "寶石 " + skill.jewel + ", " : string.Empty );
				data.m_strParam += ( skill.virus != 0 ? "病毒 " + skill.virus + ", " : string.Empty );
			}

			data.m_strAttribute = Util.IsGotMaterialSkill( i ) ? string.Empty : "[666666]";
			data.m_strAttribute += Util.IsGotMaterialSkill( i ) ? skill.captionOnPow : "？？？？";
			m_list.AddItem( data );
			
			// 表示しない為
			if( !Util.IsGotMaterialSkill( i ) ) 
			{
				bOnOff = false;
			}
		}
		
		// アイテムセットしたのでリポジション
		m_list.ItemReposition();

		m_phase = PHASE.SKILL_WINDOW;
	}

	void BeginList( string strCap = "素材清單" )
	{
		// Opens the shared list for the lab in m_iElementType with every inventory item. Items are
		// sorted for that lab and each run of equal ids becomes one cell whose count is the run
		// length, so equal ids must be adjacent after the sort.
		if( m_list == null )
		{
			return;
		}
		
		if( m_list.IsRunning() )
		{
			return;
		}

		// 前回のデータ削除
		m_list.ClearItems();

		m_list.SetHideGameObject( this.gameObject );

		// スタートさせる
		m_list.Begin( strCap );
		m_list.SetOKButtonLabel( Const.LABO_BUTTON_CAPTION );
		
		// アイテム主観所得
		List<ItemInv> itemInvs = _player.itemInvs.FindAll( x =>
		                               {return true;} );
		
		// ソートする
		Util.SortItemID( itemInvs, m_iElementType );

		// アイテムをリストにセットしていく
		ItemInv iPre = null;
		ItemSelectViewCell cell = null;
		int iNum = 0;
		foreach( ItemInv itemInv in itemInvs )
		{
			if( iPre == null  || iPre.id != itemInv.id )
			{
				iNum = 0;
				cell = m_list.AddItemInv( itemInv, false );
				iPre = itemInv;
			}
		
			iNum++;
			if( cell != null )
			{
				cell.SetItemNum( iNum );
			}
		}

		// アイテムセットしたのでリポジション
		m_list.ItemReposition();
		
		// Update now waits for OK or for the list to close.
		m_phase = PHASE.ITEM_LIST;
	}

	// 研究レベルアップ
	private void LevelUpLabo( GameObject goLab )
	{
		// 対象アイテムタイプで最大研究レベル毎のアイテムのゲージまで個数
		LaboData lab = goLab.GetComponent<LaboData>();
		// Fills the lab up to the capacity of its saved level: iMax is capacity minus current
		// sparkles, so capacity 6 with 2 present spawns 4, each with a random start delay of up to
		// half a second and a free slot, then a level-up star plays at the lab.
		if( lab != null )
		{
			// 最大数頭打ち
			int iLV = Player.instance.getResearchLevel( lab.m_iMaterialType );
			int iMax = Const.RESEARCH_POINT_CAPACITY[iLV] - Player.instance.GetTwinkleCount( lab.m_iMaterialType );
			Debug.Log( "iMax = " + iMax );

			float fRandomRot = Random.Range( 0, 180 );
			// アイテム
			for( int i = 0; i < iMax; i++ )
			{
				float fX = Random.Range( -15, 15 ) + goLab.transform.localPosition.x + Mathf.Sin( Mathf.PI * 2 * i / iMax + fRandomRot ) * 100;
				float fY = Random.Range( -15, 15 ) + goLab.transform.localPosition.y + Mathf.Cos( Mathf.PI * 2 * i / iMax + fRandomRot ) * 100;
				
				float fTime = Random.Range( 0f, 0.5f);

				// 位置ランダム
				int iNum = Random.Range( 0, 9 );
				// Walks forward, wrapping at 10, to the first free slot.
				while( m_bKiraPos[lab.m_iMaterialType, iNum] != false ){
					// あいていないのでさがす
					iNum = ( iNum + 1 ) % m_ikiraPosMax;
				}

				Vector3 vPos = GetPopSparklePos( lab.m_iMaterialType, iNum );
				// 力実出現
				BeginSparkle( lab.m_iMaterialType, iNum, vPos.x, vPos.y, fTime );
			}

			// レベルUPボーン
			float fX1 = goLab.transform.localPosition.x;
			float fY1 = goLab.transform.localPosition.y;
			BeginLaboLvUp( lab.m_iMaterialType, fX1, fY1 );
		}
	}
	
	// 研究素材の経験値追加
	private void AddMaterialEXP( ItemInv iInv )
	{
		// Material price is its experience; a material of the open lab's own type counts double,
		// so price 30 gives 60. The experience always goes to the open lab.
		int iAddExp = iInv.price;
		
		// 2倍
		if( m_iElementType == iInv.type )
		{
			iAddExp *= 2;
		}
		
		AddMaterialEXP( m_iElementType, iAddExp );
	}

	// 研究素材の経験値追加
	private void AddMaterialEXP( int iType, int iAddExp )
	{
		// Saves the experience first, then recomputes the target from the stored level and
		// experience with the same fraction as Init_.
		_player.addResearchExp( iType, iAddExp );
		int iLv = _player.getResearchLevel( iType );
		
		// アニメーション用
		m_fRateTarget[iType] = iLv;
		if( iLv < Const.RESEARCH_LEVEL_MAX )
		{
			m_fRateTarget[iType] += ( (float)_player.getResearchExp( iType ) - Const.RESEARCH_EXP_TABLE[iLv] ) / ( Const.RESEARCH_EXP_TABLE[iLv + 1] - Const.RESEARCH_EXP_TABLE[iLv] );
		}
	}

	public int DropItem( int iType )
	{
		// Called for each collected sparkle. Every call restarts the one-second payout timer, so
		// drops less than a second apart form one combo. Material -1 is worth 1 coin, any other
		// material the player's coin value for it. Returns the combo count divided by 3, held
		// between 1 and 5: 1 to 5 drops give 1, 6 gives 2, 15 or more give 5.
		m_bDrop = true;
		m_fDropTime = 0;// 時間リセットして連続ドロップ削除
		m_iDropCount++;// 取得カウントインクリメント
		
		if( iType == -1)
		{
			m_iDropCoin ++;
		}
		else
		{
			m_iDropCoin += _player.getResearchCoin( iType );
		}
		
		m_labelGetCoin.text = string.Empty;
		// コンボカウントおーばー
		if( m_iDropCount > 1 )
		{
			m_labelGetCoin.text = "Combo " + m_iDropCount + "\n";
		}
		
		// 獲得額
		m_labelGetCoin.text += "Coin +" + m_iDropCoin;
		
		// アニメーションはじまではじまり
		Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_goGetCoin, 0, 1f ) );
		Util.UITweenerPreBegin<TweenScale>( TweenScale.Begin( m_goGetCoin, 0, Vector3.one * 1.6f ) );
		// Outside the tutorial, or when one sparkle remains, the label shrinks and fades; during a
		// staged tutorial swipe it stays visible at 1.2 scale.
		if( !Util.IsGameStepLaboratoryTutorial() || GetSparkleCount() == 1 )
		{
			Util.UITweenerPreBegin<TweenAlpha>( TweenAlpha.Begin( m_goGetCoin, 1f, 0 ) );
			Util.UITweenerPreBegin<TweenScale>( TweenScale.Begin( m_goGetCoin, 1f, Vector3.one * 0.5f ) ).method = UITweener.Method.BounceOut;
		}else
		{
			Util.UITweenerPreBegin<TweenScale>( TweenScale.Begin( m_goGetCoin, 1f, Vector3.one * 1.2f ) ).method = UITweener.Method.BounceOut;
		}

		// Reaching a combo count listed in RESEARCH_COMBO_BONUS spawns a special sparkle whose
		// rank is that entry's index.
		for( int i = 0; i < Const.RESEARCH_COMBO_BONUS.Length; i++ )
		{
			if( m_iDropCount == Const.RESEARCH_COMBO_BONUS[i] )
			{
				BeginSpecialSparkle( iType, i );
			}
		}

		return Mathf.Clamp( m_iDropCount / 3, 1, 5 );
	}

	public bool IsGotMaterialSkill( int iMatSkillID )
	{
		// Learned means every material requirement is at or below the levels cached in m_iLv, so
		// it follows the displayed levels.
		MaterialSkill skill = MaterialSkill.ID( iMatSkillID );

		bool bRet = true;

		if( skill.metal > m_iLv[Const.ITEM_TYPE_METAL] ) bRet = false;
		if( skill.jewel > m_iLv[Const.ITEM_TYPE_JEWEL] ) bRet = false;
		if( skill.plant > m_iLv[Const.ITEM_TYPE_PLANT] ) bRet = false;
		if( skill.virus > m_iLv[Const.ITEM_TYPE_VIRUS] ) bRet = false;
		if( skill.water > m_iLv[Const.ITEM_TYPE_WATER] ) bRet = false;

		return bRet;
	}

	private void OnSkillPress( int iNum )
	{
		// The info window shows while a skill button is held; labs are hidden under it and shown
		// again on release.
		if( Util.IsGameStepLaboratoryTutorial() ) return;	// ステップチュートリアル中は無効
		
		SetSkillInfo( iNum );
		m_goInfoWindow.SetActive( true );
		m_phase = PHASE.SKILL_INFO;
	}

	private void OnSkillRelease()
	{
		if( Util.IsGameStepLaboratoryTutorial() ) return;	// ステップチュートリアル中は無効
		
		m_goInfoWindow.SetActive( false );
		m_phase = PHASE.IGNORE;
		foreach( LaboData item in m_goLabList )
		{
			item.gameObject.SetActive( true );
		}
	}

	/// <summary>
	/// Press and release handlers per button; button n passes index n-1.
	/// </summary>
	private void OnSkill1Press()
	{
		OnSkillPress( 0 );
	}

	private void OnSkill1Release()
	{
		OnSkillRelease();
	}

	private void OnSkill2Press()
	{
		OnSkillPress( 1 );
	}
	
	private void OnSkill2Release()
	{
		OnSkillRelease();
	}

	private void OnSkill3Press()
	{
		OnSkillPress( 2 );
	}
	
	private void OnSkill3Release()
	{
		OnSkillRelease();
	}
	
	private void OnSkill4Press()
	{
		OnSkillPress( 3 );
	}
	
	private void OnSkill4Release()
	{
		OnSkillRelease();
	}
	
	private void OnSkill5Press()
	{
		OnSkillPress( 4 );
	}
	
	private void OnSkill5Release()
	{
		OnSkillRelease();
	}
	
	private void OnSkill6Press()
	{
		OnSkillPress( 5 );
	}
	
	private void OnSkill6Release()
	{
		OnSkillRelease();
	}
	
	private void OnSkill7Press()
	{
		OnSkillPress( 6 );
	}
	
	private void OnSkill7Release()
	{
		OnSkillRelease();
	}
	
	private void OnSkill8Press()
	{
		OnSkillPress( 7 );
	}
	
	private void OnSkill8Release()
	{
		OnSkillRelease();
	}
	
	private void OnSkill9Press()
	{
		OnSkillPress( 8 );
	}
	
	private void OnSkill9Release()
	{
		OnSkillRelease();
	}

	private int GetSkillLv( int iNum )
	{
		// Counts how many of the button's three skills are learned: ids iNum*3+1 to iNum*3+3, so
		// index 2 checks 7, 8 and 9. The result is a level from 0 to 3.
		int iRet = 0;
		for( int i = 0; i < 3; i++ )
		{
			int iSkillID = iNum * 3 + 1 + i;
			if( IsGotMaterialSkill( iSkillID ) ) iRet++;
		}
		
		return iRet;
	}

	private void SetSkillButton( int iNum )
	{
		// Highest learned id of the button, or its first id greyed when none is learned: index 2
		// at level 2 gives id 8, at level 0 gives id 7.
		int iLv = GetSkillLv( iNum );
		
		int iID = iNum * 3 + iLv;
		string strLv = string.Empty;
		if( iLv == 0 )
		{
			iID += 1;
			strLv = "[777777]";
		}
		
		MaterialSkill skill = MaterialSkill.ID( iID );
		strLv += skill.name;
	}			

	private void SetSkillInfo( int iNum )
	{
		// The current skill is id iNum*3+level and the next one is one higher; level 0 shows no
		// current skill and level 3 shows MASTER with no next one.
		foreach( LaboData item in m_goLabList )
		{
			item.gameObject.SetActive( false );
		}

		m_labelNowSkillName.transform.parent.gameObject.SetActive( true );
		m_labelNowSkillNeed.transform.parent.gameObject.SetActive( true );
		m_labelNowSkillInfo.transform.parent.gameObject.SetActive( true );

		m_labelNextSkillName.transform.parent.gameObject.SetActive( true );
		m_labelNextSkillNeed.transform.parent.gameObject.SetActive( true );
		m_labelNextSkillInfo.transform.parent.gameObject.SetActive( true );

		int iLv = GetSkillLv( iNum );

		if( iLv == 0 )
		{
			// 未取得
			m_labelNowSkillName.text = "未習得";
			m_labelNowSkillSP.text = string.Empty;
			m_labelNowSkillNeed.transform.parent.gameObject.SetActive( false );
			m_labelNowSkillInfo.transform.parent.gameObject.SetActive( false );
		}else
		{
			int iID = iNum * 3 + iLv;
			
			MaterialSkill skill = MaterialSkill.ID( iID );
			m_labelNowSkillName.text = skill.name;
			m_labelNowSkillInfo.text = skill.captionOnPow;
			m_labelNowSkillSP.text = "SP " + skill.sp;
			m_labelNowSkillNeed.text = ( skill.metal != 0 ? "金屬 " + skill.metal + ", " : string.Empty ) + ( skill.plant != 0 ? "植物 " + skill.plant + ", " : string.Empty ) + ( skill.water != 0 ? "液體 " + skill.water + ", " : string.Empty ) + ( skill.jewel != 0 ? "寶石 " + skill.jewel + ", " : string.Empty ) + ( skill.virus != 0 ? "病毒 " + skill.virus + ", " : string.Empty );
		}

		if( iLv == 3 )
		{
			m_labelNextSkillName.text = "MASTER";
			m_labelNextSkillSP.text = string.Empty;
			m_labelNextSkillNeed.transform.parent.gameObject.SetActive( false );
			m_labelNextSkillInfo.transform.parent.gameObject.SetActive( false );
		}else
		{
			int iID = iNum * 3 + iLv + 1;
			
			MaterialSkill skill = MaterialSkill.ID( iID );
			m_labelNextSkillName.text = skill.name;
			m_labelNextSkillInfo.text = skill.captionOnPow;
			m_labelNextSkillSP.text = "SP " + skill.sp;
			m_labelNextSkillNeed.text = ( skill.metal != 0 ? "金屬 " + skill.metal + ", " : string.Empty ) + ( skill.plant != 0 ? "植物 " + skill.plant + ", " : string.Empty ) + ( skill.water != 0 ? "液體 " + skill.water + ", " : string.Empty ) + ( skill.jewel != 0 ? "寶石 " + skill.jewel + ", " : string.Empty ) + ( skill.virus != 0 ? "病毒 " + skill.virus + ", " : string.Empty );
		}

	}

	private int GetSparkleCount()
	{
		// Counts still include objects passed to Destroy this frame, since removal is deferred.
		return m_goKirakiraBase.transform.childCount;
	}

	private int GetSpecialSparkleCount()
	{
		return m_goSkiraBase.transform.childCount;
	}

	private int GetEmptyKiraPos( int iMat )
	{
		// Starts from a random 0 to 8 and steps before each test, so scanning begins at 1 to 9 and
		// wraps; all ten slots are tried and -1 means none is free.
		int iPos = Random.Range( 0, 9 );

		for( int i = 0; i < m_ikiraPosMax; i++ )
		{
			iPos++;
			iPos %= m_ikiraPosMax;
			if( !m_bKiraPos[iMat, iPos] ) 
			{
				return iPos;
			}
		}

		return -1;
	}

	private Vector3 GetPopSparklePos( int iMaterialType, int iSpaceNum )
	{
		// Slot position around a lab, with angles measured from up. Slots 0 to 2 sit on the inner
		// ring at 120 degree steps turned half a turn; slots 3 to 9 share the outer ring at one
		// seventh of a turn each. The pattern turns by fOrder times PI/5 per material, then
		// jitters by up to 0.2 radians and 5 units. Example: metal slot 3 lies 72 degrees from up
		// at radius about 85.
		Vector3 v3 = Vector3.zero;

		float fAddRot = Mathf.PI * 2 / 3 * iSpaceNum + Mathf.PI;
		float fSpan = m_fKiraPosSpaceRangeN;
		if( iSpaceNum >= 3 )
		{
			fAddRot = Mathf.PI * 2 / ( m_ikiraPosMax - 3 ) * ( iSpaceNum - 3);
			fSpan = m_fKiraPosSpaceRangeF;
		}

		// 配色設定
		float[] fOrder = new float[5]{ 2, 4, 1, 3, 0 };
		// 反時計
		fAddRot += fOrder[iMaterialType] * Mathf.PI / 5 ;
		fAddRot += Random.Range( -0.2f, 0.2f );
		fSpan += Random.Range( -5f, 5f );


		v3.x = m_goLabList[iMaterialType].transform.localPosition.x + Mathf.Sin( fAddRot ) * fSpan;
		v3.y = m_goLabList[iMaterialType].transform.localPosition.y + Mathf.Cos( fAddRot ) * fSpan;
		return v3;
	}

	
	// おいておくだけ
	private void InitSparkle( int iMaterialType, int iSpaceNum )
	{
		// Places a sparkle that saved data already counts, so bAddTwinkle is false and the count
		// is not raised again.
		float fAddRot = Mathf.PI * 2 / m_ikiraPosMax * iSpaceNum;
		
		fAddRot += Random.Range( -0.2f, 0.2f );

		float fSpan = ( iSpaceNum % 2 == 0 ? m_fKiraPosSpaceRangeF : m_fKiraPosSpaceRangeN );
		fSpan += Random.Range( -5f, 5f );

		float fX = m_goLabList[iMaterialType].transform.localPosition.x + Mathf.Sin( fAddRot ) * fSpan;
		float fY = m_goLabList[iMaterialType].transform.localPosition.y + Mathf.Cos( fAddRot ) * fSpan;

		Vector3 v3 = GetPopSparklePos( iMaterialType, iSpaceNum );

		// ディレー
		float fDelay = Random.Range( 0f, 0.2f );
		BeginSparkle( iMaterialType, iSpaceNum, v3.x, v3.y, fDelay, false );

	}

	/// <summary>
	/// 共鳴開始
	/// </summary>
	/// <param name="iMaterialType">種別</param>
	/// <param name="iSpaceNum">位置</param>
	private void BeginSparkle( int iMaterialType, int iSpaceNum, float fDelay = 0 )
	{
		// 位置ランダム
		float fRandomRot = Random.Range( 0, 360 );
		float fX = Random.Range( -15, 15 ) + m_goLabList[iMaterialType].transform.localPosition.x + Mathf.Sin( fRandomRot ) * 100;
		float fY = Random.Range( -15, 15 ) + m_goLabList[iMaterialType].transform.localPosition.y + Mathf.Cos( fRandomRot ) * 100;

		// The slot layout decides the spawn point of a new sparkle that is counted on the player.
		Vector3 v3 = GetPopSparklePos( iMaterialType, iSpaceNum );
		BeginSparkle( iMaterialType, iSpaceNum, v3.x, v3.y, fDelay );
	}

	/// <summary>
	/// Free-position sparkle with no material or slot; saved counts and slot flags stay untouched.
	/// </summary>
	private void BeginTutorialSparkle( float fX, float fY, float fDelay = 0 )
	{
		BeginSparkle( -1, -1, fX, fY, fDelay );
	}

	/// <summary>
	/// 共鳴開始
	/// </summary>
	/// <param name="iMaterialType">種別</param>
	/// <param name="iPosNum">位置</param>
	private void BeginSparkle( int iMaterialType, int iPosNum, float fX, float fY, float fDelay, bool bAddTwinkle = true )
	{
		Debug.Log( iMaterialType + ":" + iPosNum );
		// A negative material or slot, as for tutorial sparkles or no free slot, sets no flag.
		if( iMaterialType >= 0 )
		{
			if( iPosNum >= 0 )
			{
				m_bKiraPos[iMaterialType, iPosNum] = true;			
			}
		}
		
		GameObject go = Instantiate(m_pref) as GameObject;
		Util.SetParent(go, m_goKirakiraBase );
		Util.SetPosX(go.transform, fX); 
		Util.SetPosY(go.transform, fY);
		
		go.GetComponent<StarMove>().Init( fDelay, iMaterialType, iPosNum, this );

		// 途中で中断する様にする
		go.GetComponent<StarMove>().SetAutoEnd( false );

		// New sparkles raise the saved count so capacity checks include them; restored ones pass
		// false.
		if( iMaterialType >= 0 && bAddTwinkle )
			Player.instance.AddTwinkle( iMaterialType, 1 );
	}	

	/// <summary>
	/// Frees a slot so GetEmptyKiraPos and the level-up spawn can reuse it; public so code outside
	/// this class can call it.
	/// </summary>
	public void DeleteKira( int iMat, int iNum )
	{
		m_bKiraPos[iMat, iNum] = false;	
	}
	
	// 星が研究をレベルアップ時に出す
	private void BeginLaboLvUp( int iMaterialType, float fX, float fY )
	{
		// Level-up star under the special parent, so it counts in GetSpecialSparkleCount.
		GameObject go = Instantiate(m_pref) as GameObject;
		Util.SetParent(go, m_goSkiraBase );
		Util.SetPosX(go.transform, fX); 
		Util.SetPosY(go.transform, fY);

		go.GetComponent<StarMove>().InitLaboUp( this, iMaterialType );
	}

	// 星が研究をレベルアップ時に出す
	private void BeginLaboAdd( float fX, float fY )
	{
		GameObject go = Instantiate(m_pref) as GameObject;
		Util.SetParent(go, m_goSkiraBase );
		Util.SetPosX(go.transform, fX); 
		Util.SetPosY(go.transform, fY);

		go.GetComponent<StarMove>().InitLaboAdd( this );
	}
	
	/// <summary>
	/// 共鳴開始
	/// </summary>
	/// <param name="iMaterialType">種別</param>
	/// <param name="iRank">ランク</param>
	private void BeginSpecialSparkle( int iMaterialType, int iRank, bool bAddTwinkle = true )
	{
		// Appears at its lab. With bAddTwinkle true, the player's count for this material and rank
		// rises by one, which ResetTwinkle reads to recreate it.
		GameObject go = Instantiate(m_pref) as GameObject;
		Util.SetParent(go, m_goSkiraBase );
		Util.SetPosX(go.transform, m_goLabList[iMaterialType].transform.localPosition.x); 
		Util.SetPosY(go.transform, m_goLabList[iMaterialType].transform.localPosition.y);
		
		go.GetComponent<StarMove>().InitSpecial( iMaterialType, this, iRank );
		
		// 特殊結晶出現
		if( iMaterialType >= 0 && bAddTwinkle )
			Player.instance.AddSpecialTwinkle( iMaterialType, iRank, 1 );
	}

	private void ResetTwinkle()
	{
		// Rebuilds sparkles from saved data after load or resume. Once the tutorial is over, one
		// sparkle is granted per full 300 seconds since the saved time to random labs with room,
		// so 1000 seconds gives 3; slot flags are cleared, saved counts are redrawn in shuffled
		// slots and saved special sparkles are recreated without counting them again. Before that,
		// the player's counts are reset. The saved time is stamped last in both cases.
		if( Util.IsGameStepTutorialEnd( true ) )
		{
			// エフェクト
			DeleteKirakira();

			// ログ時間
			int iSpawnCount = (int)(GetLastTwinkleTime() / LaboratoryConst.TWINKLE_TIME_OTHER );
			for( int i = 0; i < iSpawnCount; i++ )
			{
				if( GetRestTwinkleCount() > 0 )
				{
					int iRand = Random.Range( 0, Const.ITEM_TYPE_MAX );
					
					// 溜まってないのを探す
					int jCnt = 0;
					// Same search for a lab with room as in UpdateTwinkle.
					while( 0 == GetRestTwinkleCount( iRand ) && jCnt != Const.ITEM_TYPE_MAX )
					{
						jCnt++;
						iRand = ( ++iRand ) % Const.ITEM_TYPE_MAX ;
					}
					
					int iType = iRand;
					if( jCnt != Const.ITEM_TYPE_MAX )
					{
						_player.AddTwinkle( iType, 1 );
					}
				}
			}
			
			// エフェクトリセット
			for( int i = 0; i < m_bKiraPos.GetLength( 0 ); i++ )
			{
				for( int j = 0; j < m_bKiraPos.GetLength( 1 ); j++ )
				{
					m_bKiraPos[i, j] = false;
				}
				
			}

			List<int> PosIDs = new List<int>( m_ikiraPosMax );
			for( int i = 0; i < m_ikiraPosMax; i++ )
			{
				PosIDs.Add( i );
			}
			// 結晶出現
			for( int i = 0; i < Const.ITEM_TYPE_MAX; i++ )
			{
				// シャッフル
				PosIDs = Util.ShuffleListInt( PosIDs );
				// Slots come from a shuffled list of 0 to 9, so each sparkle of one lab gets a
				// distinct slot.
				for( int iCnt = 0; iCnt < _player.GetTwinkleCount( i ); iCnt++ )
				{
					InitSparkle( i, PosIDs[iCnt] );
				}
			}

			DeleteSKira();
			
			// 特殊結晶
			for( int i = 0; i < Const.ITEM_TYPE_MAX; i++ )
			{
				// Saved special sparkles, five materials by five ranks.
				for( int j = 0; j < 5; j++ )
				{
					for( int k = 0; k < _player.GetSpecialTwinkle( i, j ); k++ )
					{
						BeginSpecialSparkle( i, j, false );
					}
				}
			}
		}else
		{
			_player.ResetTwinkle();
		}
		
		// 時間更新
		_player.SetLastTwinkleTime();

	}

	/// <summary>
	/// 最後に結晶にチェックしてからの経過時間
	/// </summary>
	/// <returns>s時間の経過</returns>
	private float GetLastTwinkleTime()
	{
		// 経過時間
		// Uses the local clock through DateTime.Now.
		double fTime = (System.DateTime.Now - _player.GetLastTwinkleTime()).TotalSeconds;

		return (float)fTime;
	}


	/// <summary>
	/// 結晶の最大数から、１日前のポイントを引く
	/// </summary>
	/// <returns>最大数から１日前のポイントを引いた値</returns>
	private int GetRestTwinkleCount()
	{
		// Total free capacity over all labs; 0 means every lab is full.
		int iCnt = 0;
		for( int i = 0; i < Const.ITEM_TYPE_MAX; i++ )
		{
			iCnt += GetRestTwinkleCount(i);
		}
		
		return iCnt;
	}


	private int GetRestTwinkleCount( int iMaterialType )
	{
		int iCnt = 0;

		// Capacity is read at the saved research level; a count above capacity gives a negative
		// result.
		iCnt += Const.RESEARCH_POINT_CAPACITY[Player.instance.getResearchLevel( iMaterialType )] - Player.instance.GetTwinkleCount( iMaterialType );

		return iCnt;
	}

	private void OnTimeCrunch()
	{
		// Button handler: starts the refill dialog at step 1 for Update; ignored during the
		// tutorial.
		if( Util.IsGameStepLaboratoryTutorial() ) return;	// ステップチュートリアル中は無効
		
		m_iTimeCrunchPhase = 1;
		Util.PlaySEofDecision();
	}

	// 時間を溶かして、次ポイント分だけ図る
	private void TimeCrunch()
	{
		// Fills each lab up to the capacity of its level, one sparkle per free place in a free
		// slot, each with a start delay of up to half a second.
		for( int i = 0; i < m_goLabList.Length; i++ )
		{
			LaboData lab = m_goLabList[i];
			int iLV = Player.instance.getResearchLevel( lab.m_iMaterialType );
			int iMax = Const.RESEARCH_POINT_CAPACITY[iLV] - Player.instance.GetTwinkleCount( lab.m_iMaterialType );
			
			float fRandomRot = Random.Range( 0, 180 );
			
			for( int j = 0; j < iMax; j++ )
			{
				float fX = Random.Range( -15, 15 ) + lab.transform.localPosition.x + Mathf.Sin( Mathf.PI * 2 * j / iMax + fRandomRot ) * 100;
				float fY = Random.Range( -15, 15 ) + lab.transform.localPosition.y + Mathf.Cos( Mathf.PI * 2 * j / iMax + fRandomRot ) * 100;
				
				float fTime = Random.Range( 0f, 0.5f);
				
				int iNum = GetEmptyKiraPos( lab.m_iMaterialType );
				
				BeginSparkle( lab.m_iMaterialType, iNum, fTime );
			}
		}
	}

	/// <summary>
	/// スキルコンボ文章取得
	/// </summary>
	/// <returns>スキル文字.</returns>
	/// <param name="bInfo">Info表示かどうか.</param>
	private string GetResearchPerformanceComboText( bool bInfo = false )
	{
		// Each challenge has one counter: even means in progress, odd means cleared and waiting to
		// be claimed, and counter/2 is the stage. The stage picks the text row; column 1 is the
		// long info text and 0 the panel text. At 10 or more it returns empty, which
		// UpdateResearchPerformance shows as a master panel.
		string strRet = string.Empty;

		if( IsEndResearchPerformanceCombo() == true )
		{
			// スキル終了なので、表示はnull
		}
		else
		{
			strRet = LaboratoryConst.Text.CHALLENGE1[_player.GetResearchPerformanceCombo() / 2, bInfo ? 1 : 0];
		}
		return strRet;
	}

	/// <summary>
	/// スキル終了かどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is end research performance combo; otherwise, <c>false</c>.</returns>
	private bool IsEndResearchPerformanceCombo()
	{
		// Five stages of two counter values each.
		return ( _player.GetResearchPerformanceCombo() >= Const.RESEARCH_PERFORMANCE_COMBO_MAX );
	}

	/// <summary>
	/// スキルクリアしているか
	/// </summary>
	/// <returns><c>true</c> if this instance is cleared research performance combo; otherwise, <c>false</c>.</returns>
	private bool IsClearedResearchPerformanceCombo()
	{
		return ( ( _player.GetResearchPerformanceCombo() % 2 != 0 ) && ( IsEndResearchPerformanceCombo() == false ) );
	}

	/// <summary>
	/// 取得すべきコンボ数
	/// </summary>
	/// <returns>コンボ数.</returns>
	private int GetComboCountResearchPerformanceCombo()
	{
		// Target combo for the stage: counter 4 is stage 2 and needs RESEARCH_COMBO_BONUS[2];
		// outside the table it is 0.
		int nComboIndex = _player.GetResearchPerformanceCombo() / 2;		
		int nComboCount = 0;
		if( ( nComboIndex >= 0 ) && ( nComboIndex < Const.RESEARCH_COMBO_BONUS.Length ) )
		{
			nComboCount = Const.RESEARCH_COMBO_BONUS[ nComboIndex ];
		}
		return nComboCount;
	}

	/// <summary>
	/// スキル取得文章取得
	/// </summary>
	/// <returns>スキル文字.</returns>
	private string GetResearchPerformanceGetItemText( bool bInfo = false )
	{
		string strRet = string.Empty;
		
		if( IsEndResearchPerformanceGetItem() )
		{
			// スキル終了なので、表示はnull
		}
		else
		{
			string strMatName = GetMatNameResearchPerformanceGetItem();		// Const.ITEM_LIST_TYPESのことだけど
			int nComboCount = GetComboCountResearchPerformanceGetItem();
			string strItemName = GetItemNameResearchPerformanceGetItem();
			
			strRet = LaboratoryConst.Text.CHALLENGE2[_player.GetResearchPerformanceGetItem() / 2, bInfo ? 1 : 0];
		}
		return strRet;
	}
	
	/// <summary>
	/// スキル終了かどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is end research performance get item; otherwise, <c>false</c>.</returns>
	private bool IsEndResearchPerformanceGetItem()
	{
		// Twenty-five stages; the material cycles with each stage and the combo entry changes
		// every five stages.
		return ( _player.GetResearchPerformanceGetItem() >= Const.RESEARCH_PERFORMANCE_GETITEM_MAX );
	}
	
	/// <summary>
	/// スキルクリアしているか
	/// </summary>
	/// <returns><c>true</c> if this instance is cleared research performance get item; otherwise, <c>false</c>.</returns>
	private bool IsClearedResearchPerformanceGetItem()
	{
		return ( ( _player.GetResearchPerformanceGetItem() % 2 != 0 ) && ( IsEndResearchPerformanceGetItem() == false ) );
	}
	
	/// <summary>
	/// 取得すべきTypeのこと
	/// </summary>
	/// <returns>取得すべきType.</returns>
	private int GetMatTypeResearchPerformanceGetItem()
	{
		// Counter 12 is stage 6, and 6 mod 5 gives material 1.
		int nMatType = ( _player.GetResearchPerformanceGetItem() / 2 ) % Const.ITEM_TYPE_MAX;
		return nMatType;
	}
	
	/// <summary>
	/// 取得すべきTypeの名前
	/// </summary>
	/// <returns>取得すべきTypeの名前</returns>
	private string GetMatNameResearchPerformanceGetItem()
	{
		return Const.ITEM_LIST_TYPES[ GetMatTypeResearchPerformanceGetItem() ];
	}
	
	/// <summary>
	/// 取得すべきコンボ数
	/// </summary>
	/// <returns>コンボ数.</returns>
	private int GetComboCountResearchPerformanceGetItem()
	{
		int nMatType = ( _player.GetResearchPerformanceGetItem() / 2 ) % Const.ITEM_TYPE_MAX;
		// Counter 12 uses combo entry 1, since counter/10 steps once every five stages.
		int nComboIndex = _player.GetResearchPerformanceGetItem() / 10;	
		int nComboCount = 0;
		if( ( nComboIndex >= 0 ) && ( nComboIndex < Const.RESEARCH_COMBO_BONUS.Length ) )
		{
			nComboCount = Const.RESEARCH_COMBO_BONUS[ nComboIndex ];
		}
		return nComboCount;
	}

	/// <summary>
	/// 取得すべきアイテムのID
	/// </summary>
	/// <returns>取得すべきアイテムのID</returns>
	private int GetItemIDResearchPerformanceGetItem()
	{
		int nMatType = ( _player.GetResearchPerformanceGetItem() / 2 ) % Const.ITEM_TYPE_MAX;
		int nComboCount = GetComboCountResearchPerformanceGetItem();
		
		return _player.getResearchComboItemId( nMatType, nComboCount );
	}
	
	/// <summary>
	/// 取得すべきアイテムの名前
	/// </summary>
	/// <returns>取得すべきTypeの名前</returns>
	private string GetItemNameResearchPerformanceGetItem()
	{
		int nItemID = GetItemIDResearchPerformanceGetItem();
		string strItemName = string.Empty;
		// An unknown id gives an empty name.
		if( Item.ID( nItemID ) != null )
		{
			strItemName = Item.ID( nItemID ).name;
		}
		return strItemName;
	}

	/// <summary>
	/// スキルコンボ文章取得
	/// </summary>
	/// <returns>スキル文字.</returns>
	/// <param name="bInfo">Info表示かどうか.</param>
	private string GetResearchPerformanceLvUPText( bool bInfo = false )
	{
		string strRet = string.Empty;
		
		if( IsEndResearchPerformanceLvUP() == true )
		{
			// スキル終了なので、表示はnull
		}
		else
		{
			string strMatName = GetMatNameResearchPerformanceLvUP();		// Const.ITEM_LIST_TYPESのことだけど
			int nLvCount = GetLvCountResearchPerformanceLvUP();
			strRet = LaboratoryConst.Text.CHALLENGE3[_player.GetResearchPerformanceLvUP() / 2, bInfo ? 1 : 0];
		}
		return strRet;
	}
	
	/// <summary>
	/// スキル終了かどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is end research performance lv up; otherwise, <c>false</c>.</returns>
	private bool IsEndResearchPerformanceLvUP()
	{
		// Thirty stages; material and level index follow the same counter arithmetic as the item
		// challenge.
		return ( _player.GetResearchPerformanceLvUP() >= Const.RESEARCH_PERFORMANCE_LVUP_MAX );
	}
	
	/// <summary>
	/// スキルクリアしているか
	/// </summary>
	/// <returns><c>true</c> if this instance is cleared research performance lv up; otherwise, <c>false</c>.</returns>
	private bool IsClearedResearchPerformanceLvUP()
	{
		return ( ( _player.GetResearchPerformanceLvUP() % 2 != 0 ) && ( IsEndResearchPerformanceLvUP() == false ) );
	}
	
	/// <summary>
	/// 取得すべきTypeのこと
	/// </summary>
	/// <returns>取得すべきType.</returns>
	private int GetMatTypeResearchPerformanceLvUP()
	{
		int nMatType = ( _player.GetResearchPerformanceLvUP() / 2 ) % Const.ITEM_TYPE_MAX;
		return nMatType;
	}
	
	/// <summary>
	/// 取得すべきTypeの名前
	/// </summary>
	/// <returns>取得すべきTypeの名前</returns>
	private string GetMatNameResearchPerformanceLvUP()
	{
		return Const.ITEM_LIST_TYPES[ GetMatTypeResearchPerformanceLvUP() ];
	}
	
	/// <summary>
	/// 取得すべきコンボ数
	/// </summary>
	/// <returns>コンボ数.</returns>
	private int GetLvCountResearchPerformanceLvUP()
	{
		int nMatType = ( _player.GetResearchPerformanceLvUP() / 2 ) % Const.ITEM_TYPE_MAX;
		int nLvIndex = _player.GetResearchPerformanceLvUP() / 10;	
		// 99 when the index is past the table.
		int nLvCount = 99;
		if( ( nLvIndex >= 0 ) && ( nLvIndex < Const.RESEARCH_PERFORMANCE_LVUP_COUNT.Length ) )
		{
			nLvCount = Const.RESEARCH_PERFORMANCE_LVUP_COUNT[ nLvIndex ];
		}
		return nLvCount;
	}
	
	/// <summary>
	/// スキル1押した
	/// </summary>
	private void OnResearchPerformance1Press()
	{
		// Holding an uncleared panel shows its long text in the shared merit box, placed left,
		// center or right for panels 1, 2 and 3; empty text closes the box again.
		if( IsClearedResearchPerformanceCombo() == false )
		{
			if( m_labelMerit.transform.parent.gameObject.activeSelf == false )
			{
				// スキル中身表示させる
				m_labelMerit.transform.parent.gameObject.SetActive( true );
				Util.SetPosX( m_labelMerit.transform.parent, -180f );
				m_labelMerit.text = GetResearchPerformanceComboText( true );
				if( string.IsNullOrEmpty( m_labelMerit.text ) )
				{
					m_labelMerit.transform.parent.gameObject.SetActive( false );
				}
			}
		}
	}
	
	/// <summary>
	/// スキル1クリック
	/// </summary>
	private void OnResearchPerformance1Release()
	{
		
		// Release either hides the text box or, when cleared, pays the reward and advances the
		// counter: 5 crystals here, 3 for the item panel and 2 for the level panel.
		if( IsClearedResearchPerformanceCombo() == false )
		{
			// スキル中身表示させる
			m_labelMerit.transform.parent.gameObject.SetActive( false );
		}
		else
		{
			int nCrystal = Const.RESEARCH_PERFORMANCE_COMBO_CRYSTAL;
			GetResearchPerformanceCrystal( nCrystal );
			
			// 次のスキルに変更
			_player.ChangeNextResearchPerformanceCombo();

			Util.PlaySEofDecision();
		}
	}
	
	private void OnResearchPerformance2Press()
	{
		if( IsClearedResearchPerformanceGetItem() == false )
		{
			if( m_labelMerit.transform.parent.gameObject.activeSelf == false )
			{
				// スキル中身表示させる
				m_labelMerit.transform.parent.gameObject.SetActive( true );
				Util.SetPosX( m_labelMerit.transform.parent, 0f );
				m_labelMerit.text = GetResearchPerformanceGetItemText( true );
				if( string.IsNullOrEmpty( m_labelMerit.text ) )
				{
					m_labelMerit.transform.parent.gameObject.SetActive( false );
				}
			}
		}
	}
	
	private void OnResearchPerformance2Release()
	{
		
		if( IsClearedResearchPerformanceGetItem() == false )
		{
			// スキル中身表示させる
			m_labelMerit.transform.parent.gameObject.SetActive( false );
		}
		else
		{
			int nCrystal = Const.RESEARCH_PERFORMANCE_GETITEM_CRYSTAL;
			GetResearchPerformanceCrystal( nCrystal );
			
			// 次のスキルに変更
			_player.ChangeNextResearchPerformanceGetItem();

			Util.PlaySEofDecision();
		}
	}
	
	private void OnResearchPerformance3Press()
	{
		if( IsClearedResearchPerformanceLvUP() == false )
		{
			if( m_labelMerit.transform.parent.gameObject.activeSelf == false )
			{
				// スキル中身表示させる
				m_labelMerit.transform.parent.gameObject.SetActive( true );
				Util.SetPosX( m_labelMerit.transform.parent, 180f );
				m_labelMerit.text = GetResearchPerformanceLvUPText( true );
				if( string.IsNullOrEmpty( m_labelMerit.text ) )
				{
					m_labelMerit.transform.parent.gameObject.SetActive( false );
				}
			}
		}
	}
	
	private void OnResearchPerformance3Release()
	{
		
		if( IsClearedResearchPerformanceLvUP() == false )
		{
			// スキル中身表示させる
			m_labelMerit.transform.parent.gameObject.SetActive( false );
		}
		else
		{
			int nCrystal = Const.RESEARCH_PERFORMANCE_LVUP_CRYSTAL;
			GetResearchPerformanceCrystal( nCrystal );
			
			// 次のスキルに変更
			_player.ChangeNextResearchPerformanceLvUP();

			Util.PlaySEofDecision();
		}
	}
	
	/// <summary>
	/// 研究成果クエスト見た目
	/// </summary>
	private void UpdateResearchPerformance()
	{
		// Checks run first, so a target met this frame shows the cleared sprite in the same frame.
		CheckResearchPerformanceCombo();
		CheckResearchPerformanceGetItem();
		CheckResearchPerformanceLvUP();
		
		// 内容
		m_labelResearchPerformance[ 0 ].text = GetResearchPerformanceComboText();
		m_labelResearchPerformance[ 1 ].text = GetResearchPerformanceGetItemText();
		m_labelResearchPerformance[ 2 ].text = GetResearchPerformanceLvUPText();
		
		// 内容がnullだったら
		for( int nCnt = 0; nCnt < 3; nCnt++ )
		{
			// Empty text means the challenge has ended; the panel switches to the master sprite
			// and nothing here switches it back.
			if( string.IsNullOrEmpty( m_labelResearchPerformance[ nCnt ].text ) == true )
			{
				m_spriteResearchPerformancePanel[ nCnt ].spriteName = "MASTER_2";
			}
		}
		
		// OKボタン
		m_spriteResearchPerformanceOK[ 0 ].spriteName = ( IsClearedResearchPerformanceCombo() == true ? "ClearChallenge" : "NoClearChallenge" );
		m_spriteResearchPerformanceOK[ 1 ].spriteName = ( IsClearedResearchPerformanceGetItem() == true ? "ClearChallenge" : "NoClearChallenge" );
		m_spriteResearchPerformanceOK[ 2 ].spriteName = ( IsClearedResearchPerformanceLvUP() == true ? "ClearChallenge" : "NoClearChallenge" );
	}
	
	/// <summary>
	/// スキル
	/// </summary>
	private void CheckResearchPerformanceCombo()
	{
		if( IsClearedResearchPerformanceCombo() == false )
		{
			int nComboCount = GetComboCountResearchPerformanceCombo();
			
			// Compared with the live combo count, so reaching the target in the middle of a combo
			// is enough.
			if( m_iDropCount >= nComboCount )
			{
				_player.ChangeNextResearchPerformanceCombo();
			}
		}
	}

	/// <summary>
	/// Item id reported from outside since the last check; readable only inside this class.
	/// </summary>
	public int getItemID{ private get; set; }

	/// <summary>
	/// スキル
	/// </summary>
	private void CheckResearchPerformanceGetItem()
	{
		if( IsClearedResearchPerformanceGetItem() == false )
		{
			int nItemID = GetItemIDResearchPerformanceGetItem();
			if( nItemID == getItemID )
			{
				_player.ChangeNextResearchPerformanceGetItem();
			}
		}
		// Reset every check, so a reported id counts only for the next check.
		getItemID = -1;
	}
	
	/// <summary>
	/// スキル
	/// </summary>
	private void CheckResearchPerformanceLvUP()
	{
		if( IsClearedResearchPerformanceLvUP() == false )
		{
			int nMatType = GetMatTypeResearchPerformanceLvUP();
			
			int nLvCount = GetLvCountResearchPerformanceLvUP();
			
			// Uses saved levels, not the displayed m_iLv.
			int nLv = _player.getResearchLevel( nMatType );
			if( nLv >= nLvCount )
			{
				_player.ChangeNextResearchPerformanceLvUP();
			}
		}
	}

	// 結晶
	private void GetResearchPerformanceCrystal( int iCrystal )
	{
		// 結晶出す
		GameObject go = Instantiate(m_prefGetCrystal) as GameObject;
		// The crystal effect appears 50 units above the touch point, relative to the panel parent,
		// and the crystals are then added.
		Util.SetParent(go, m_goSkillButton.transform );
		Util.SetPos(go.transform, Util.GetUIMousePoint() - m_goSkillButton.transform.localPosition + Vector3.up*50f);

		go.GetComponent<GetCrystal>().SetCount( iCrystal );

		_player.addExCoin( iCrystal );
	}

	void OnApplicationPause(bool bPause)
	{
		// On resume, rebuilds sparkles for the time away; pausing does nothing.
		if( bPause )
		{
			
		}else
		{
			ResetTwinkle();
		}
	}
	
	/// <summary>
	/// HideBG and HideCover are called by name from tween finish events.
	/// </summary>
	void HideBG()
	{
		spriteBG.gameObject.SetActive( false );
	}
	
	void ShowBG()
	{
		spriteBG.gameObject.SetActive( true );
	}
	
	void HideCover()
	{
		spriteBGCover.gameObject.SetActive( false );
	}
	
	void ShowCover()
	{
		spriteBGCover.gameObject.SetActive( true );
	}

	public override void Initialize() 
	{
		Reinitialize();
	}
	
	public override void Reinitialize()
	{
		Init_();
	}
	
	public override void Cleanup() 
	{
		// Removes sparkle objects when the scene manager cleans up the screen.
		DeleteKirakira();
		DeleteSKira();
	}
	
	private void DeleteKirakira()
	{
		// Looks up the base on demand, so this works even before Init_ has cached it.
		if( m_goKirakiraBase == null ) m_goKirakiraBase = m_base.transform.Find( "KirakiraBase" ).gameObject;
		for( int i = 0; i < m_goKirakiraBase.transform.childCount; i++ )
			Destroy(m_goKirakiraBase.transform.GetChild(i).gameObject);
	}	
	
	private void DeleteSKira()
	{
		if( m_goSkiraBase == null ) m_goSkiraBase = m_base.transform.Find( "SkiraBase" ).gameObject;
		for( int i = 0; i < m_goSkiraBase.transform.childCount; i++ )
			Destroy(m_goSkiraBase.transform.GetChild(i).gameObject);
	}	
	
	private void DeleteCoinAnim()
	{
		if( m_goCoinBase == null ) m_goCoinBase = m_base.transform.Find( "CoinBase" ).gameObject;
		for( int i = 0; i < m_goCoinBase.transform.childCount; i++ )
			Destroy(m_goCoinBase.transform.GetChild(i).gameObject);
	}	
}

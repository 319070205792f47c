/*
 * Runs the post-dungeon result screen as a per-frame state machine. Start prepares the UI and
 * points m_funcUpdate at UpdateInit, and Update calls whichever step is current, then advances the
 * Twitter and Facebook phase machines every frame. UpdateInit totals coins, experience and
 * treasure from the finished floors and snapshots stats before and after granting experience. It
 * then grants the rewards, advances the game step, and saves. Later steps count up the totals,
 * show each character's level-up and class change, reveal the treasure list, and announce new
 * information and first-clear crystals. They finish with the back button, and the shared timer is
 * reset on every step change.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Prime31;

public class ResultMain : MainSceneBehaviour
{
	private const int GET_EXCOIN_COUNT = 10;	// 初クリア時の取得結晶数
	/// <summary>
	/// The count-up adds total / 120 + 1 per frame, using integer division. For example, 250 coins
	/// add 3 per frame and finish in 84 frames.
	/// </summary>
	private const int COUNT_ANIM_TIME = 120;	// アニメーション時の加算かかる時間(フレーム数)
	private const float SNS_LOGIN_TIMEOUT = 10.0f;	// ログインタイムアウト
	private const float LVUP_ANIM_LOOP_TIME = 1.5f;	// レベルアップアニメーションループ秒数

	// 使用するアセット
	public GameObject m_goItemListPrefab;
	public UITable m_tableItemList;
	public GameObject m_goBackButton;
	public UILabel m_labelDungeonName;
	public UILabel m_labelCoin;
	public UILabel m_labelEXP;
	public GameObject m_goLevelUp;
	public UILabel m_labelGetItemInfo;
	/// <summary>
	/// True while the item info label is faded in; it keeps OnPressed and OnReleased from starting
	/// the fade twice.
	/// </summary>
	private bool m_bInfoOpen = false;
	/// <summary>
	/// Set in UpdateInit on the first full clear and possibly again in NewInfoCheck; UpdateGetItem
	/// reads it to decide whether the crystal message step runs.
	/// </summary>
	private bool m_bClearStage = false;

	public GameObject m_goTwitterButton;	// Twitter投稿ボタン
	public GameObject m_goFacebookButton;	// Facebook投稿ボタン

	// 動作用システム系
	private CommonInfoBar commonInfoBar;
	/// <summary>
	/// The current step of the result sequence, called once per frame by Update; it is changed only
	/// through ChangeUpdateFunc, which also resets m_fUpdateTimer.
	/// </summary>
	private Util.ActionFunc m_funcUpdate;
	private float m_fUpdateTimer = 0.0f;
	private Player m_player;
	/// <summary>
	/// Kept after m_player.deleteQuest() so that NewInfoCheck can still read the quest and the
	/// reached floor later in the sequence.
	/// </summary>
	private QuestInv m_qInv;
	private int m_iGetCoin = 0;
	private int m_iShowCoin = 0;
	private int m_iGetExp = 0;
	private int m_iShowExp = 0;
	/// <summary>
	/// Both values come from m_player.noman only; every character's level-up display branches on
	/// this one pair.
	/// </summary>
	private int m_iOldLv = 0, m_iNewLv = 0;
	/// <summary>
	/// Rows are character indices 0 to 2; columns are LV, HP, ATK and DEF in the order of
	/// m_strLvUpInfo, with equipment bonuses removed.
	/// </summary>
	private int[,] m_iOldLvInfo = new int[3,4];
	private int[,] m_iNewLvInfo = new int[3,4];
	private List<Treasure> m_getTreasure;
	private string[] m_strLvUpInfo = new string[]{"LV", "HP", "ATK", "DEF"};
	/// <summary>
	/// Index of the next treasure entry to reveal; it also counts empty entries that ShowGetItem
	/// skips.
	/// </summary>
	private int m_iShowGetItemCount = 0;
	/// <summary>
	/// Set in UpdateInit and read by NewInfoCheck to choose the new-floor message and post text.
	/// </summary>
	private bool m_bNewFloor = false;
	private bool m_bNewQuest = false;
	/// <summary>
	/// Character index whose level-up is being shown; reaching 3 moves the sequence on to the item
	/// list.
	/// </summary>
	private int m_iShowLvUpCharNum = 0;

	// 画面用オブジェクト
	public UITexture m_textureBack;
	public UILabel m_labelGettingItem;
	public UILabel m_labelGettingCoin;
	public UILabel m_labelGettingEXP;
	public UILabel m_labelGOMenu;

	// レベルアップ表記系
	private UILabel m_labelLvUpInfo;
	private UILabel m_labelLvUpInfoArrow;
	private UILabel m_labelLvUpInfoOld;
	private UILabel m_labelLvUpInfoNew;
	private GameObject m_goLvUpButton;
	private UISprite m_spriteLvUpFace;
	private UISprite m_spriteLvUpMess;
	private float m_fLvUpAnimTimer = 0.0f;

	// Twitter系
	// 一応Twitterログイン画面呼び出し後すぐ次の処理に行かないようタイムアウトを10秒に設定
	private enum TWITTER_PHASE
	{
		IGNORE = 0,
		INFO,		// 情報表示
		AGREE,		// 投稿確認
		INIT,		// 初期化
		LOGIN,		// Twitterログイン
		ISLOGIN,	// ログイン確認
		POST_MESS,	// メッセージ投稿
		GET_CRYSTAL,// 結晶追加
		END_TWITTER,
	};
	/// <summary>
	/// Advanced by at most one phase per frame in UpdateTwitter; ClickTwitter can start it only
	/// from IGNORE.
	/// </summary>
	private TWITTER_PHASE m_iTwitterPhase = TWITTER_PHASE.IGNORE;
	/// <summary>
	/// Once set, later passes through POST_MESS and GET_CRYSTAL neither post nor grant a crystal.
	/// </summary>
	private bool m_bTwitterFlag;
	/// <summary>
	/// Seconds spent waiting in ISLOGIN without a logged-in session; it is cleared when the phase
	/// is entered or login succeeds.
	/// </summary>
	private float m_fTwitterTimer;

	// Facebook系
	private enum FACEBOOK_PHASE
	{
		IGNORE = 0,
		INFO,		// 情報表示
		AGREE,		// 投稿確認
		INIT,		// 初期化
		LOGIN,		// Facebookログイン
		ISLOGIN,	// ログイン確認
		/// <summary>
		/// Waits, under the same timeout, for the publish permission requested in ISLOGIN.
		/// </summary>
		CHK_PERMISSION,
		POST_MESS,	// メッセージ投稿
		GET_CRYSTAL,// 結晶追加
		END_FACEBOOK,
	};
	private FACEBOOK_PHASE m_iFacebookPhase = FACEBOOK_PHASE.IGNORE;
	private bool m_bFacebookFlag;
	private float m_fFacebookTimer;
	/// <summary>
	/// Filled only by NewInfoCheck; the POST_MESS phases send nothing while it is still empty.
	/// </summary>
	private string m_strSNS = string.Empty;
	/// <summary>
	/// Written only by the session events registered in FBInit, from the permissions of the current
	/// session.
	/// </summary>
	private bool _hasPublishPermission = false;
	// The handlers FBInit adds to the static session events; Cleanup removes them.
	private System.Action<object> m_funcFBGraph;
	private System.Action m_funcFBSession, m_funcFBReauth;

	/// <summary>
	/// Must run before m_player.addCharaExp so the snapshot holds pre-reward stats; subtracting the
	/// equipment bonuses keeps the comparison to growth from levelling only.
	/// </summary>
	private void SetOldLvInfo(){
		int iCharNum = 0;
		foreach (Character chara in m_player.characters) {
			m_iOldLvInfo[iCharNum,0] = chara.level;
			m_iOldLvInfo[iCharNum,1] = chara.hp - chara.equipHp;
			m_iOldLvInfo[iCharNum,2] = chara.atk - chara.equipAtk;
			m_iOldLvInfo[iCharNum,3] = chara.def - chara.equipDef;
			iCharNum++;
		}
	}
	/// <summary>
	/// Mirror of SetOldLvInfo, run right after the experience is added, so the two arrays differ
	/// only by that experience.
	/// </summary>
	private void SetNewLvInfo(){
		int iCharNum = 0;
		foreach (Character chara in m_player.characters) {
			m_iNewLvInfo[iCharNum,0] = chara.level;
			m_iNewLvInfo[iCharNum,1] = chara.hp - chara.equipHp;
			m_iNewLvInfo[iCharNum,2] = chara.atk - chara.equipAtk;
			m_iNewLvInfo[iCharNum,3] = chara.def - chara.equipDef;
			iCharNum++;
		}
	}
	/// <summary>
	/// Runs once on the first frame. The order matters: rewards are read from m_qInv, the old stats
	/// are snapshotted, experience is added, the new stats are snapshotted, and items are granted.
	/// The quest is deleted before the save, so everything is stored before any animation starts.
	/// </summary>
	private void UpdateInit()
	{
		m_labelGettingCoin.text = ResultConst.Text.LABEL_GETTING_COIN;
		m_labelGettingEXP.text = ResultConst.Text.LABEL_GETTING_EXP;
		m_labelGettingItem.text = ResultConst.Text.LABEL_GETTING_ITEM;
		m_labelGOMenu.text = Const.BACK_TO_MENU_CAPTION;
		// 結果初期化
		m_player = Player.instance;
		m_qInv = m_player.getCurrentQuestInv();
		m_iGetCoin = 0;
		m_iShowCoin = 0;
		m_iGetExp = 0;
		m_iShowExp = 0;
		// 獲得アイテム
		m_getTreasure = new List<Treasure>();
		m_iShowGetItemCount = 0;
		// 獲得数を計算
		for (int i = 0; i < m_qInv.endFloor; i++) {
			m_iGetCoin += m_qInv.getQuestFloor(i).coin;
			m_iGetExp += m_qInv.getQuestFloor(i).exp;
			m_getTreasure.Add(m_qInv.getQuestFloor(i).treasure);
		}
		//現在のレベルをとっておく
		m_iOldLv = m_player.noman.level;
		SetOldLvInfo();
		//レベルアップ計算
		m_player.addCharaExp(m_iGetExp);
		//現在のレベルを保存する
		m_iNewLv = m_player.noman.level;
		SetNewLvInfo();
		// 報酬計算
		m_player.addCoin(m_iGetCoin);
		// itemId takes precedence over equipId; an entry with both at zero grants nothing.
		foreach (Treasure treasure in m_getTreasure) {
			if (treasure.itemId != 0) {
				m_player.addItem(treasure.itemId, treasure.num);
			} else if (treasure.equipId != 0) {
				m_player.addEquip(treasure.equipId, treasure.num);
			}
		}
		// クエストの情報を削除
		m_player.deleteQuest();

		// クエストフロア開放
		int questID = m_qInv.quest.id;
		// Three entries of endFloor make one dungeon floor, so endFloor 7 gives 2; NewInfoCheck
		// repeats this division.
		int endFloor = m_qInv.endFloor / 3;	// ダンジョンの階数
		// Quest id 0 never unlocks floors or grants the first-clear crystals.
		if (questID != 0) {
			if (!Util.IsGameStepDungeonEnd(questID, true)) {		// 未達成の場合条件確認
				if (endFloor == Util.GetGoFloor(questID)) {	// ゲームのステップクリア条件の階層を突破しているかどうか
					Util.ChangeNextStep();		// ゲームのステップをすすめる
					m_bNewFloor = true;			// Twitter項目追記用
				}
			} else {
				// 初クリア時の結晶ゲット
				// クエストクリアチェック。(前回までクリアしていない状態)
				if (Util.IsGameStepDungeonEnd(questID, false)) {
					m_bClearStage = true;
					m_player.addExCoin(GET_EXCOIN_COUNT);		// 結晶をつける
					Util.ChangeNextStep();				// ゲームのステップをすすめる
					if (!Util.IsGameStepAllEnd()) {
						m_bNewQuest = true;					// Twitter項目追記用
					}
				}
			}
		}

		// セーブ
		m_player.saving(true);

		// 演出初期化
		m_labelCoin.text = "0";
		m_labelEXP.text = "0";

		// Hands over to the two-second pause; ChangeUpdateFunc restarts the timer from zero.
		ChangeUpdateFunc(UpdateInitWait);
	}

	// 待機
	private void UpdateInitWait()
	{
		m_fUpdateTimer += Time.deltaTime;
		if (m_fUpdateTimer > 2.0f) {
			ChangeUpdateFunc(UpdateGetCoin);
		}
	}

	// クリスタル表示
	private void UpdateGetCoin()
	{
		// A click jumps to the total; the addition below then overshoots, and the clamp that
		// follows pulls the value back.
		if (Util.IsClick()) {
			m_iShowCoin = m_iGetCoin;
		}
		// The step is always at least 1, so a total of 0 finishes on the first frame. For example,
		// 500 coins give 500 / 120 + 1 = 5 per frame, taking 100 frames.
		m_iShowCoin += Mathf.RoundToInt(m_iGetCoin / COUNT_ANIM_TIME + 1);
		
		if (m_iShowCoin >= m_iGetCoin) {
			m_iShowCoin = m_iGetCoin;
			// クリスタル更新
			commonInfoBar.RefreshCoinData();
			ChangeUpdateFunc(UpdateGetExp);
		}
		m_labelCoin.text = m_iShowCoin.ToString();
	}

	// 経験値表示
	private void UpdateGetExp()
	{
		if (Util.IsClick()) {
			m_iShowExp = m_iGetExp;
		}
		// Same stepping as the coin counter. For example, 90 experience gives 90 / 120 + 1 = 1 per
		// frame.
		m_iShowExp += Mathf.RoundToInt(m_iGetExp / COUNT_ANIM_TIME + 1);

		if (m_iShowExp >= m_iGetExp) {
			m_iShowExp = m_iGetExp;
			// 経験値更新
			commonInfoBar.RefreshExpData();
			// LV表示更新
			commonInfoBar.RefreshLVData();

			ChangeUpdateFunc(UpdatePreLvUp);
		}
		m_labelEXP.text = m_iShowExp.ToString();
	}

	// レベルアップ前の処理
	private void UpdatePreLvUp()
	{
		// メッセージ表示中は次の処理に行かない
		if (SceneManager.messageSystem.commonMessageWindow.isRunning){
			return;
		}
		// Characters 0 to 2 each pass through UpdateShowLvUpParam, UpdateShowClassChange, an
		// optional UpdateClassChange, and UpdateNextCharLvUpWait; ClickLvUpFinish then moves to
		// the next index.
		if (m_iShowLvUpCharNum < Const.CHARA_ID_MAX) {
			// Calling it with no argument hides the panel first; the indexed call below then
			// rebuilds it for the current character.
			LevelUpInit();
			if (m_iOldLv != m_iNewLv) {
				LevelUpInit(m_iShowLvUpCharNum);
				Util.PlaySEofLvUp();
				ChangeUpdateFunc(UpdateShowLvUpParam);
			}else{
				ChangeUpdateFunc(UpdateShowLvUpParam);
			}
		} else {
			ChangeUpdateFunc(UpdateGetItem);
			// アイテム一覧を表示
			// 親まで参照
			GameObject goItem = m_tableItemList.transform.parent.gameObject;
			goItem.SetActive(true);

			goItem = m_tableItemList.transform.parent.GetComponentInChildren<UISprite>().gameObject;
			// Alpha is forced to 0 at once and then faded to 1 over 0.3 seconds.
			Util.UITweenerPreBegin (TweenAlpha.Begin(goItem, 0, 0));
			Util.UITweenerPreBegin (TweenAlpha.Begin(goItem, 0.3f, 1));
		}
	}

	// パラメーター表示更新
	private void UpdateShowLvUpParam()
	{
		m_fUpdateTimer += Time.deltaTime;
		// When m_iOldLv and m_iNewLv are equal, the panel is hidden and the class-change check
		// runs at once.
		if (m_iOldLv != m_iNewLv) {
			if (Util.IsClick()) {
				m_fUpdateTimer += 2.0f;
			}
			UpdateLvUpAnim(m_iShowLvUpCharNum);
			// 1行ずつ上昇
			int iValue = Mathf.Clamp ((int)(m_fUpdateTimer / 0.3f), 0, 5);
			ShowLevelUpParam(m_iShowLvUpCharNum, iValue);
			
			if (iValue > 4) {
				ChangeUpdateFunc (UpdateShowClassChange);
			}			
		} else {
			LevelUpInit();
			ChangeUpdateFunc (UpdateShowClassChange);
		}
	}

	private void UpdateShowClassChange()
	{
		// メッセージ表示中は次の処理に行かない
		if (SceneManager.messageSystem.commonMessageWindow.isRunning){
			return;
		}
		// The new level of m_player.noman is compared with the class-change level for the current
		// character index.
		int iClassChangeLv =  Util.GetClassChangeLevel(m_iShowLvUpCharNum);
		// When the level is reached, the selection window opens and UpdateClassChange takes over.
		// It later returns here, so the check runs again after every change.
		if (m_iNewLv >= iClassChangeLv){
			ChangeUpdateFunc(UpdateClassChange);
			SceneManager.messageSystem.classChangeWindow.SetClassChangeCharacter(m_iShowLvUpCharNum);
			SceneManager.messageSystem.classChangeWindow.BeginMessageWindow();
			return;
		}else{
			ChangeUpdateFunc (UpdateNextCharLvUpWait);
		}
	}

	private void UpdateClassChange()
	{
		// Keeps the level-up sprite animation looping behind the selection window.
		if (m_iOldLv != m_iNewLv) {
			UpdateLvUpAnim(m_iShowLvUpCharNum);
		}
		// メッセージ表示中は次の処理に行かない
		if (SceneManager.messageSystem.classChangeWindow.isRunning){
			return;
		}
		int iChara = m_iShowLvUpCharNum;
		// Choosing class A passes false and any other result passes true.
		if (SceneManager.messageSystem.classChangeWindow.IsSelectResultClassA()){
			Util.SetClassChange(iChara, false);
		}else{
			Util.SetClassChange(iChara, true);
		}
		string strMessage = GetClassChangeFinishText(Util.GetClassName(iChara));
		SceneManager.messageSystem.commonMessageWindow.SetMessage(strMessage);
		SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
		SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
		// Back in UpdateShowClassChange, the sequence waits for this confirmation message to close
		// before checking the level again.
		ChangeUpdateFunc(UpdateShowClassChange);
	}

	// 次のキャラレベルアップ準備
	private void UpdateNextCharLvUpWait()
	{
		// With a level change, the panel stays on screen and the button appears, and the button
		// leads to ClickLvUpFinish. Without a level change, the sequence moves to the next
		// character immediately.
		if (m_iOldLv != m_iNewLv) {
			// 上昇し切った
			UpdateLvUpAnim(m_iShowLvUpCharNum);
			if (!m_goLvUpButton.activeSelf) {
				m_goLvUpButton.SetActive(true);
			}
		} else {
			ClickLvUpFinish();
		}
	}

	private void ClickLvUpFinish()
	{
		// Acts only from the waiting step, so button presses at any other moment are ignored.
		if (m_funcUpdate == UpdateNextCharLvUpWait) {
			ChangeUpdateFunc(UpdatePreLvUp);
			m_iShowLvUpCharNum ++; // 次のキャラクターへ
			LevelUpInit();
			commonInfoBar.RefreshLVData();
		}
	}

	// 入手アイテム表示
	private void UpdateGetItem()
	{
		// Treasure rows appear one every 0.2 seconds. Once all are shown and 0.5 seconds have
		// passed since the last one, NewInfoCheck runs once and the sequence moves on.
		m_fUpdateTimer += Time.deltaTime;

		if (Util.IsClick()) {
			// A click reveals every remaining row at once; resetting the timer makes the
			// 0.5-second wait count from this moment.
			for (int i = m_iShowGetItemCount; i < m_getTreasure.Count; i++) {
				ShowGetItem(i);
				m_iShowGetItemCount ++;
				Debug.Log("all_create");
				m_fUpdateTimer = 0.0f;
			}
			Util.PlaySEofGetItem();
		}
		if (m_fUpdateTimer > 0.2f && m_iShowGetItemCount < m_getTreasure.Count) {
			ShowGetItem(m_iShowGetItemCount);
			m_iShowGetItemCount ++;
			Debug.Log("create");
			m_fUpdateTimer = 0.0f;
			Util.PlaySEofGetItem();
		}
		if (m_iShowGetItemCount >= m_getTreasure.Count &&
		    m_fUpdateTimer > 0.5f) {
			NewInfoCheck();
			// 初クリア時は結晶取得へ
			if (m_bClearStage) {
				ChangeUpdateFunc(UpdateGetExCoin);
			} else {
				ChangeUpdateFunc(UpdatePreFinish);
			}
		}
	}

	// 結晶取得表示
	private void UpdateGetExCoin()
	{
		// メッセージ表示中は次の処理に行かない
		if (SceneManager.messageSystem.commonMessageWindow.isRunning){
			return;
		}
		
		// メッセージを表示
		string message = string.Format(ResultConst.Text.STAGECLEARBONUS,GET_EXCOIN_COUNT);
		SceneManager.messageSystem.commonMessageWindow.SetMessage(message);
		SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
		SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
		
		// クリスタル更新
		commonInfoBar.RefreshExCoinData();
		ChangeUpdateFunc(UpdatePreFinish);
	}

	// 終了前処理
	private void UpdatePreFinish()
	{
		// ボタンを表示
		if (!m_goBackButton.activeSelf) {
			m_goBackButton.SetActive(true);
		}
		ChangeUpdateFunc(UpdateFinish);
	}

	/// <summary>
	/// The final idle step; it stays in place until ClickOK changes the scene.
	/// </summary>
	private void UpdateFinish()
	{
		// 終了
	}


	/// <summary>
	/// Every step change goes through here, so each step's time checks start from zero.
	/// </summary>
	private void ChangeUpdateFunc(Util.ActionFunc func)
	{
		m_funcUpdate = func;
		m_fUpdateTimer = 0.0f;
	}

	private void ShowGetItem(int iNum)
	{
		// An index past the list does nothing. An empty entry (num 0) gets no row, but the caller
		// still advances, so each row name keeps its treasure index.
		if (m_getTreasure.Count <= iNum) {
			return;
		}

		Treasure treasure = m_getTreasure[iNum];
		if (treasure.num == 0) return;
			
		GameObject goItem = (GameObject)Instantiate(m_goItemListPrefab);
		// The two-digit name encodes the treasure index, and OnPressed decodes that index back
		// from the last two characters.
		goItem.name = string.Format("item_{0:D2}", iNum);
		goItem.transform.parent = m_tableItemList.transform;
		goItem.transform.localScale = Vector3.one;

		SetItemType (goItem, treasure);

		// ソート
		m_tableItemList.Reposition();

		// パネル情報を設定
		UILabel labelItem = goItem.transform.FindChild("Label").GetComponent<UILabel>();
		// Shows floor and sub-floor, so index 4 displays "2 - 2".
		labelItem.text = (iNum / 3 +1) + " - " + ((iNum % 3) + 1);
	}

	/// <summary>
	/// The text is rebuilt from scratch on every call, and all rows go into the arrow label; the
	/// other three labels are only cleared. Rows 1 to 4 read like "LV 5 → 6" from the two
	/// snapshots.
	/// </summary>
	private void ShowLevelUpParam(int iCharNum, int iLine = 0)
	{
		iLine = Mathf.Clamp(iLine, 0, 5);
		m_labelLvUpInfo.text = string.Empty;
		m_labelLvUpInfoArrow.text = string.Empty;
		m_labelLvUpInfoOld.text = string.Empty;
		m_labelLvUpInfoNew.text = string.Empty;
		Util.SetPosX(m_labelLvUpInfoArrow.transform, 60);
		for (int i = 1; i <= iLine; i++) {
			string infoLine;
			if (i > 4){
				int num = 0;
				// Finds the first of the three class-change levels above the character's new level
				// and stops there. For example, with levels 10, 20 and 30 and a new level of 14,
				// the result is 6.
				for (int iClassCount = 0; (iClassCount < 3) && (num == 0)  ; iClassCount ++){
					if (Const.CLASS_CHANGE_LEVEL[iClassCount] > m_iNewLvInfo[iCharNum,0]){
						num = Const.CLASS_CHANGE_LEVEL[iClassCount] - m_iNewLvInfo[iCharNum,0];
					}
				}
				if (num != 0){
					m_labelLvUpInfoArrow.text += string.Format(ResultConst.Text.NEXT_CLASS_CHANGE,num);
				}else{
					m_labelLvUpInfoArrow.text +="\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
				}
			}else{
				int iVal = i - 1;
				infoLine = m_strLvUpInfo[iVal] + " " + m_iOldLvInfo[iCharNum,iVal] + " → " + m_iNewLvInfo[iCharNum,iVal] + "\n";
				m_labelLvUpInfoArrow.text += infoLine;
			}
		}
	}

	// 新情報チェック
	private void NewInfoCheck()
	{
		// Every branch writes m_strSNS, so posts become possible once this has run. The TalkEvent
		// quest and floor are always written, but isEvent is set only for new floors and new
		// quests.
		int questID = m_qInv.quest.id;
		int endFloor = m_qInv.endFloor / 3;	// ダンジョンの階数
		if (m_bNewFloor) {
			// 新しい階層を開放
			string message = string.Format(ResultConst.Text.FIND_NEW_FLOOR, m_qInv.quest.name, endFloor + 1);
			SceneManager.messageSystem.commonMessageWindow.SetMessage(message);
			SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
			SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
			m_strSNS = string.Format(ResultConst.Text.FIND_NEW_FLOOR4SNS, m_qInv.quest.name, endFloor);
			TalkEvent.isEvent = true;
			TalkEvent.textPageNum = 0;
		} else if (m_bNewQuest) {
			// 新しいクエストを開放
			string message = string.Format(ResultConst.Text.FIND_NEW_DUNGEON, Quest.ID(questID + 1).name);
			SceneManager.messageSystem.commonMessageWindow.SetMessage(message);
			SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
			SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
			m_bClearStage = true;
			m_strSNS = string.Format(ResultConst.Text.FIND_NEW_DUNGEON4SNS, m_qInv.quest.name);
			TalkEvent.isEvent = true;
			TalkEvent.textPageNum = 0;
		} else if (endFloor == m_qInv.quest.maxFloor / 3) {
			m_strSNS = string.Format(ResultConst.Text.FIND_NEW_DUNGEON4SNS_AGAIN, m_qInv.quest.name);
		} else {
			m_strSNS = string.Format(ResultConst.Text.FIND_NEW_FLOOR4SNS_AGAIN, m_qInv.quest.name, endFloor);
		}
		TalkEvent.quest = questID;
		TalkEvent.floor = endFloor;
	}

	/// <summary>
	/// Called with -1, it only hides the panel. Called with an index, it looks up the child widgets
	/// by path and caches them for ShowLevelUpParam and UpdateLvUpAnim, so it must run before
	/// either of those. It also replays the face tweens from the start and hides the button until
	/// UpdateNextCharLvUpWait shows it.
	/// </summary>
	private void LevelUpInit(int iNum = Const.CHARA_NONE_ID)
	{
		if (iNum == Const.CHARA_NONE_ID) {
			m_goLevelUp.SetActive(false);
			return;
		}
		m_goLevelUp.SetActive(true);
		m_spriteLvUpMess = m_goLevelUp.transform.FindChild("Caption/Sprite").GetComponent<UISprite>();
		m_labelLvUpInfo = m_goLevelUp.transform.FindChild("Information").GetComponent<UILabel>();
		m_labelLvUpInfoArrow = m_goLevelUp.transform.FindChild("InformationArrow").GetComponent<UILabel>();
		m_labelLvUpInfoOld = m_goLevelUp.transform.FindChild("InformationNumOld").GetComponent<UILabel>();
		m_labelLvUpInfoNew = m_goLevelUp.transform.FindChild("InformationNumNew").GetComponent<UILabel>();
		m_spriteLvUpFace = m_goLevelUp.transform.FindChild("Face/Sprite").GetComponent<UISprite>();
		m_goLvUpButton = m_goLevelUp.transform.FindChild ("Button").gameObject;
		StartLvUpAnim(iNum);
		UpdateLvUpAnim(iNum);
		m_spriteLvUpFace.transform.parent.GetComponent<TweenAlpha> ().Play (true);
		m_spriteLvUpFace.transform.parent.GetComponent<TweenAlpha> ().Reset ();
		m_spriteLvUpFace.transform.parent.GetComponent<TweenPosition> ().Play (true);
		m_spriteLvUpFace.transform.parent.GetComponent<TweenPosition> ().Reset ();
		m_goLvUpButton.SetActive(false);
	}

	// レベルアップアニメーション開始
	private void StartLvUpAnim(int iNum)
	{
		// Index 0 and index 1 each get their own prefix, and every other index shares the third.
		string strFacePrefix = (iNum == 0 ? "n" : (iNum == 1 ? "c" : "l")) + "_lvup_face";
		string strMessPrefix = (iNum == 0 ? "n" : (iNum == 1 ? "c" : "l")) + "_lvup_mess";
		// Frame 1 is shown right away, before the one-shot animation plays through.
		m_spriteLvUpFace.spriteName = strFacePrefix + 1;
		m_spriteLvUpMess.spriteName = strMessPrefix + 1;
		Util.PlaySpriteAnim1Shot(m_spriteLvUpFace, strFacePrefix, 10);
		Util.PlaySpriteAnim1Shot(m_spriteLvUpMess, strMessPrefix, 10);
		m_fLvUpAnimTimer = 0.0f;
	}

	// レベルアップアニメーション
	private void UpdateLvUpAnim(int iNum)
	{
		// The animation restarts every 1.5 seconds, so it loops for as long as the caller keeps
		// calling this.
		m_fLvUpAnimTimer += Time.deltaTime;
		
		if (m_fLvUpAnimTimer > LVUP_ANIM_LOOP_TIME) {
			StartLvUpAnim(iNum);
		}
	}

	// OKボタン押下
	private void ClickOK()
	{
		// The tutorial step is advanced before the save, so the change is written with the rest of
		// the save.
		if (m_funcUpdate == UpdateFinish) {
			// チュートリアルフラグが立ってたら次のステップに移行させる
			if (Util.IsGameStepDungeonTutorial(false)) {
				Util.ChangeNextStep();
			}
			
			// セーブ
			m_player.saving(false);
			// メニューに戻る
			thisSceneManager.ChangeSceneMenu();
		}
	}
	
	// Twitterボタン押下
	private void ClickTwitter()
	{
		// Starting only from IGNORE stops a second press from restarting a flow already under way;
		// once END_TWITTER is reached, the flow never starts again.
		if (m_iTwitterPhase == TWITTER_PHASE.IGNORE) {
			m_iTwitterPhase = TWITTER_PHASE.INFO;
		}
	}

	// Facebookボタン押下
	private void ClickFacebook()
	{
		if (m_iFacebookPhase == FACEBOOK_PHASE.IGNORE) {
			m_iFacebookPhase = FACEBOOK_PHASE.INFO;
		}
	}

	// Twitter 処理
	private void UpdateTwitter()
	{
		// Each phase either waits on the message window or the login state, or moves on by one
		// phase per frame.
		switch(m_iTwitterPhase){
		case TWITTER_PHASE.IGNORE:	// 何もしない
			break;
		case TWITTER_PHASE.INFO:		// 情報表示
			SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.TWITTER_UPLOAD_INFO);
			SceneManager.messageSystem.commonMessageWindow.SetSelectTypeYesNo(Const.COMMON_MESS_YES, Const.COMMON_MESS_NO);
			SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
			m_iTwitterPhase = TWITTER_PHASE.AGREE;
			break;

		case TWITTER_PHASE.AGREE:		// 投稿確認
			// メッセージ表示中は次の処理に行かない
			if (SceneManager.messageSystem.commonMessageWindow.isRunning){
				break;
			}
			
			if (SceneManager.messageSystem.commonMessageWindow.IsSelectResultYES()){
				// Going offline ends the flow with a message; otherwise a window without buttons
				// stays open until POST_MESS closes it.
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					// オフラインだった
					SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.TWITTER_OFFLINE);
					SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
					SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
					// 中止
					m_iTwitterPhase = TWITTER_PHASE.IGNORE;
				}else{
					// メッセージを表示
					SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.TWITTER_UPLOAD_NOW);
					SceneManager.messageSystem.commonMessageWindow.SetSelectTypeNon();
					SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
					m_iTwitterPhase = TWITTER_PHASE.INIT;
				}
			}else{
				m_iTwitterPhase = TWITTER_PHASE.IGNORE;
			}
			break;

		case TWITTER_PHASE.INIT:		// 初期化
			TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			m_iTwitterPhase = TWITTER_PHASE.LOGIN;
			break;

		case TWITTER_PHASE.LOGIN:		// ログイン
			// Connectivity is checked a second time, because the user may have gone offline while
			// the confirmation was open.
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				// オフラインだった
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.TWITTER_OFFLINE);
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				// 中止
				m_iTwitterPhase = TWITTER_PHASE.IGNORE;
			}else{
				// ログイン
				if (!TwitterAndroid.isLoggedIn()){
					// The login dialog opens only when no session exists; ISLOGIN then polls for
					// the result.
					TwitterAndroid.showLoginDialog();
				}
				m_iTwitterPhase = TWITTER_PHASE.ISLOGIN;
				m_fTwitterTimer = 0;
			}
			break;

		case TWITTER_PHASE.ISLOGIN:  // ログインチェック
			// The timer grows only while logged out, so ten seconds without a login ends the flow
			// with an error.
			if (TwitterAndroid.isLoggedIn()){
				m_iTwitterPhase = TWITTER_PHASE.POST_MESS;
				m_fTwitterTimer = 0;
			}else{
				m_fTwitterTimer += Time.deltaTime;
			}
			// 念のためのタイムアウト
			if (m_fTwitterTimer > SNS_LOGIN_TIMEOUT){
				// ログイン状態を取れなかった
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.TWITTER_DONT_LOGIN);
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				// 中止
				m_iTwitterPhase = TWITTER_PHASE.IGNORE;
			}
			break;

		case TWITTER_PHASE.POST_MESS:		// Twitter 投稿
			// Posts only when text exists and nothing has been posted yet; the "posting" window is
			// closed either way.
			if (m_strSNS.Length != 0 && !m_bTwitterFlag){
				TwitterAndroid.postStatusUpdate(m_strSNS);
			}
			// メッセージ非表示
			SceneManager.messageSystem.commonMessageWindow.EndMessageWindow();
			m_iTwitterPhase = TWITTER_PHASE.GET_CRYSTAL;
			break;
		case TWITTER_PHASE.GET_CRYSTAL:
			if (!m_bTwitterFlag){
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.TWITTER_FINISH);
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				// インベントリ更新
				m_player.addExCoin(1);
			}
			// 終了
			m_bTwitterFlag = true;
			m_iTwitterPhase = TWITTER_PHASE.END_TWITTER;
			// 投稿ボタン無効化
			Util.SetDisableButton(m_goTwitterButton);
			break;
		}
	}

	public override void Initialize ()
	{
	}

	public override void Reinitialize ()
	{
	}

	public override void Cleanup ()
	{
		FacebookManager.graphRequestCompletedEvent -= m_funcFBGraph;
		FacebookManager.sessionOpenedEvent -= m_funcFBSession;
		FacebookManager.reauthorizationSucceededEvent -= m_funcFBReauth;
	}

	// Use this for initialization
	void Start ()
	{
		RegisterSceneManager(null);
		m_player = Player.instance;
		commonInfoBar = SceneManager.messageSystem.commonInfoBar;
		commonInfoBar.SetAutoRefreshOff();
		// Without a current quest, the scene returns to the menu, and m_funcUpdate stays null for
		// the rest of the scene.
		if( m_player.getCurrentQuestInv() == null ){
			thisSceneManager.ChangeSceneMenu();
			return;
		}

		// A near-zero duration hides the item info panel at once.
		Util.UITweenerPreBegin (TweenAlpha.Begin (m_labelGetItemInfo.panel.gameObject, 0.00001f, 0));

		// 過去の情報を消去
		foreach( Transform tr in m_tableItemList.children ){
			Destroy(tr.gameObject);
		}

		m_goBackButton.SetActive(false);

		// 投稿ボタン非表示
		m_goTwitterButton.SetActive(false);
		m_goFacebookButton.SetActive(false);

		QuestInv questInv = m_player.getCurrentQuestInv();
		m_labelDungeonName.text = " " + questInv.quest.name + " ";

		m_tableItemList.transform.parent.gameObject.SetActive(false);

		// レベルアップ非表示
		LevelUpInit();

		// 初クリア判定
		m_bClearStage = false;

		// 初期化開始
		m_funcUpdate = UpdateInit;

		// FB初期化
		FBInit();
		// 背景初期化
		int questID = Player.instance.getCurrentQuestInv().quest.id;
		// An id of 0 or below falls back to background 1; id 3 loads "DungeonBG/DungeonBG03".
		if (questID <= 0) {
			questID = 1;
		}
		string path = "DungeonBG/DungeonBG" + string.Format("{0:00}", questID);
		Texture texture = Resources.Load<Texture> (path);
		m_textureBack.mainTexture = texture;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The null guard covers the early return in Start, where no step was ever set.
		if (m_funcUpdate != null) {
			m_funcUpdate();
		}

		// Twitter系
		UpdateTwitter();
		// Facebook系
		UpdateFacebook();
	}

	public void SetItemType (GameObject obj, Treasure treasure)
	{
		Debug.Log(treasure.name);
		// The prefab must contain both child objects, named exactly as here.
		UISprite itemIcon = obj.transform.FindChild("Sprite (icon1)").GetComponent<UISprite>();
		UISprite iconFrame = obj.transform.FindChild("Sprite (icon_frame)").GetComponent<UISprite>();
		// Nonzero itemId means a material item; otherwise the entry is treated as equipment.
		// Entries with num 0 never reach here.
		if (treasure.itemId != 0 ) {
			if(treasure.item.type == Const.ITEM_TYPE_METAL){
				itemIcon.spriteName = "MetalIcon";
			}else if(treasure.item.type == Const.ITEM_TYPE_PLANT){
				itemIcon.spriteName = "PlantIcon";
			}else if(treasure.item.type == Const.ITEM_TYPE_WATER){
				itemIcon.spriteName = "WaterIcon";
			}else if(treasure.item.type == Const.ITEM_TYPE_JEWEL){
				itemIcon.spriteName = "JewelIcon";
			}else if(treasure.item.type == Const.ITEM_TYPE_VIRUS){
				itemIcon.spriteName = "VirusIcon";
			}
			iconFrame.spriteName = Util.GetRarityFrameName(treasure.item.rarity);
		} else {
			if (treasure.equip.type == Const.EQUIP_TYPE_WEAPON) {
				itemIcon.spriteName = "WeaponIcon";
			}else if(treasure.equip.type == Const.EQUIP_TYPE_ACCE){
				itemIcon.spriteName = "AccessoryIcon";
			}
			iconFrame.spriteName = Util.GetRarityFrameName(treasure.equip.rarity);
		}
		// Both sprites are scaled to 64 by 64.
		iconFrame.transform.localScale = new Vector3 (64, 64, 1);
		itemIcon.transform.localScale = iconFrame.transform.localScale;
	}

	private void UpdateFacebook()
	{
		// Follows the Twitter flow, but adds the CHK_PERMISSION phase to get publish permission
		// before posting.
		switch(m_iFacebookPhase){
		case FACEBOOK_PHASE.IGNORE:
			break;
		case FACEBOOK_PHASE.INFO:
			SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.FACEBOOK_UPLOAD_INFO);
			SceneManager.messageSystem.commonMessageWindow.SetSelectTypeYesNo(Const.COMMON_MESS_YES, Const.COMMON_MESS_NO);
			SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
			m_iFacebookPhase = FACEBOOK_PHASE.AGREE;
			break;
		case FACEBOOK_PHASE.AGREE:
			// メッセージ表示中は次の処理に行かない
			if (SceneManager.messageSystem.commonMessageWindow.isRunning){
				break;
			}
			
			if (SceneManager.messageSystem.commonMessageWindow.IsSelectResultYES()){
				if (Application.internetReachability == NetworkReachability.NotReachable) {
					// オフラインだった
					SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.FACEBOOK_OFFLINE);
					SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
					SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
					// 中止
					m_iFacebookPhase = FACEBOOK_PHASE.IGNORE;
				}else{
					// メッセージを表示
					SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.FACEBOOK_UPLOAD_NOW);
					SceneManager.messageSystem.commonMessageWindow.SetSelectTypeNon();
					SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
					m_iFacebookPhase = FACEBOOK_PHASE.INIT;
				}
			}else{
				m_iFacebookPhase = FACEBOOK_PHASE.IGNORE;
			}
			break;
		case FACEBOOK_PHASE.INIT:
			FacebookAndroid.init (true);
			m_iFacebookPhase = FACEBOOK_PHASE.LOGIN;
			break;
		case FACEBOOK_PHASE.LOGIN:		// ログイン
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				// オフラインだった
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.FACEBOOK_OFFLINE);
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				// 中止
				m_iFacebookPhase = FACEBOOK_PHASE.IGNORE;
			}else{
				// ログイン
				if (!FacebookAndroid.isSessionValid ()) {
					FacebookAndroid.login ();
				}
				m_iFacebookPhase = FACEBOOK_PHASE.ISLOGIN;
				m_fFacebookTimer = 0;
			}
			break;
		case FACEBOOK_PHASE.ISLOGIN: // ログインチェック
			bool loginState = FacebookAndroid.isSessionValid();
			if(loginState){
				// With the permission already granted, posting comes next; otherwise it is
				// requested and CHK_PERMISSION waits for the reauthorization event to set the flag.
				if (_hasPublishPermission) {
					m_iFacebookPhase = FACEBOOK_PHASE.POST_MESS;
				}else{
					string[] publish = {"publish_stream"};
					FacebookAndroid.reauthorizeWithPublishPermissions (publish, FacebookSessionDefaultAudience.Everyone);
					m_iFacebookPhase = FACEBOOK_PHASE.CHK_PERMISSION;
				}
				m_fFacebookTimer = 0;
			}else{
				m_fFacebookTimer += Time.deltaTime;
			}
			// 念のためのタイムアウト
			if (m_fFacebookTimer > SNS_LOGIN_TIMEOUT){
				// ログイン状態を取れなかった
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.FACEBOOK_DONT_LOGIN);
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				// 中止
				m_iFacebookPhase = FACEBOOK_PHASE.IGNORE;
			}
			break;
		case FACEBOOK_PHASE.CHK_PERMISSION:
			if (_hasPublishPermission){
				m_iFacebookPhase = FACEBOOK_PHASE.POST_MESS;
				m_fFacebookTimer = 0;
			}else{
				m_fFacebookTimer += Time.deltaTime;
			}
			// 念のためのタイムアウト
			if (m_fFacebookTimer > SNS_LOGIN_TIMEOUT){
				// ログイン状態を取れなかった
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.FACEBOOK_DONT_LOGIN);
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				// 中止
				m_iFacebookPhase = FACEBOOK_PHASE.IGNORE;
			}
			break;
		case FACEBOOK_PHASE.POST_MESS:		// Facebook 投稿
			// The outcome arrives later in completionHandler, which only logs it.
			if (m_strSNS.Length != 0 && !m_bFacebookFlag){
				Facebook.instance.postMessage(m_strSNS, this.completionHandler);
			}
			// メッセージ非表示
			SceneManager.messageSystem.commonMessageWindow.EndMessageWindow();
			m_iFacebookPhase = FACEBOOK_PHASE.GET_CRYSTAL;
			break;
		case FACEBOOK_PHASE.GET_CRYSTAL:
			// The flag stops a second crystal from being granted, as in the Twitter flow.
			if (!m_bFacebookFlag){
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ResultConst.Text.FACEBOOK_FINISH);
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				// インベントリ更新
				m_player.addExCoin(1);
			}
			// 終了
			m_bFacebookFlag = true;
			m_iFacebookPhase = FACEBOOK_PHASE.END_FACEBOOK;
			// 投稿ボタン無効化
			Util.SetDisableButton(m_goFacebookButton);
			break;
		}
	}

	/// <summary>
	/// Decodes the treasure index from the last two digits of the row name, so "item_12" gives 2 +
	/// 1 × 10 = 12. Equipment names get the material suffix added. The label fades in only while
	/// closed, and OnReleased fades it out again.
	/// </summary>
	public void OnPressed(ResultItem item)
	{
		int num = Int32.Parse(item.name[item.name.Length - 1] + string.Empty);
		num += Int32.Parse(item.name[item.name.Length - 2] + string.Empty) * 10;
		string infomessage = (m_getTreasure[num].itemId != 0 ? 
		               m_getTreasure[num].item.name :
		               m_getTreasure[num].equip.name + Const.EQUIP_EX_MATERIAL_NAME) + " × " + m_getTreasure[num].num;
		if (!m_bInfoOpen){
			m_labelGetItemInfo.text = infomessage;
			Util.UITweenerPreBegin (TweenAlpha.Begin (m_labelGetItemInfo.panel.gameObject, 0.2f, 1));
			m_bInfoOpen = true;
		}
	}

	public void OnReleased (ResultItem item)
	{
		// Fades out only when the label is open, which keeps press and release in pairs.
		if (m_bInfoOpen){
			Util.UITweenerPreBegin (TweenAlpha.Begin (m_labelGetItemInfo.panel.gameObject, 0.2f, 0));
			m_bInfoOpen = false;
		}
	}

	/// <summary>
	/// Builds the class-change prompt from the character name, the current class, and two candidate
	/// classes, each with its description.
	/// </summary>
	public static string GetClassChangeText(string charName, string nowClassName, string nextClass1Name, string nextClass1Info, string nextClass2Name,string nextClass2Info){
		return string.Format(ResultConst.Text.CLASSCHANGE,
		                     charName,nowClassName,nextClass1Name,nextClass1Info,nextClass2Name,nextClass2Info);
	}

	/// <summary>
	/// Builds the confirmation text that UpdateClassChange shows after a class is chosen.
	/// </summary>
	public static string GetClassChangeFinishText(string className){
		return string.Format(ResultConst.Text.CLASSCHANGE_FINISH,className);
	}

	/// <summary>
	/// Both the session-opened event and the reauthorization event recompute the permission from
	/// the current session, which the ISLOGIN and CHK_PERMISSION phases then read.
	/// </summary>
	private void FBInit()
	{
		FacebookManager.graphRequestCompletedEvent += m_funcFBGraph = ( result ) =>
		{
			Utils.logObject( result );
		};
		FacebookManager.sessionOpenedEvent += m_funcFBSession = () =>
		{
			// パーミッションを確認しとく
			this._hasPublishPermission = FacebookAndroid.getSessionPermissions().Contains( "publish_stream" );
		};
		FacebookManager.reauthorizationSucceededEvent += m_funcFBReauth = () =>
		{
			// パーミッションを確認しとく
			this._hasPublishPermission = FacebookAndroid.getSessionPermissions().Contains( "publish_stream" );
		};
	}
	
	// Callback method to receive a response when a post message job completes
	private void completionHandler ( string error, object result )
	{
		if( error != null ){
			Debug.LogError( error );
		}else{
			Utils.logObject( result );
		}
	}
}

/*
 * Shared helpers of every screen: tween and position shortcuts, sprite animation, sound effects,
 * touch input in UI coordinates, the game-step rules, class changes, tutorial talk, sorting and
 * prices. The game-step rules follow Const.DUNGEON_ADVENT_STEP and DUNGEON_FLOOR_MAX: for a
 * dungeon with advent step A and F floors, A+1 opens it, A+1+k means floor k cleared and A+1+F
 * is its end.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public static class Util
{
	public delegate void ActionFunc();

	private const float UI_ROOT_HEIGHT = 960f;		// UI 座標系の高さ
	/// <summary>
	/// This is one above CHARA_LEVEL_MAX, so no reachable level meets it. GetClassChangeLevel
	/// returns it for the top tier.
	/// </summary>
	private const int CLASS_TOP_LEVEL = Const.CHARA_LEVEL_MAX + 1;
	/// <summary>
	/// Position i is the class column of CLASS_SKILL_INFO. Tier maps positions 0, 1-2 and 3-4 to
	/// tiers 0, 1 and 2.
	/// </summary>
	private static readonly int[] CLASS_TYPES = new int[]{ 0, 10, 20, 100, 200 };	// CLASS_SKILL_INFO の並び

	//============================================================
	// トゥイーン・位置
	//============================================================

	// 前の設定（遅延・終了通知）を消して、動き方を決める
	public static T UITweenerPreBegin<T>( T tween, UITweener.Method method = UITweener.Method.Linear ) where T : UITweener
	{
		// Begin can return a tweener already on the object, so a delay or finish callback left by
		// an earlier use would otherwise carry over.
		tween.method = method;
		tween.delay = 0f;
		tween.eventReceiver = null;
		tween.callWhenFinished = null;
		return tween;
	}

	public static void SetPos( Transform t, Vector3 v3 ) { t.localPosition = v3; }
	public static void SetPosX( Transform t, float x ) { Vector3 v = t.localPosition; v.x = x; t.localPosition = v; }
	public static void SetPosY( Transform t, float y ) { Vector3 v = t.localPosition; v.y = y; t.localPosition = v; }
	public static void SetParent( GameObject go, GameObject parent ) { SetParent( go, parent.transform ); }

	public static void SetParent( GameObject go, Transform parent )
	{
		// Position and scale are reset after parenting, so the object sits at the parent's origin
		// at scale 1 wherever it was before.
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
	}

	// レアリティの枠
	public static string GetRarityFrameName( int iRarity ) { return "IconFrame" + iRarity; }

	public static void PlaySpriteAnim1Shot( UISprite sprite, string strPrefix, int iFrames )
	{
		UISpriteAnimation anim = sprite.GetComponent<UISpriteAnimation>() ?? sprite.gameObject.AddComponent<UISpriteAnimation>();
		anim.namePrefix = strPrefix;
		anim.frameCount = iFrames;
		anim.loop = false;
		anim.enabled = true;
		anim.Reset();
	}

	public static bool IsPlayingSpriteAnim( UISprite sprite )
	{
		UISpriteAnimation anim = sprite.GetComponent<UISpriteAnimation>();
		return anim != null && anim.isPlaying;
	}

	// ボタンを押せなくして薄くする
	public static void SetDisableButton( GameObject go )
	{
		Collider coll = go.GetComponent<Collider>();
		if( coll != null ) coll.enabled = false;
		// Only the object's own collider is turned off, but every widget on it and on its
		// descendants, gathered depth-first by Widgets, is faded.
		foreach( UIWidget w in Widgets( go.transform ) ) w.alpha = 0.5f;
	}

	private static List<UIWidget> Widgets( Transform t )
	{
		List<UIWidget> list = new List<UIWidget>();
		UIWidget w = t.GetComponent<UIWidget>();
		if( w != null ) list.Add( w );
		for( int i = 0; i < t.childCount; i++ ) list.AddRange( Widgets( t.GetChild( i ) ) );
		return list;
	}

	//============================================================
	// 効果音
	//============================================================
	public static void PlaySEofDecision() { PlaySE( Const.SE_ID.DECISION ); }
	public static void PlaySEofLvUp() { PlaySE( Const.SE_ID.LEVELUP ); }
	public static void PlaySEofGetItem() { PlaySE( Const.SE_ID.GETITEM ); }

	private static void PlaySE( Const.SE_ID id )
	{
		// The path uses the enum's name, so DECISION loads Sound/SE/DECISION. The clip is loaded
		// again on each call.
		AudioSource.PlayClipAtPoint( Resources.Load<AudioClip>( "Sound/SE/" + id ), Vector3.zero );
	}

	//============================================================
	// 入力（UI 座標、画面の中央が原点）
	//============================================================
	public static bool IsClick() { return Input.GetMouseButtonDown( 0 ); }
	public static bool IsPressed() { return Input.GetMouseButton( 0 ); }
	public static Vector3 GetUIMousePoint() { return ToUIPoint( Input.mousePosition ); }

	// 触れていなければ 0
	public static Vector3 GetUITouchPoint( int i )
	{
		// A touch index at or past touchCount gives the zero vector instead of reaching GetTouch.
		return i < Input.touchCount ? ToUIPoint( Input.GetTouch( i ).position ) : Vector3.zero;
	}

	private static Vector3 ToUIPoint( Vector3 v3Screen )
	{
		// The origin moves to the screen centre, and the scale maps the screen height to 960
		// units. On a 1280x1920 screen the corner (1280, 1920) becomes (640, 960), and times 0.5
		// that gives (320, 480).
		Vector3 v = v3Screen - new Vector3( Screen.width * 0.5f, Screen.height * 0.5f );
		v = v * ( UI_ROOT_HEIGHT / Screen.height );
		v.z = 0f;
		return v;
	}

	// Android のメニューキー（デバッグ用）
	public static bool IsAndroidMenuDebug() { return Input.GetKey( KeyCode.Menu ); }

	//============================================================
	// ゲームの進行
	//============================================================
	private static Const.GAME_STEP step { get { return Player.instance.gameStep; } }

	public static bool IsGameStepTutorialEnd( bool bOrLater ) { return IsStep( Const.GAME_STEP.TUTORIAL_END, bOrLater ); }
	public static bool IsGameStepCompositionTutorial( bool bOrLater ) { return IsStep( Const.GAME_STEP.COMPOSITION_TUTORIAL, bOrLater ); }
	public static bool IsGameStepDungeonTutorial( bool bOrLater ) { return IsStep( Const.GAME_STEP.DUNGEON_TUTORIAL, bOrLater ); }
	public static bool IsGameStepLaboratoryTutorial() { return IsStep( Const.GAME_STEP.LABO_TUTORIAL, false ); }

	/// <summary>
	/// The or-later test compares by the enum's order, so it relies on GAME_STEP values rising
	/// through the game.
	/// </summary>
	private static bool IsStep( Const.GAME_STEP s, bool bOrLater ) { return bOrLater ? step >= s : step == s; }

	// 最後の階が開いている段階（A+F）について
	public static bool IsGameStepDungeonEnd( int iQuest, bool bOrLater )
	{
		// With advent step 10 and 5 floors, this tests step 15, the step after floor 4 is cleared.
		return IsStep( (Const.GAME_STEP)( Const.DUNGEON_ADVENT_STEP[iQuest] + Const.DUNGEON_FLOOR_MAX[iQuest] ), bOrLater );
	}

	// 最後のダンジョンの END から
	public static bool IsGameStepAllEnd()
	{
		int q = Const.DUNGEON_ADVENT_STEP.Length - 1;
		// The last entry of DUNGEON_ADVENT_STEP counts as the final dungeon. Its end step is
		// A+1+F, and any later step also passes.
		return IsStep( (Const.GAME_STEP)( Const.DUNGEON_ADVENT_STEP[q] + 1 + Const.DUNGEON_FLOOR_MAX[q] ), true );
	}

	public static void ChangeNextStep()
	{
		if( step < Const.GAME_STEP.DUNGEON_ALL_END ) Player.instance.gameStep = step + 1;
	}

	// 行ける一番深い階
	public static int GetGoFloor( int iQuest )
	{
		// Steps past the advent step count as floors, clamped to the floor count. With A of 10 and
		// F of 5, step 13 gives 3, step 20 gives 5, and any step up to 10 gives 0.
		return Mathf.Clamp( (int)step - Const.DUNGEON_ADVENT_STEP[iQuest], 0, Const.DUNGEON_FLOOR_MAX[iQuest] );
	}

	//============================================================
	// クラス（CLASS_TYPE の値 0, 10/20, 100/200 が CLASS_SKILL_INFO の 0〜4）
	//============================================================
	private static int ClassIndex( int iClassType )
	{
		return System.Array.IndexOf( CLASS_TYPES, iClassType );
	}

	private static int Tier( int iChara )
	{
		// This is (index + 1) / 2 in integer division: 0 gives 0, 1 and 2 give 1, 3 and 4 give 2,
		// and an unknown type's -1 also gives 0.
		return ( ClassIndex( Player.instance.characters[iChara].classType ) + 1 ) / 2;
	}

	// 次の段階へ変われるレベル（最上位なら全レベルより上）
	public static int GetClassChangeLevel( int iChara )
	{
		int iTier = Tier( iChara );
		// The level comes from the next tier's CLASS_CHANGE_LEVEL entry. Past the end of the table
		// it is CLASS_TOP_LEVEL.
		return iTier + 1 < Const.CLASS_CHANGE_LEVEL.Length ? Const.CLASS_CHANGE_LEVEL[iTier + 1] : CLASS_TOP_LEVEL;
	}

	// 次の段階の 1 つ目（false）か 2 つ目（true）のクラスの番号
	public static int GetNextClassIndex( int iChara, bool bSecond )
	{
		// Tier 0 gives 1 or 2, and tier 1 gives 3 or 4. Tier 2 gives 5 or 6, which is past
		// CLASS_TYPES, and SetClassChange filters it out.
		return Tier( iChara ) * 2 + ( bSecond ? 2 : 1 );
	}

	public static void SetClassChange( int iChara, bool bSecond )
	{
		int iNext = GetNextClassIndex( iChara, bSecond );
		if( iNext <= 4 ) Player.instance.characters[iChara].classType = CLASS_TYPES[iNext];
	}

	public static void ResetClassChange( int iChara )
	{
		Player.instance.characters[iChara].classType = (int)Const.CLASS_TYPE.ELEMENTARY_CLASS;
	}

	public static string GetClassName( int iChara )
	{
		// The class index is the middle subscript and 0 is the name column. A class type not in
		// CLASS_TYPES gives -1 there, which the array access rejects with an exception.
		return Const.CLASS_SKILL_INFO[iChara, ClassIndex( Player.instance.characters[iChara].classType ), 0];
	}

	//============================================================
	// チュートリアルの会話
	//============================================================
	public static void BeginTutorialText( Const.TUTORIAL_TEXT_ID id )
	{
		// The id serves both as the talk's key and as the index into TUTORIAL_TEXT_SET.
		// EndTutorialText polls the same key.
		SceneManager.messageSystem.BeginTalk( (int)id, Const.TUTORIAL_TEXT_SET[(int)id].strText );
	}

	// プレイヤーが閉じたら true
	public static bool EndTutorialText( Const.TUTORIAL_TEXT_ID id )
	{
		// This is also true for an id whose talk was never begun, since it only asks whether that
		// talk is running.
		return !SceneManager.messageSystem.IsTalking( (int)id );
	}

	//============================================================
	// 道具
	//============================================================

	// 売値は値段の半分
	public static int GetSellPrice( int iPrice ) { return iPrice / 2; }

	// ID 順。種類を指定すればその種類を先に
	public static void SortItemID( List<ItemInv> list, int iType = -1 )
	{
		// OrderBy is stable and the list is refilled in place, so callers holding it see the new
		// order. With iType -1 every item gets key 1, and only the id counts.
		List<ItemInv> sorted = list.OrderBy( x => iType >= 0 && x.type == iType ? 0 : 1 ).ThenBy( x => x.id ).ToList();
		list.Clear();
		list.AddRange( sorted );
	}

	// ID 順、同じ ID では作成前の物が先
	public static void SortEquipID( List<EquipInv> list )
	{
		// Items equal in both id and created keep their earlier order.
		List<EquipInv> sorted = list.OrderBy( x => x.equipId ).ThenBy( x => x.created ).ToList();
		list.Clear();
		list.AddRange( sorted );
	}

	public static List<int> ShuffleListInt( List<int> list )
	{
		// This is a Fisher-Yates shuffle on a copy, so the argument is left unchanged. Range's
		// upper bound is exclusive, so j runs over 0 to i.
		List<int> ret = new List<int>( list );
		for( int i = ret.Count - 1; i > 0; i-- ) {
			int j = Random.Range( 0, i + 1 );
			int tmp = ret[i]; ret[i] = ret[j]; ret[j] = tmp;
		}
		return ret;
	}

	// 必要な研究レベルにすべて届いているか（保存されたレベルで）
	public static bool IsGotMaterialSkill( int iSkillId )
	{
		MaterialSkill skill = MaterialSkill.ID( iSkillId );
		Player p = Player.instance;
		// All five research levels must reach the skill's values. A single level that falls short
		// gives false.
		return skill.metal <= p.getResearchLevel( Const.ITEM_TYPE_METAL ) && skill.plant <= p.getResearchLevel( Const.ITEM_TYPE_PLANT )
			&& skill.water <= p.getResearchLevel( Const.ITEM_TYPE_WATER ) && skill.jewel <= p.getResearchLevel( Const.ITEM_TYPE_JEWEL )
			&& skill.virus <= p.getResearchLevel( Const.ITEM_TYPE_VIRUS );
	}
}

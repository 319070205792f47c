/*
 * The player's state, one instance for the whole game: the three characters with one party EXP,
 * coins and crystals, the material and equipment inventories with their caps, the quest under
 * way, research levels, sparkles and challenges, and the game step. PlayerData.SaveFile reads it
 * from the device store and writes it back in saving.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PlayerData;

public class Player
{
	private static Player s_instance;

	public static Player instance
	{
		get {
			// The player is created on first use: Reload makes a new object and fills it from the
			// save.
			if( s_instance == null ) Reload();
			return s_instance;
		}
	}

	// 保存データから読み直す（アプリ起動時）
	public static void Reload()
	{
		s_instance = new Player();
		// Load overwrites the constructor's defaults, and each key missing from the store falls
		// back to the default that Load gives for it.
		SaveFile.Load( s_instance );
	}

	public List<Character> characters = new List<Character>();
	public int exp;					// パーティEXP
	public int coin;
	public int exCoin;				// 結晶
	public int itemMax = 100;
	public int equipMax = 50;
	public List<ItemInv> itemInvs = new List<ItemInv>();
	public List<EquipInv> equipInvs = new List<EquipInv>();
	public int compoLevel = 1;
	public Const.GAME_STEP gameStep = Const.GAME_STEP.DUNGEON_TUTORIAL;

	// 結晶の使用累計
	public int m_iItemHaveUpConsumption;
	public int m_iEquipHaveUpConsumption;
	public int m_iTimeCrunchConsumption;

	internal QuestInv m_questInv;
	internal int[] m_iResearchExp = new int[5];
	internal int[] m_iTwinkle = new int[5];
	/// <summary>
	/// Five material types by five ranks; SaveFile writes and reads these as 25 numbers.
	/// </summary>
	internal int[,] m_iSpecialTwinkle = new int[5, 5];
	internal DateTime m_lastTwinkleTime = DateTime.Now;
	internal int[] m_iChallenge = new int[3];	// コンボ、素材取得、研究レベル

	public Player()
	{
		// One character is made for each id from 0 up to CHARA_ID_MAX - 1, so a character's list
		// index is its id, as noman relies on.
		for( int i = 0; i < Const.CHARA_ID_MAX; i++ ) characters.Add( new Character( this, i ) );
	}

	public Character noman { get { return characters[Const.CHARA_NOMAN_ID]; } }

	// パーティレベル（EXP テーブルで届いている最大のレベル）
	public int partyLevel { get { return LevelOf( Const.CHARA_EXP_TABLE, exp, Const.CHARA_LEVEL_MAX ); } }

	private static int LevelOf( int[] table, int value, int iMax )
	{
		// The table holds at each level the EXP needed to reach it. The level climbs while the
		// next level's need is within value, and it stops at iMax. With table[2] = 10 and table[3]
		// = 30, a value of 25 gives level 2.
		int lv = 1;
		while( lv < iMax && table[lv + 1] <= value ) lv++;
		return lv;
	}

	public void addCoin( int n ) { coin += n; }
	public void addExCoin( int n ) { exCoin += n; }
	/// <summary>
	/// Taking more crystals than are held leaves 0 rather than a negative count.
	/// </summary>
	public void deleteExCoin( int n ) { exCoin = Math.Max( 0, exCoin - n ); }

	public void addCharaExp( int n )
	{
		// EXP is capped at the need of the last level, so partyLevel stops at CHARA_LEVEL_MAX.
		exp = Math.Min( exp + n, Const.CHARA_EXP_TABLE[Const.CHARA_LEVEL_MAX] );
	}

	public void addItem( int id, int num )
	{
		// Each unit is its own entry, and nothing here checks itemMax.
		for( int i = 0; i < num; i++ ) itemInvs.Add( new ItemInv( id ) );
	}

	public void addEquip( int id, int num )
	{
		for( int i = 0; i < num; i++ ) equipInvs.Add( new EquipInv( id ) );
	}

	// ID ひとつにつき 1 個消す
	public void deleteItems( int[] ids )
	{
		foreach( int id in ids ) {
			int i = itemInvs.FindIndex( x => x.id == id );
			// Ids that are not held are skipped. A repeated id removes one unit each time, so {5,
			// 5} removes two units of id 5.
			if( i >= 0 ) itemInvs.RemoveAt( i );
		}
	}

	// ID ひとつにつき、誰も装備していない作成前の装備を 1 個消す
	public void deleteEquips( int[] ids )
	{
		foreach( int id in ids ) {
			// Equipment worn by a character or made by combining is never removed here;
			// deleteEquipInvs removes given objects instead.
			int i = equipInvs.FindIndex( x => x.equipId == id && x.charaId == Const.CHARA_NONE_ID && x.created != Const.EQUIP_CREATED );
			if( i >= 0 ) equipInvs.RemoveAt( i );
		}
	}

	public void deleteEquipInvs( EquipInv[] invs )
	{
		// Removal is by the object itself, not by id.
		foreach( EquipInv inv in invs ) equipInvs.Remove( inv );
	}

	// 探索中のクエスト（無ければ null）
	public QuestInv getCurrentQuestInv() { return m_questInv; }
	public void deleteQuest() { m_questInv = null; }

	// 研究
	public int getResearchLevel( int iType ) { return LevelOf( Const.RESEARCH_EXP_TABLE, m_iResearchExp[iType], Const.RESEARCH_LEVEL_MAX ); }
	public int getResearchExp( int iType ) { return m_iResearchExp[iType]; }

	public void addResearchExp( int iType, int n )
	{
		// Research EXP is capped like party EXP, at the need of the last research level.
		m_iResearchExp[iType] = Math.Min( m_iResearchExp[iType] + n, Const.RESEARCH_EXP_TABLE[Const.RESEARCH_LEVEL_MAX] );
	}

	// 研究成果ひとつのコイン：その研究所のレベルと同じ
	public int getResearchCoin( int iType ) { return getResearchLevel( iType ); }

	// コンボ数に応じたその種類の素材（LaboratoryConst.Text.CHALLENGE2 の並び）。表に無いコンボは 0
	public int getResearchComboItemId( int iType, int iCombo )
	{
		int iTier = Array.IndexOf( Const.RESEARCH_COMBO_BONUS, iCombo );
		// The tier is where the combo stands in RESEARCH_COMBO_BONUS, and the ids run in blocks of
		// ITEM_TYPE_MAX per tier, from 1. If ITEM_TYPE_MAX were 5, tier 1 and type 2 would give id
		// 8.
		return iTier < 0 ? Const.ITEM_BLANK_ID : iTier * Const.ITEM_TYPE_MAX + iType + 1;
	}

	// 研究成果（キラキラ）
	public int GetTwinkleCount( int iType ) { return m_iTwinkle[iType]; }

	// 増えたときは時刻も記録する
	public void AddTwinkle( int iType, int n )
	{
		// The count never goes below zero, and the time is recorded only when the count grows.
		m_iTwinkle[iType] = Math.Max( 0, m_iTwinkle[iType] + n );
		if( n > 0 ) SetLastTwinkleTime();
	}

	public void ResetTwinkle()
	{
		Array.Clear( m_iTwinkle, 0, m_iTwinkle.Length );
		// Array.Clear empties all 25 cells of the two-dimensional array; the last twinkle time is
		// kept.
		Array.Clear( m_iSpecialTwinkle, 0, m_iSpecialTwinkle.Length );
	}

	public int GetSpecialTwinkle( int iType, int iRank ) { return m_iSpecialTwinkle[iType, iRank]; }
	public void AddSpecialTwinkle( int iType, int iRank, int n ) { m_iSpecialTwinkle[iType, iRank] = Math.Max( 0, m_iSpecialTwinkle[iType, iRank] + n ); }
	public DateTime GetLastTwinkleTime() { return m_lastTwinkleTime; }
	public void SetLastTwinkleTime() { m_lastTwinkleTime = DateTime.Now; }

	// 研究の実績：偶数は挑戦中、奇数は達成済み
	public int GetResearchPerformanceCombo() { return m_iChallenge[0]; }
	public int GetResearchPerformanceGetItem() { return m_iChallenge[1]; }
	public int GetResearchPerformanceLvUP() { return m_iChallenge[2]; }
	/// <summary>
	/// Each call moves one step, so from 0 the first call marks the first challenge as achieved (1)
	/// and the next starts the second (2).
	/// </summary>
	public void ChangeNextResearchPerformanceCombo() { m_iChallenge[0]++; }
	public void ChangeNextResearchPerformanceGetItem() { m_iChallenge[1]++; }
	public void ChangeNextResearchPerformanceLvUP() { m_iChallenge[2]++; }

	// 保存。bFlush ならすぐにファイルへ書く
	public void saving( bool bFlush )
	{
		// Save only puts the values into PlayerPrefs; PlayerPrefs.Save writes them to disk now
		// instead of when Unity would otherwise write them.
		SaveFile.Save( this );
		if( bFlush ) PlayerPrefs.Save();
	}
}

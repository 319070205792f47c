/*
 * The player's saved records: how Player is written to the device store (PlayerPrefs) and read
 * back, one key per line. README gives the keys, so a save can be written by hand.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PlayerData
{
	public static class SaveFile
	{
		/// <summary>
		/// The invariant culture keeps the written time readable by Load on any device locale.
		/// </summary>
		private const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

		public static void Load( Player p )
		{
			// A key missing from the store reads as 0, so a fresh store starts at step 0 with no
			// coins; compoLevel and the two caps fall back to 1 and to Player's own defaults.
			p.gameStep = (Const.GAME_STEP)PlayerPrefs.GetInt( "step" );
			p.coin = PlayerPrefs.GetInt( "coin" );
			p.exCoin = PlayerPrefs.GetInt( "crystal" );
			p.exp = PlayerPrefs.GetInt( "exp" );
			p.compoLevel = PlayerPrefs.GetInt( "compoLevel", 1 );
			p.itemMax = PlayerPrefs.GetInt( "itemMax", p.itemMax );
			p.equipMax = PlayerPrefs.GetInt( "equipMax", p.equipMax );
			int[] classes = Ints( "class", 3 );
			for( int i = 0; i < p.characters.Count; i++ ) p.characters[i].classType = classes[i];
			// The items are a comma list of ids with one entry per unit; a missing key gives no
			// items.
			foreach( string s in List( "items", ',' ) ) p.itemInvs.Add( new ItemInv( int.Parse( s ) ) );
			foreach( string s in List( "equips", ',' ) ) {
				// Each equipment entry has eight slash fields, and missing fields read as 0.
				int[] f = Parse( s, '/', 8 );
				EquipInv inv = new EquipInv( f[0] );
				// An entry with no slash holds only the id, so it is read as worn by no one rather
				// than by the character of id 0.
				inv.charaId = s.Contains( "/" ) ? f[1] : Const.CHARA_NONE_ID;
				inv.created = f[2];
				inv.equipped = f[3] != 0;
				inv.exState = f[4]; inv.exStatePow = f[5]; inv.exElement = f[6]; inv.exElementPow = f[7];
				p.equipInvs.Add( inv );
			}
			// Save writes an empty quest string when there is no quest, so only a non-empty one
			// brings a quest back.
			if( PlayerPrefs.GetString( "quest" ).Length > 0 ) {
				p.m_questInv = new QuestInv();
				p.m_questInv.quest = Quest.ID( PlayerPrefs.GetInt( "quest" ) );
				// The rooms are separated by semicolons, each written as
				// coin/exp/itemId/equipId/num.
				foreach( string s in List( "questRooms", ';' ) ) {
					int[] f = Parse( s, '/', 5 );
					QuestFloor floor = new QuestFloor { coin = f[0], exp = f[1] };
					floor.treasure.itemId = f[2]; floor.treasure.equipId = f[3]; floor.treasure.num = f[4];
					p.m_questInv.floors.Add( floor );
				}
			}
			p.m_iResearchExp = Ints( "research", 5 );
			p.m_iTwinkle = Ints( "twinkle", 5 );
			int[] special = Ints( "specialTwinkle", 25 );
			// The 25 numbers are read row by row: entry 7 goes to type 1 and rank 2, matching the
			// order in which Save writes them.
			for( int i = 0; i < 25; i++ ) p.m_iSpecialTwinkle[i / 5, i % 5] = special[i];
			DateTime t;
			// A missing or unreadable time keeps the DateTime.Now set when the Player was made.
			if( DateTime.TryParseExact( PlayerPrefs.GetString( "twinkleTime" ), TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out t ) ) {
				p.m_lastTwinkleTime = t;
			}
			p.m_iChallenge = Ints( "challenge", 3 );
			int[] used = Ints( "consumption", 3 );
			p.m_iItemHaveUpConsumption = used[0];
			p.m_iEquipHaveUpConsumption = used[1];
			p.m_iTimeCrunchConsumption = used[2];
		}

		public static void Save( Player p )
		{
			PlayerPrefs.SetInt( "step", (int)p.gameStep );
			PlayerPrefs.SetInt( "coin", p.coin );
			PlayerPrefs.SetInt( "crystal", p.exCoin );
			PlayerPrefs.SetInt( "exp", p.exp );
			PlayerPrefs.SetInt( "compoLevel", p.compoLevel );
			PlayerPrefs.SetInt( "itemMax", p.itemMax );
			PlayerPrefs.SetInt( "equipMax", p.equipMax );
			PlayerPrefs.SetString( "class", string.Join( ",", p.characters.ConvertAll( c => c.classType ) ) );
			PlayerPrefs.SetString( "items", string.Join( ",", p.itemInvs.ConvertAll( x => x.id ) ) );
			PlayerPrefs.SetString( "equips", string.Join( ",", p.equipInvs.ConvertAll( x => string.Join( "/",
				x.equipId, x.charaId, x.created, x.equipped ? 1 : 0, x.exState, x.exStatePow, x.exElement, x.exElementPow ) ) ) );
			QuestInv q = p.m_questInv;
			// No quest is written as an empty string, which is the case Load checks for.
			PlayerPrefs.SetString( "quest", q == null ? string.Empty : q.quest.id.ToString() );
			PlayerPrefs.SetString( "questRooms", q == null ? string.Empty : string.Join( ";", q.floors.ConvertAll( f => string.Join( "/",
				f.coin, f.exp, f.treasure.itemId, f.treasure.equipId, f.treasure.num ) ) ) );
			PlayerPrefs.SetString( "research", string.Join( ",", p.m_iResearchExp ) );
			PlayerPrefs.SetString( "twinkle", string.Join( ",", p.m_iTwinkle ) );
			List<int> special = new List<int>();
			// foreach walks a two-dimensional array row by row, the same order Load uses.
			foreach( int n in p.m_iSpecialTwinkle ) special.Add( n );
			PlayerPrefs.SetString( "specialTwinkle", string.Join( ",", special ) );
			PlayerPrefs.SetString( "twinkleTime", p.m_lastTwinkleTime.ToString( TIME_FORMAT, CultureInfo.InvariantCulture ) );
			PlayerPrefs.SetString( "challenge", string.Join( ",", p.m_iChallenge ) );
			PlayerPrefs.SetString( "consumption", string.Join( ",", p.m_iItemHaveUpConsumption, p.m_iEquipHaveUpConsumption, p.m_iTimeCrunchConsumption ) );
		}

		private static string[] List( string key, char sep )
		{
			// Empty entries and spaces are dropped, so "1, ,2" gives "1" and "2", and a missing
			// key gives an empty array.
			return PlayerPrefs.GetString( key ).Split( sep, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries );
		}

		// 足りない項目は 0
		private static int[] Parse( string s, char sep, int iCount )
		{
			int[] ret = new int[iCount];
			string[] parts = s.Split( sep );
			// Fields past iCount are ignored and blank fields stay 0: "3//7" split on slashes into
			// 4 gives 3, 0, 7, 0.
			for( int i = 0; i < iCount && i < parts.Length; i++ ) if( parts[i].Trim().Length > 0 ) ret[i] = int.Parse( parts[i].Trim() );
			return ret;
		}

		private static int[] Ints( string key, int iCount )
		{
			// A missing key reads as "0", so the result is all zeros.
			return Parse( PlayerPrefs.GetString( key, "0" ), ',', iCount );
		}
	}
}

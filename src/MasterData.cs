/*
 * Master data read from the CSV files under Const.CSV_FOLDER_PATH: materials (Item), equipment
 * (Equip), quests (Quest) and material skills (MaterialSkill). Each file has a header line, then
 * one row per id: the row index is the id (Const.DB_COLUMN_INDEX_TO_ID) and row 0 is the blank
 * entry.
 */
using System;
using System.Collections.Generic;
using System.IO;

public static class MasterTable
{
	// 表を読む（見出し行は除く）。行の番号が ID
	public static List<T> Load<T>( string strName, Func<string[], T> read )
	{
		List<T> list = new List<T>();
		string path = Path.Combine( AppContext.BaseDirectory, Const.CSV_FOLDER_PATH, strName + ".csv" );
		string[] lines = File.ReadAllLines( path );
		for( int i = 1; i < lines.Length; i++ ) {
			if( lines[i].Trim().Length > 0 ) list.Add( read( lines[i].Split( ',' ) ) );
		}
		return list;
	}

	public static int Int( string[] row, int iColumn )
	{
		return iColumn < row.Length && row[iColumn].Trim().Length > 0 ? int.Parse( row[iColumn].Trim() ) : 0;
	}
}

// 素材と装備に共通の列：id, name, type, rarity, price, hp, atk, def, fire, ice, light, dark
public class StatusData
{
	public int id, type, rarity, price, hp, atk, def, fire, ice, light, dark;
	public string name;

	protected static T Read<T>( string[] r ) where T : StatusData, new()
	{
		return new T {
			id = MasterTable.Int( r, 0 ), name = r[1], type = MasterTable.Int( r, 2 ), rarity = MasterTable.Int( r, 3 ),
			price = MasterTable.Int( r, 4 ), hp = MasterTable.Int( r, 5 ), atk = MasterTable.Int( r, 6 ), def = MasterTable.Int( r, 7 ),
			fire = MasterTable.Int( r, 8 ), ice = MasterTable.Int( r, 9 ), light = MasterTable.Int( r, 10 ), dark = MasterTable.Int( r, 11 ),
		};
	}
}

// 素材
public class Item : StatusData
{
	private static List<Item> s_list;

	// 無い ID は null
	public static Item ID( int id )
	{
		s_list = s_list ?? MasterTable.Load( "Item", Read<Item> );
		return id >= 0 && id < s_list.Count ? s_list[id] : null;
	}
}

// 装備
public class Equip : StatusData
{
	private static List<Equip> s_list;

	// 無い ID は null
	public static Equip ID( int id )
	{
		s_list = s_list ?? MasterTable.Load( "Equip", Read<Equip> );
		return id >= 0 && id < s_list.Count ? s_list[id] : null;
	}
}

// クエスト。maxFloor は部屋の数（1 階 3 部屋）
public class Quest
{
	public int id, maxFloor;
	public string name;

	private static List<Quest> s_list;

	// 無い ID は null
	public static Quest ID( int id )
	{
		s_list = s_list ?? MasterTable.Load( "Quest", r => new Quest { id = MasterTable.Int( r, 0 ), name = r[1], maxFloor = MasterTable.Int( r, 2 ) } );
		return id >= 0 && id < s_list.Count ? s_list[id] : null;
	}
}

// 素材スキル。metal から virus はそれぞれの必要研究レベル（0 は不要）
public class MaterialSkill
{
	public int id, type, sp, metal, plant, water, jewel, virus;
	public string name, captionOnPow;

	private static List<MaterialSkill> s_list;

	// 表の外は ID 0 の空スキル
	public static MaterialSkill ID( int id )
	{
		s_list = s_list ?? MasterTable.Load( "MaterialSkill", r => new MaterialSkill {
			id = MasterTable.Int( r, 0 ), name = r[1], type = MasterTable.Int( r, 2 ), sp = MasterTable.Int( r, 3 ),
			metal = MasterTable.Int( r, 4 ), plant = MasterTable.Int( r, 5 ), water = MasterTable.Int( r, 6 ),
			jewel = MasterTable.Int( r, 7 ), virus = MasterTable.Int( r, 8 ), captionOnPow = r[9],
		} );
		return id > 0 && id < s_list.Count ? s_list[id] : s_list[0];
	}
}

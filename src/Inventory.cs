/*
 * What the player owns or brings back: one unit of a material (ItemInv) or of equipment
 * (EquipInv), the quest under way with its cleared rooms (QuestInv, QuestFloor) and a room's
 * treasure (Treasure). Names, types, rarities and prices come from the master data.
 */
using System.Collections.Generic;

public class ItemInv
{
	public int id;

	public ItemInv( int iId ) { id = iId; }

	public Item item { get { return Item.ID( id ); } }
	public int type { get { return item.type; } }
	public int price { get { return item.price; } }
	public int rarity { get { return item.rarity; } }
}

public class EquipInv
{
	public int equipId;
	public int charaId = Const.CHARA_NONE_ID;		// 装備しているキャラ（-1 は誰も）
	public int created = Const.EQUIP_NOT_CREATED;	// 合成で作った物か
	public bool equipped;							// 一度でも装備したか
	public int exState, exStatePow, exElement, exElementPow;	// 拡張能力とその強さ

	public EquipInv( int iId ) { equipId = iId; }

	public Equip equip { get { return Equip.ID( equipId ); } }
	public int type { get { return equip.type; } }
	public int rarity { get { return equip.rarity; } }
	public int price { get { return equip.price; } }
}

public class Treasure
{
	public int itemId, equipId, num;

	public Item item { get { return Item.ID( itemId ); } }
	public Equip equip { get { return Equip.ID( equipId ); } }
	public string name
	{
		get {
			if( itemId != 0 ) return item.name;
			return equipId != 0 ? equip.name : Const.TREASURE_BLANK_NAME;
		}
	}
}

// 攻略した部屋ひとつ
public class QuestFloor
{
	public int coin, exp;
	public Treasure treasure = new Treasure();
}

public class QuestInv
{
	public Quest quest;
	public List<QuestFloor> floors = new List<QuestFloor>();

	// 攻略した部屋の数（1 階 3 部屋）
	public int endFloor { get { return floors.Count; } }
	public QuestFloor getQuestFloor( int i ) { return floors[i]; }
}

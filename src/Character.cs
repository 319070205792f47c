/*
 * One of the three party characters. Every character has the party's level; hp, atk and def are
 * its own table value at that level plus what it wears. The class is a Const.CLASS_TYPE value.
 */
using System.Collections.Generic;

public class Character
{
	private Player m_player;
	public int id;
	public int classType = (int)Const.CLASS_TYPE.ELEMENTARY_CLASS;

	public Character( Player player, int iId )
	{
		m_player = player;
		id = iId;
	}

	public int level { get { return m_player.partyLevel; } }
	public int hp { get { return Table( Const.CHARA_NOMAN_HP_TABLE, Const.CHARA_CELIS_HP_TABLE, Const.CHARA_LILY_HP_TABLE ) + equipHp; } }
	public int atk { get { return Table( Const.CHARA_NOMAN_ATK_TABLE, Const.CHARA_CELIS_ATK_TABLE, Const.CHARA_LILY_ATK_TABLE ) + equipAtk; } }
	public int def { get { return Table( Const.CHARA_NOMAN_DEF_TABLE, Const.CHARA_CELIS_DEF_TABLE, Const.CHARA_LILY_DEF_TABLE ) + equipDef; } }

	// 装備している物の合計
	public int equipHp { get { int n = 0; foreach( Equip e in Worn() ) n += e.hp; return n; } }
	public int equipAtk { get { int n = 0; foreach( Equip e in Worn() ) n += e.atk; return n; } }
	public int equipDef { get { int n = 0; foreach( Equip e in Worn() ) n += e.def; return n; } }

	private int Table( int[] noman, int[] celis, int[] lily )
	{
		int[] table = id == Const.CHARA_NOMAN_ID ? noman : ( id == Const.CHARA_CELIS_ID ? celis : lily );
		return table[level];
	}

	private List<Equip> Worn()
	{
		List<Equip> list = new List<Equip>();
		foreach( EquipInv inv in m_player.equipInvs ) if( inv.charaId == id ) list.Add( inv.equip );
		return list;
	}
}

/*
 * Shows one material slot of the combining screen. A slot can be blanked, primed to expect a
 * material kind with a placeholder label and icon, or filled with an actual item, whose name,
 * nonzero stat bonuses and rarity frame replace the placeholder. Child widgets are looked up in
 * Start, so the setters work only after Start has run. SetItemData runs SetItemType first, so the
 * kind icon comes from the item while its label is overwritten by the item name.
 */
using UnityEngine;

public class CompoMaterial : MonoBehaviour {

	public int iType = 0;
	private UILabel m_labelName = null;
	private UILabel m_labelParam = null;
	private UISprite m_spriteIcon = null;
	private UISprite m_spriteFrame = null;
	public ItemInv m_itemInv = null;

	// Use this for initialization
	void Start(){
		m_labelName = transform.FindChild( "MaterialName" ).GetComponent<UILabel>();
		m_labelParam = transform.FindChild( "MaterialParam" ).GetComponent<UILabel>();
		m_spriteIcon = transform.FindChild( "MaterialIcon" ).GetComponent<UISprite>();
		m_spriteFrame = transform.FindChild( "MaterialIconFrame" ).GetComponent<UISprite>();
		InitData();
	}
	
	// Update is called once per frame
	void Update () {
	}

	// 初期化
	public void InitData() {
		// Resets the slot to the empty look, the rarity-0 frame and no item. SetItemType calls
		// this first, so a kind matching no branch below leaves the slot blank.
		m_labelName.text = string.Empty;
		m_labelParam.text = string.Empty;
		m_spriteIcon.spriteName = "BlankIcon";
		m_spriteFrame.spriteName = Util.GetRarityFrameName(0);
		m_itemInv = null;
	}

	// 入力希望の素材タイプ指定
	public void SetItemType(int iType) {
		InitData();
		this.iType = iType;
		// 金属
		if( iType == Const.ITEM_TYPE_METAL ) {
			m_labelName.text = "(金屬)";
			m_spriteIcon.spriteName = "MetalIcon";
		}
		// 植物
		else if( iType == Const.ITEM_TYPE_PLANT ) {
			m_labelName.text = "(植物)";
			m_spriteIcon.spriteName = "PlantIcon";
		}
		// 液体
		else if( iType == Const.ITEM_TYPE_WATER ) {
			m_labelName.text = "(液體)";
			m_spriteIcon.spriteName = "WaterIcon";
		}
		// 宝石
		else if( iType == Const.ITEM_TYPE_JEWEL ) {
			m_labelName.text = "(寶石)";
			m_spriteIcon.spriteName = "JewelIcon";
		}
		// 病素
		else if( iType == Const.ITEM_TYPE_VIRUS ) {
			m_labelName.text = "(病毒)";
			m_spriteIcon.spriteName = "VirusIcon";
		}
	}

	// 素材アイテムを指定
	public void SetItemData(ItemInv inv) {
		SetItemType(inv.item.type);
		m_itemInv = inv;
		m_labelName.text = inv.item.name;
		// Zero stats add nothing, so a material with only atk -3 and fire 2 shows two lines: ATK-3
		// and 火+2.
		m_labelParam.text =
			GetItemText( "HP", inv.item.hp ) +
			GetItemText( "ATK", inv.item.atk ) +
			GetItemText( "DEF", inv.item.def ) +
			GetItemText( "火", inv.item.fire ) +
			GetItemText( "冰", inv.item.ice ) +
			GetItemText( "光", inv.item.light ) +
			GetItemText( "闇", inv.item.dark );
		SetRarity( inv.rarity );
	}
	
	// パラメータ文字列を取得
	private string GetItemText( string str, int i ) {
		if( i == 0 ) {
			return string.Empty;
		}
		return str + ( i > 0 ? "+" : "-" ) + Mathf.Abs( i ) + "\n";
	}
	
	// 素材のレアリティを設定
	public void SetRarity( int iRarity ) {
		m_spriteFrame.spriteName = Util.GetRarityFrameName( iRarity );
	}
}

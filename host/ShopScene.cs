/*
 * The shop scene: six buttons, each a collider with its label and back sprite (four also with a
 * crystal icon that Start nudges), and the two shopkeepers, each a button with its sprite.
 */
using UnityEngine;

public static partial class Scenes
{
	private static GameObject BuildShop()
	{
		ShopMain shop = Screen<ShopMain>( "Shop" );
		GameObject go = shop.gameObject;
		shop.labelEquipSell = ShopButton( go, "EquipSell", "ClickWeaponSell", -150, 100, null );
		shop.labelMaterialSell = ShopButton( go, "MaterialSell", "ClickItemSell", -150, -20, null );
		shop.labelEquipMaxUp = ShopButton( go, "EquipMaxUp", "ClickEquipHaveUp", 150, 100, s => shop.spriteEquipMaxUp = s );
		shop.labelMaterialMaxUp = ShopButton( go, "MaterialMaxUp", "ClickItemHaveUp", 150, -20, s => shop.spriteMaterialMaxUp = s );
		shop.labelReClassChange = ShopButton( go, "ReClassChange", "ClickClassChangeReset", 150, -140, s => shop.spriteReClassChange = s );
		shop.labelBuyCrystal = ShopButton( go, "BuyCrystal", "ClickExCoinBuy", 0, -300, s => shop.spriteBuyCrystal = s );
		Sprite( "Sprite", Button( "NPC1", go, go, "OnNPC1", 150, 300 ), "ShopNPC1" );
		Sprite( "Sprite", Button( "NPC2", go, go, "OnNPC2", -150, 300 ), "ShopNPC2" );
		return go;
	}

	private static UILabel ShopButton( GameObject parent, string strName, string strFunction, float x, float y, System.Action<UISprite> setIcon )
	{
		GameObject button = Button( strName, parent, parent, strFunction, x, y );
		Sprite( "Back", button, "ButtonBack" );
		if( setIcon != null ) setIcon( Sprite( "Icon", button, "CrystalIcon", -60, 0 ) );
		return Label( "Label", button );
	}
}

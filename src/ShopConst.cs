/*
 * Holds the shop screen's scene id and title, and the crystal costs and caps for raising equipment
 * and material capacity and for changing class. It also holds the button, confirmation and sell
 * texts. The info texts are static strings concatenated from the constants below. Those constants
 * are inlined by the compiler, so the texts show the current cost, step and cap.
 */
using UnityEngine;

public class ShopConst
{
	public class Text
	{
		public static string EQUIP_MAX_UP_BUTTON    = "增加能持有的\n裝備數量\n  ×" + EQUIP_MAX_UP_COST; 
		public static string MATERIAL_MAX_UP_BUTTON = "增加能持有的\n素材數量\n  ×" + MATERIAL_MAX_UP_COST; 
		public static string CLASS_RECHANGE_BUTTON  = "更改階級變換\n  ×" + CLASS_RECHANGE_COST; 
		
		/// <summary>
		/// With the current values this reads: use 10 crystals, raise the equipment cap by 10, at
		/// most 150.
		/// </summary>
		public static string EQUIP_MAX_UP_INFO    = "使用" + EQUIP_MAX_UP_COST  + "個結晶\n\n可將裝備的最大持有數量\n增加" + EQUIP_MAX_UP_NUM  + "。\n\n(最多可增加至" + ShopConst.MAX_EQUIP_TOTES + "個)\n\n要使用結晶嗎？";
		public static string MATERIAL_MAX_UP_INFO = "使用" + MATERIAL_MAX_UP_COST + "個結晶\n\n可將素材的最大持有數量\n增加" + MATERIAL_MAX_UP_NUM + "。\n\n(最多可增加至" + MAX_MATERIAL_TOTES + "個)\n\n要使用結晶嗎？";
		public static string CLASS_RECHANGE_INFO  = "使用" + CLASS_RECHANGE_COST + "個結晶\n\n可以修改\n目前的階級。\n\n要使用結晶嗎？";

		public const string EQUIP_SELL_BUTTON       = "變賣裝備";
		public const string MATERIAL_SELL_BUTTON    = "變賣素材";
		public const string BUY_CRYSTAL_BUTTON      = "購買結晶 ";
		public const string EQUIP_DONT_MAX_UP       = "已達上限，無法再增加\n\n所持裝備數量。";
		/// <summary>
		/// The 10 and 20 here are literals that match EQUIP_MAX_UP_NUM and MATERIAL_MAX_UP_NUM only
		/// while those stay 10 and 20; {0} and {1} are the old and new cap.
		/// </summary>
		public const string EQUIP_MAX_UP_FINISH     = "裝備的最大持有數量\n\n已增加10。\n\n{0}個 → {1}個";
		public const string MATERIAL_DONT_MAX_UP    = "已達上限，無法再增加\n\n所持素材數量。";
		public const string MATERIAL_MAX_UP_FINISH  = "素材的最大持有數量\n\n已增加20。\n\n{0}個 → {1}個";
		public const string DONT_CLASS_RECHANGE_YET = "達到一定等級後\n將進行階級變換。\n\n階級變換後，\n\n可以再次\n修改階級。";
		public const string DONT_CLASS_RECHANGE_QUESTNOW = "探索進行中\n\n無法進行階級變換。";

	}
	//画面ID
	public const int SCENE_ID = 6;
	public const string SCENE_NAME = "Shop";	 
	public const string SCENE_TITLE = "ショップ";	 

	/// <summary>
	/// The material cap grows by 20 per 10 crystals up to 300; the equipment cap grows by 10 per 10
	/// crystals up to 150.
	/// </summary>
	public const int MAX_MATERIAL_TOTES = 300; 
	public const int MATERIAL_MAX_UP_NUM = 20; 
	public const int MATERIAL_MAX_UP_COST = 10; 
	
	public const int MAX_EQUIP_TOTES = 150; 
	public const int EQUIP_MAX_UP_NUM = 10; 
	public const int EQUIP_MAX_UP_COST = 10; 
	
	public const int CLASS_RECHANGE_COST = 10; 
	
	/// <summary>
	/// The three formats are the select, confirm and done stages of a sale, each with its own
	/// answer labels; {0} to {2} are filled in by the caller.
	/// </summary>
	public const string SELL_ITEM_FORMAT1 = "選擇的道具\n\n{0} {1} {2}可以變賣";
	public const string SELL_ITEM_ANSWER1_OK = "確認";
	public const string SELL_ITEM_FORMAT2 = "確定要變賣\n\n選擇的道具？";
	public const string SELL_ITEM_ANSWER2_YES = "Yes";
	public const string SELL_ITEM_ANSWER2_NO = "No";
	public const string SELL_ITEM_FORMAT3 = "選擇的道具\n\n變賣完成";
	public const string SELL_ITEM_ANSWER3_OK = "確認";
}

/*
 * The quest result scene: the dungeon name, the coin and EXP counters with their captions, the
 * treasure list (a table beside its back sprite) with its row prefab, the info panel that a
 * pressed row fills, the level-up panel, and the menu, Twitter and Facebook buttons.
 */
using UnityEngine;

public static partial class Scenes
{
	private static GameObject BuildResult()
	{
		// The result root is built with ResultMain plus the SceneManager and shared windows from
		// Screen.
		ResultMain result = Screen<ResultMain>( "Result" );
		GameObject go = result.gameObject;
		result.m_textureBack = Obj( "Background", go ).AddComponent<UITexture>();
		result.m_labelDungeonName = Label( "DungeonName", go, "", 0, 380 );
		// Each caption sits at x -150 with its value at x 150, in rows 60 apart from y 300 down.
		result.m_labelGettingCoin = Label( "CoinCaption", go, "", -150, 300 );
		result.m_labelCoin = Label( "Coin", go, "", 150, 300 );
		result.m_labelGettingEXP = Label( "ExpCaption", go, "", -150, 240 );
		result.m_labelEXP = Label( "Exp", go, "", 150, 240 );
		result.m_labelGettingItem = Label( "ItemCaption", go, "", -150, 180 );

		// 宝の一覧：親に背景のスプライトと表
		GameObject list = Obj( "ItemList", go, 0, 100 );
		Sprite( "Back", list, "ItemListBack" );
		// The table is a sibling of the Back sprite under ItemList, so the rows and their backdrop
		// move together.
		result.m_tableItemList = Obj( "Table", list ).AddComponent<UITable>();
		// The row prefab keeps a link to ResultMain so that a pressed row can report back.
		result.m_goItemListPrefab = ResultRow( result );

		// 行を押している間の説明（パネルごと出し入れ）
		GameObject info = Obj( "ItemInfo", go, 0, -260 );
		// ItemInfo carries a UIPanel, so Describe reports the panel's alpha for the whole info
		// box.
		info.AddComponent<UIPanel>();
		result.m_labelGetItemInfo = Label( "Text", info );

		result.m_goLevelUp = LevelUpPanel( go );
		result.m_goBackButton = Button( "GoMenu", go, go, "ClickOK", 0, -400 );
		result.m_labelGOMenu = Label( "Label", result.m_goBackButton );
		// The Twitter and Facebook buttons are stored in ResultMain's fields inside the call. Each
		// gets a fixed caption label.
		Label( "Label", result.m_goTwitterButton = Button( "Twitter", go, go, "ClickTwitter", -200, -400 ), "Twitter" );
		Label( "Label", result.m_goFacebookButton = Button( "Facebook", go, go, "ClickFacebook", 200, -400 ), "Facebook" );
		return go;
	}

	// 宝の行のプレハブ：押すと ResultMain へ
	private static GameObject ResultRow( ResultMain result )
	{
		GameObject row = Engine.AsPrefab( Obj( "Item", null ) );
		// The collider makes the row pressable.
		row.AddComponent<Collider>();
		row.AddComponent<ResultItem>().m_resultMain = result;
		Sprite( "Sprite (icon1)", row, "", -200 );
		Sprite( "Sprite (icon_frame)", row, "", -200 );
		Label( "Label", row );
		return row;
	}

	// レベルアップ：見出し、顔（フェードとスライドのトゥイーン付き）、数値、次へのボタン
	private static GameObject LevelUpPanel( GameObject parent )
	{
		GameObject panel = Obj( "LevelUp", parent );
		Sprite( "Sprite", Obj( "Caption", panel, 0, 300 ) );
		GameObject face = Obj( "Face", panel, -150, 100 );
		Sprite( "Sprite", face );
		// The face fades in from alpha 0 over 0.5 seconds.
		TweenAlpha alpha = face.AddComponent<TweenAlpha>();
		alpha.from = 0f;
		alpha.duration = 0.5f;
		TweenPosition pos = face.AddComponent<TweenPosition>();
		pos.from = new Vector3( -320, 100 );
		// to is read after Obj has placed the face, so the face slides from (-320, 100) to its
		// built spot (-150, 100).
		pos.to = face.transform.localPosition;
		pos.duration = 0.5f;
		Label( "Information", panel, "", 0, -40 );
		Label( "InformationArrow", panel, "", 60, -40 );
		Label( "InformationNumOld", panel, "", 0, -40 );
		Label( "InformationNumNew", panel, "", 200, -40 );
		// The level-up button sends ClickLvUpFinish to the result root, not to the panel.
		Label( "Label", Button( "Button", panel, parent, "ClickLvUpFinish", 0, -300 ), Const.COMMON_MESS_OK );
		return panel;
	}
}

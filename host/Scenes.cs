/*
 * Builds each screen's objects the way its scene holds them: the objects wired into the
 * scripts' public fields, the children the code finds by path, and their positions. The shared
 * windows (message system, list) are built the same for every screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	/// <summary>
	/// Scene names map to their builders. The keys also supply the usage list.
	/// </summary>
	private static Dictionary<string, Func<GameObject>> s_builders = new Dictionary<string, Func<GameObject>>
	{
		{ ShopConst.SCENE_NAME, BuildShop },
		{ LaboratoryConst.SCENE_NAME, BuildLaboratory },
		{ ResultConst.SCENE_NAME, BuildResult },
		{ CompoConst.SCENE_NAME, BuildCompo },
	};

	public static IEnumerable<string> Names { get { return s_builders.Keys; } }

	// 画面の物（スクリプトの付いた物）を返す
	public static GameObject Build( string strScene )
	{
		Func<GameObject> build;
		// An unknown name throws an ArgumentException, so no partial screen is ever returned.
		if( !s_builders.TryGetValue( strScene, out build ) ) throw new ArgumentException( "no such scene: " + strScene );
		return build();
	}

	//============================================================
	// 部品
	//============================================================
	public static GameObject Obj( string strName, GameObject parent, float x = 0f, float y = 0f )
	{
		GameObject go = new GameObject( strName );
		// The parent is set before the position, so x and y are relative to the parent. The z
		// coordinate is always 0.
		if( parent != null ) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3( x, y );
		return go;
	}

	public static UILabel Label( string strName, GameObject parent, string strText = "", float x = 0f, float y = 0f )
	{
		UILabel label = Obj( strName, parent, x, y ).AddComponent<UILabel>();
		// Text defaults to empty. Describe lists no text for an empty label.
		label.text = strText;
		return label;
	}

	public static UISprite Sprite( string strName, GameObject parent, string strSprite = "", float x = 0f, float y = 0f )
	{
		UISprite sprite = Obj( strName, parent, x, y ).AddComponent<UISprite>();
		// With an empty sprite name, Describe shows no bracketed name.
		sprite.spriteName = strSprite;
		return sprite;
	}

	// 当たり判定と、target へ functionName を送る仕掛けの付いたボタン
	public static GameObject Button( string strName, GameObject parent, GameObject target, string strFunction, float x = 0f, float y = 0f,
		UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick )
	{
		GameObject go = Obj( strName, parent, x, y );
		// The collider is what Host.Message checks for a disabled state, so any Button can be
		// turned off through it.
		go.AddComponent<Collider>();
		// The trigger defaults to OnClick.
		AddMessage( go, target, strFunction, trigger );
		return go;
	}

	// 押したときと離したときに送るボタン
	public static GameObject PressButton( string strName, GameObject parent, GameObject target, string strPress, string strRelease, float x, float y )
	{
		// A press button carries two UIButtonMessage components on one object: OnPress sends
		// strPress and OnRelease sends strRelease, both to the same target.
		GameObject go = Button( strName, parent, target, strPress, x, y, UIButtonMessage.Trigger.OnPress );
		AddMessage( go, target, strRelease, UIButtonMessage.Trigger.OnRelease );
		return go;
	}

	public static void AddMessage( GameObject go, GameObject target, string strFunction, UIButtonMessage.Trigger trigger )
	{
		// Each call adds a new component, so one object can send several messages.
		UIButtonMessage msg = go.AddComponent<UIButtonMessage>();
		msg.target = target;
		msg.functionName = strFunction;
		msg.trigger = trigger;
	}

	// 画面の物：スクリプトと SceneManager、共通部品へのつなぎ
	public static T Screen<T>( string strName ) where T : MonoBehaviour, new()
	{
		// The screen root has no parent. T and SceneManager sit on it together.
		GameObject go = Obj( strName, null );
		T main = go.AddComponent<T>();
		SceneManager sm = go.AddComponent<SceneManager>();
		// Each Screen call builds a fresh message system and list view as separate roots, then
		// wires them into the SceneManager.
		sm.m_messageSystem = BuildMessageSystem();
		sm.m_itemSelectView = BuildItemSelectView();
		return main;
	}

	//============================================================
	// 共通部品
	//============================================================
	private static MessageSystem BuildMessageSystem()
	{
		GameObject root = Obj( "MessageSystem", null );
		MessageSystem ms = root.AddComponent<MessageSystem>();

		GameObject bar = Obj( "InfoBar", root, 0, 440 );
		CommonInfoBar info = bar.AddComponent<CommonInfoBar>();
		info.m_labelCoin = Label( "Coin", bar, "", -200 );
		info.m_labelExCoin = Label( "Crystal", bar, "", -60 );
		info.m_labelExp = Label( "Exp", bar, "", 80 );
		info.m_labelLv = Label( "Lv", bar, "", 200 );
		// The back button targets the bar itself, so CommonInfoBar receives OnBackHome.
		info.m_goBackHome = Button( "BackHome", bar, bar, "OnBackHome", 260, -60 );
		Label( "Label", info.m_goBackHome, Const.BACK_TO_MENU_CAPTION );
		ms.commonInfoBar = info;

		GameObject win = Obj( "MessageWindow", root );
		CommonMessageWindow cmw = win.AddComponent<CommonMessageWindow>();
		cmw.m_spriteBack = Sprite( "Back", win, "WindowBack" );
		cmw.m_labelMessage = Label( "Text", win, "", 0, 60 );
		// The three buttons target the window. OK is centred and Yes/No sit at x -120 and 120,
		// with each label wired for its text.
		cmw.m_labelOK = Label( "Label", Button( "ButtonOK", win, win, "OnOK", 0, -180 ) );
		cmw.m_labelYes = Label( "Label", Button( "ButtonYes", win, win, "OnYes", -120, -180 ) );
		cmw.m_labelNo = Label( "Label", Button( "ButtonNo", win, win, "OnNo", 120, -180 ) );
		// The message window starts hidden.
		win.SetActive( false );
		ms.commonMessageWindow = cmw;

		GameObject cc = Obj( "ClassChangeWindow", root );
		ClassChangeWindow ccw = cc.AddComponent<ClassChangeWindow>();
		ccw.m_labelMessage = Label( "Text", cc, "", 0, 60 );
		ccw.m_labelClassA = Label( "Label", Button( "ButtonClassA", cc, cc, "OnClassA", -120, -180 ) );
		ccw.m_labelClassB = Label( "Label", Button( "ButtonClassB", cc, cc, "OnClassB", 120, -180 ) );
		cc.SetActive( false );
		ms.classChangeWindow = ccw;

		ms.m_goArrow = Sprite( "TutorialArrow", root, "Arrow" ).gameObject;
		ms.m_goArrow.SetActive( false );
		// The whole talk window is one button. A tap anywhere on it sends OnTalkClose to the
		// MessageSystem root.
		ms.m_goTalkWindow = Button( "TalkWindow", root, root, "OnTalkClose", 0, -300 );
		ms.m_labelTalk = Label( "Text", ms.m_goTalkWindow );
		// The talk window starts hidden, like the arrow.
		ms.m_goTalkWindow.SetActive( false );
		return ms;
	}

	private static ItemSelectView BuildItemSelectView()
	{
		GameObject root = Obj( "ItemSelectView", null );
		ItemSelectView view = root.AddComponent<ItemSelectView>();
		view.m_labelCaption = Label( "Caption", root, "", 0, 380 );
		// The OK label is wired so its text can change. The close label gets a fixed caption.
		view.m_labelOK = Label( "Label", Button( "ListOK", root, root, "OnOK", -120, -400 ) );
		Label( "Label", Button( "ListClose", root, root, "OnClose", 120, -400 ), Const.CLOSE_BUTTON_CAPTION );
		view.m_table = Obj( "Table", root, 0, 300 ).AddComponent<UITable>();

		// The row prefab is built with no parent, and each row's labels and marks are wired into
		// its cell.
		GameObject row = Engine.AsPrefab( Obj( "Row", null ) );
		row.AddComponent<Collider>();
		ItemSelectViewCell cell = row.AddComponent<ItemSelectViewCell>();
		cell.m_labelName = Label( "Name", row, "", -150 );
		cell.m_labelParam = Label( "Param", row, "", -150, -24 );
		cell.m_labelAttribute = Label( "Attribute", row, "", 150 );
		cell.m_labelNum = Label( "Num", row, "", 150, -24 );
		cell.m_goSelected = Sprite( "Selected", row, "SelectFrame" ).gameObject;
		// Selected and New are sprites whose objects are stored so they can be switched on and off
		// per row.
		cell.m_goNew = Sprite( "New", row, "NewIcon", -260 ).gameObject;
		view.m_goCellPrefab = row;
		// The list view starts hidden.
		root.SetActive( false );
		return view;
	}
}

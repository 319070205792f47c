/*
 * The laboratory scene: the center lab with the five labs around it, the sparkle bases and the
 * swipe collider, the nine skill buttons and three challenge panels, the skill info window, the
 * coin and challenge text boxes, the covers and flask of the drag, and the prefabs of the
 * sparkle and of the crystal reward.
 */
using UnityEngine;

public static partial class Scenes
{
	private static GameObject BuildLaboratory()
	{
		// Screen creates the root with LaboratoryMain and a SceneManager, plus that screen's own
		// shared windows.
		LaboratoryMain labo = Screen<LaboratoryMain>( LaboratoryConst.SCENE_NAME );
		GameObject go = labo.gameObject;
		labo.spriteBG = Sprite( "BG", go, "LaboBG" );
		labo.spriteBGCover = Sprite( "BGCover", go, "LaboBGCover" );
		// The background cover starts transparent and inactive.
		labo.spriteBGCover.alpha = 0f;
		labo.spriteBGCover.gameObject.SetActive( false );
		labo.m_goFade = Sprite( "Fade", go, "Fade" ).gameObject;
		labo.m_goFade.SetActive( false );

		// 中央の研究所：押して研究所まで引いて離す
		labo.goCenterLabo = PressButton( "CenterLabo", go, go, "OnCenterLaboPress", "OnCenterLaboRelease", 0, 0 );
		labo.spriteCenter = Sprite( "Sprite", labo.goCenterLabo, "LaboCenter" );
		labo.spriteCenterCover = Sprite( "Cover", labo.goCenterLabo, "LaboCenterCover" );
		labo.spriteCenterCover.alpha = 0f;

		// 周りの研究所（m_goLabList の並び：金属 0、植物 1、液体 2、宝石 3、病毒 4）
		labo.m_goMetalLab = ResearchLab( labo, "MetalLab", "OnMetal", Const.ITEM_TYPE_METAL, 120, -160 );
		labo.m_goPlantLab = ResearchLab( labo, "PlantLab", "OnPlant", Const.ITEM_TYPE_PLANT, -190, 60 );
		labo.m_goWaterLab = ResearchLab( labo, "WaterLab", "OnWater", Const.ITEM_TYPE_WATER, 190, 60 );
		labo.m_goJewelLab = ResearchLab( labo, "JewelLab", "OnJewel", Const.ITEM_TYPE_JEWEL, -120, -160 );
		labo.m_goVirusLab = ResearchLab( labo, "VirusLab", "OnVirus", Const.ITEM_TYPE_VIRUS, 0, 200 );

		// Base groups three empty placeholder objects under one parent.
		labo.m_base = Obj( "Base", go );
		Obj( "KirakiraBase", labo.m_base );
		Obj( "SkiraBase", labo.m_base );
		Obj( "CoinBase", labo.m_base );
		// Swipe is a bare object at the origin whose only part is a collider.
		labo.coll = Obj( "Swipe", go ).AddComponent<Collider>();
		labo.m_goFlask = Sprite( "Flask", go, "Flask" ).gameObject;
		labo.m_goFlask.SetActive( false );
		labo.m_labelGetCoin = Label( "Label", Obj( "GetCoin", go, 0, 300 ) );

		Button( "TimeCrunch", go, go, "OnTimeCrunch", 220, 340 );
		Button( "SkillWindow", go, go, "OnSkillWindow", -220, 340 );

		// スキルボタン 9 個と研究の挑戦 3 枚
		labo.m_goSkillButton = Obj( "Buttons", go, 0, -360 );
		for( int i = 1; i <= 9; i++ ) {
			// The x formula (i - 5) * 64 spreads the nine buttons from -256 to 256, with button 5
			// at 0.
			PressButton( "Skill" + i, labo.m_goSkillButton, go, "OnSkill" + i + "Press", "OnSkill" + i + "Release", ( i - 5 ) * 64, 40 );
		}
		for( int i = 1; i <= 3; i++ ) {
			// The x formula (i - 2) * 200 places the three panels at -200, 0 and 200. They are
			// children of Buttons, so hiding m_goSkillButton hides the skills and the panels
			// together.
			GameObject panel = PressButton( "ResearchPerformance" + i, labo.m_goSkillButton, go,
				"OnResearchPerformance" + i + "Press", "OnResearchPerformance" + i + "Release", ( i - 2 ) * 200, -60 );
			Sprite( "TextBase", panel, "ChallengePanel" );
			Label( "Info", panel );
			// The OK label and the Button sprite share the point (50, -30) inside each panel.
			Label( "OK", panel, "", 50, -30 );
			Sprite( "Button", panel, "", 50, -30 );
		}
		GameObject merit = Obj( "Merit", go, 0, -260 );
		Sprite( "Back", merit, "MeritBack" );
		labo.m_labelMerit = Label( "Text", merit );

		labo.m_goInfoWindow = Obj( "InfoWindow", go, 0, 40 );
		Sprite( "Back", labo.m_goInfoWindow, "WindowBack" );
		// The window holds two copies of one layout: the current skill at y 100 and the next at y
		// -100.
		LaboSkillInfo( labo.m_goInfoWindow, "NowInfo", 100 );
		LaboSkillInfo( labo.m_goInfoWindow, "NextInfo", -100 );

		// プレハブ
		GameObject star = Engine.AsPrefab( Obj( "Star", null ) );
		star.AddComponent<UISprite>();
		star.AddComponent<StarMove>();
		labo.m_pref = star;
		GameObject crystal = Engine.AsPrefab( Obj( "GetCrystal", null ) );
		// The crystal prefab's Count label is wired into its GetCrystal component before the
		// prefab is stored.
		crystal.AddComponent<GetCrystal>().m_labelCount = Label( "Count", crystal );
		labo.m_prefGetCrystal = crystal;
		return go;
	}

	// 研究所：ボタン、絵、レベルとゲージ
	private static LaboData ResearchLab( LaboratoryMain labo, string strName, string strTap, int iType, float x, float y )
	{
		// The button targets the screen root, so a tap on a lab reaches LaboratoryMain's handler
		// named by strTap, such as OnMetal.
		GameObject go = Button( strName, labo.gameObject, labo.gameObject, strTap, x, y );
		Sprite( "Sprite", go, strName );
		// LaboData sits on the button object itself. It records its material type and a link back
		// to the screen.
		LaboData lab = go.AddComponent<LaboData>();
		lab.m_iMaterialType = iType;
		lab.m_labo = labo;
		lab.m_labelLv = Label( "Lv", go, "", 0, -40 );
		lab.m_labelGauge = Label( "Gauge", go, "", 0, -60 );
		return lab;
	}

	private static void LaboSkillInfo( GameObject window, string strName, float y )
	{
		// SkillName, SkillInfo and SkillNeed each wrap their text in a child called "Label" and
		// stack at y 40, 0 and -40. SPLabel is a direct child to their right.
		GameObject part = Obj( strName, window, 0, y );
		Label( "Label", Obj( "SkillName", part, 0, 40 ) );
		Label( "Label", Obj( "SkillInfo", part ) );
		Label( "Label", Obj( "SkillNeed", part, 0, -40 ) );
		Label( "SPLabel", part, "", 200, 40 );
	}
}

/*
 * The compo scene. The combining screen's own script is not in this project, so the root
 * "Compo" only holds its parts: a material slot, the preview of the save's first equipment, the
 * crystal choice panel and the combining show, whose last scene has the retry button. The
 * owner's calls are made with `msg`; CompoOwner stands in for the owner's retry only.
 */
using UnityEngine;

public static partial class Scenes
{
	private static GameObject BuildCompo()
	{
		// The root carries the scene name and the CompoOwner, so any button whose target is root
		// reaches OnRetry.
		GameObject root = Obj( CompoConst.SCENE_NAME, null );
		CompoOwner owner = root.AddComponent<CompoOwner>();

		// 素材の枠
		GameObject mat = Obj( "CompoMaterial", root, -160, 360 );
		mat.AddComponent<CompoMaterial>();
		Sprite( "MaterialIconFrame", mat );
		Sprite( "MaterialIcon", mat );
		Label( "MaterialName", mat, "", 100, 20 );
		Label( "MaterialParam", mat, "", 100, -40 );

		// 作る装備の下見
		GameObject ad = Obj( "CompoAdditional", root, 160, 360 );
		// The fields are set through CompoChild paths. Those paths only match because
		// CreatedItemView places "CreatedItem" and "Status" as siblings directly under ad.
		CompoAdditional add = ad.AddComponent<CompoAdditional>();
		CreatedItemView( ad );
		add.m_labelName = CompoChild<UILabel>( ad, "CreatedItem/CreatedItemName" );
		add.m_spriteIcon = CompoChild<UISprite>( ad, "CreatedItem/CreatedItemIcon" );
		add.m_spriteFrame = CompoChild<UISprite>( ad, "CreatedItem/CreatedItemIconFrame" );
		add.m_labelAddSkillType1 = CompoChild<UILabel>( ad, "Status/AddSkillType1" );
		add.m_labelAddSkill1 = CompoChild<UILabel>( ad, "Status/AddSkill1" );
		add.m_labelAddSkillType2 = CompoChild<UILabel>( ad, "Status/AddSkillType2" );
		add.m_labelAddSkill2 = CompoChild<UILabel>( ad, "Status/AddSkill2" );
		add.m_spriteAddSkillTypeBack1 = CompoChild<UISprite>( ad, "Status/AddSkillTypeBack1" );
		add.m_spriteAddSkillTypeBack2 = CompoChild<UISprite>( ad, "Status/AddSkillTypeBack2" );
		// The preview shows the save's first equipment only when the save holds any. With an empty
		// equipment list, the fields stay wired but nothing is set.
		if( Player.instance.equipInvs.Count > 0 ) add.SetEquip( Player.instance.equipInvs[0] );

		// 結晶の選択
		GameObject sc = Obj( "CompoSkillCheck", root, 0, 0 );
		CompoSkillCheck check = sc.AddComponent<CompoSkillCheck>();
		// CreatedItemView returns the CreatedItem object, so the param and element labels become
		// its children and sit beside the name label.
		GameObject item = CreatedItemView( sc );
		Label( "CreatedItemParam", item, "", 100, -40 );
		Label( "CreatedItemElement", item, "", 220, -40 );
		GameObject comp = Obj( "AddCrystalComp", sc, 0, -160 );
		// The x formula i * 120 - 240 places the three buttons of each row at -120, 0 and 120. The
		// add row is at y 0 and the rare row at y -100.
		for( int i = 1; i <= 3; i++ ) {
			Button( "AddSkillButton" + i, comp, sc, "OnAddSkill" + i, i * 120 - 240, 0 );
			Button( "RareSkillButton" + i, comp, sc, "OnRareSkill" + i, i * 120 - 240, -100 );
		}
		// Both cursors start at x -120, over button 1 of their row.
		Sprite( "AddSkillCursor", comp, "Cursor", -120, 0 );
		Sprite( "RareSkillCursor", comp, "Cursor", -120, -100 );
		// Each info button sits at x 240, to the right of its row's third button. Pressing it
		// sends the Press message and releasing it sends the Release message to CompoSkillCheck.
		PressButton( "AddSkillInfo", comp, sc, "PressAddSkillInfo", "ReleaseAddSkillInfo", 240, 0 );
		PressButton( "RareSkillInfo", comp, sc, "PressRareSkillInfo", "ReleaseRareSkillInfo", 240, -100 );
		check.m_goSkillInfoWindow = Obj( "SkillInfoWindow", sc, 0, -360 );
		check.m_labelSkillInfoWindow = Label( "Text", check.m_goSkillInfoWindow );
		// The skill info window is built with its text label, then hidden.
		check.m_goSkillInfoWindow.SetActive( false );

		// 合成の演出：B は「合成！」の場面、C は出来上がりの場面
		GameObject sh = Obj( "CompoShow", root );
		CompoShow show = sh.AddComponent<CompoShow>();
		// The owner keeps the show so that its retry can restart the combining.
		owner.m_show = show;
		owner.m_goSceneB = Obj( "SceneB", sh );
		// Jin sits inside JinBack under SceneB, so hiding SceneB hides it as well.
		show.m_spriteJin = Sprite( "Jin", Obj( "JinBack", owner.m_goSceneB ) );
		show.m_goCompoEquipA = CompoEquip( "CompoEquipA", sh );
		show.m_goCompoEquipB = CompoEquip( "CompoEquipB", sh );
		// One SceneC object is stored in both the show and the owner, so the object the retry
		// hides is the same one the show uses.
		show.m_goSceneC = owner.m_goSceneC = Obj( "SceneC", sh );
		// The retry button sends OnRetry to root, where CompoOwner is. Its caption is a child
		// label.
		Label( "Label", Button( "Retry", show.m_goSceneC, root, "OnRetry", 0, -300 ), CompoConst.LABEL_RETRY );
		show.m_goSceneC.SetActive( false );
		show.m_spriteFade = Sprite( "Fade", sh, "White" );
		// The white fade sprite starts fully transparent.
		show.m_spriteFade.alpha = 0f;
		return root;
	}

	// 作った装備の名前・アイコン・枠と拡張能力の欄（CompoSkillCheck と CompoAdditional で同じ形）
	private static GameObject CreatedItemView( GameObject parent )
	{
		GameObject item = Obj( "CreatedItem", parent, 0, 0 );
		Sprite( "CreatedItemIconFrame", item, "", -60 );
		Sprite( "CreatedItemIcon", item, "", -60 );
		Label( "CreatedItemName", item, "", 100, 20 );
		GameObject status = Obj( "Status", parent, 0, -100 );
		for( int i = 1; i <= 2; i++ ) {
			// The skill type back sprites start hidden. Rows 1 and 2 sit at y -40 and -80, and
			// each row's type label shares its sprite's position.
			Sprite( "AddSkillTypeBack" + i, status, "SkillTypeBack", -60, i * -40 ).gameObject.SetActive( false );
			Label( "AddSkillType" + i, status, "", -60, i * -40 );
			Label( "AddSkill" + i, status, "", 100, i * -40 );
		}
		return item;
	}

	private static GameObject CompoEquip( string strName, GameObject parent )
	{
		GameObject go = Obj( strName, parent );
		Sprite( "CreatedItemIconFrame", go );
		Sprite( "CreatedItemIcon", go );
		return go;
	}

	/// <summary>
	/// strPath is relative to go, so "Status/AddSkill1" reaches a grandchild. T is any class, so
	/// component types can be looked up by generic type.
	/// </summary>
	private static T CompoChild<T>( GameObject go, string strPath ) where T : class
	{
		return go.transform.FindChild( strPath ).GetComponent<T>();
	}
}

// 合成画面の持ち主（この計画に無い）の代わり：重試で演出の最初の場面へ戻し、再合成させる
public class CompoOwner : MonoBehaviour
{
	public CompoShow m_show;
	public GameObject m_goSceneB;
	public GameObject m_goSceneC;

	private void OnRetry()
	{
		m_goSceneC.SetActive( false );
		m_goSceneB.SetActive( true );
		m_show.BeginRecompo();
	}
}

/*
 * The combining screen's parts run through the host: the material slot, the combining show and
 * the crystal choice panel, with the equipment preview they copy.
 */
using Xunit;

public class CompoTests
{
	// 秘銀劍 with ex ATK pow 1 and ex fire pow 3; 銀戒指 plain
	private const string SAVE = "compoLevel=3; items=1,3; equips=3/-1/1/0/2/1/1/3,5";

	/// <summary>
	/// Each part only has to appear somewhere in the shown text. Order is not checked, and an empty
	/// list passes.
	/// </summary>
	private static void Shows( string strShown, params string[] parts )
	{
		foreach( string s in parts ) Assert.Contains( s, strShown );
	}

	/// <summary>
	/// Looks the object up by its path in the host and returns its component of type T, so a test
	/// can read fields the shown text doesn't report.
	/// </summary>
	private static T Part<T>( Play play, string strName ) where T : class
	{
		return play.Host.Find( strName ).GetComponent<T>();
	}

	[Fact]
	public void TheMaterialSlotShowsTheKindThenTheMaterialThenNothing()
	{
		Play play = new Play( "Compo", SAVE );
		// Before any material is set, kind 3 shows a placeholder name in brackets and the jewel
		// icon.
		string shown = play.Do( "msg CompoMaterial SetItemType 3" );
		Shows( shown, "CompoMaterial/MaterialName: \"(寶石)\"", "CompoMaterial/MaterialIcon: [JewelIcon]" );

		// Setting item 1 fills name, stats, icon and frame. The stat lines are joined with "\n"
		// and keep a trailing newline.
		shown = play.Do( "msg CompoMaterial SetItemData item:1" );
		Shows( shown,
			"CompoMaterial/MaterialName: \"油\"",
			"CompoMaterial/MaterialParam: \"HP+2\\n火+1\\n冰-1\\n\"",
			"CompoMaterial/MaterialIcon: [WaterIcon]",
			"CompoMaterial/MaterialIconFrame: [IconFrame1]" );

		// InitData takes the slot back to the blank icon and frame 0. The name part only checks
		// that the label is reported followed by "at", not its text.
		shown = play.Do( "msg CompoMaterial InitData" );
		Shows( shown,
			"CompoMaterial/MaterialName: at",
			"CompoMaterial/MaterialIcon: [BlankIcon]",
			"CompoMaterial/MaterialIconFrame: [IconFrame0]" );
		// The reset clears the held item as well as the labels.
		Assert.Null( Part<CompoMaterial>( play, "CompoMaterial" ).m_itemInv );
	}

	[Fact]
	public void TheShowRunsItsPhasesToTheEndAndRetryRunsItAgain()
	{
		Play play = new Play( "Compo", SAVE );
		CompoShow show = Part<CompoShow>( play, "CompoShow" );
		// equip:1 is the plain 銀戒指 of SAVE; the same index shows the accessory icon in the later
		// preview test.
		play.Do( "msg CompoShow SetBaseEquip equip:1", "msg CompoShow BeginCompo" );
		// Twenty frames in, the show is in its middle phases, so the end check is still false.
		string shown = play.Do( "run 20" );
		Assert.Contains( "Jin: [CompoMozi8]", shown );
		Assert.False( show.IsEndCompoShow() );

		shown = play.Do( "run 20" );
		Shows( shown, "CompoEquipB/CreatedItemIcon: [AccessoryIcon]", "CompoEquipB/CreatedItemIconFrame: [IconFrame2]" );
		shown = play.Do( "run 30" );
		// At 70 frames scene B gives way to scene C, and from then the show counts as ended.
		Shows( shown, "CompoShow/SceneB: hidden", "CompoShow/SceneC: shown" );
		Assert.True( show.IsEndCompoShow() );
		// The fade reaches zero only in the 20 frames after the end is reported.
		Assert.Contains( "CompoShow/Fade: [White] alpha 0.00", play.Do( "run 20" ) );

		// Retry shows scene B again and clears the end flag. 70 frames, the same total as 20 + 20
		// + 30 in the first run, bring scene C back.
		shown = play.Do( "msg Retry OnClick" );
		Assert.Contains( "CompoShow/SceneB: shown", shown );
		Assert.False( show.IsEndCompoShow() );
		shown = play.Do( "run 70" );
		Assert.Contains( "CompoShow/SceneC: shown", shown );
		Assert.True( show.IsEndCompoShow() );
	}

	[Fact]
	public void TheCrystalPanelCopiesThePreviewAndTakesTheChosenLevels()
	{
		Play play = new Play( "Compo", SAVE );
		CompoSkillCheck check = Part<CompoSkillCheck>( play, "CompoSkillCheck" );
		// SetData copies the equipment shown by the CompoAdditional preview into this panel. With
		// compoLevel 3 both ex labels carry skill text.
		string shown = play.Do( "msg CompoSkillCheck SetData CompoAdditional" );
		Shows( shown,
			"CompoSkillCheck/CreatedItem/CreatedItemName: \"秘銀劍\"",
			"CompoSkillCheck/CreatedItem/CreatedItemParam: \"ATK+30\\n\"",
			"CompoSkillCheck/CreatedItem/CreatedItemElement: \"光+5\\n\"",
			"CompoSkillCheck/CreatedItem/CreatedItemIcon: [WeaponIcon]",
			"CompoSkillCheck/CreatedItem/CreatedItemIconFrame: [IconFrame4]",
			"CompoSkillCheck/Status/AddSkillTypeBack1: [SkillTypeBack]",
			"CompoSkillCheck/Status/AddSkillType1: \"連續攻擊\"",
			"CompoSkillCheck/Status/AddSkill1: \"攻擊時有20％的機率會連續攻擊\"",
			"CompoSkillCheck/Status/AddSkillType2: \"追擊\"",
			"CompoSkillCheck/Status/AddSkill2: \"攻擊時45％機率追加傷害\"" );

		// Button N picks level N − 1. One frame must run before the cursors are reported at the
		// chosen buttons.
		shown = play.Do( "msg AddSkillButton3 OnClick", "msg RareSkillButton2 OnClick", "run 1" );
		Shows( shown, "AddSkillCursor: [Cursor] at (120, 0, 0)", "RareSkillCursor: [Cursor] at (0, -100, 0)" );
		Assert.Equal( 2, check.addSkillCrystalLevel );
		Assert.Equal( 1, check.rareSkillCrystalLevel );
		play.Do( "msg AddSkillButton2 OnClick", "msg RareSkillButton3 OnClick", "run 1" );
		Assert.Equal( 1, check.addSkillCrystalLevel );
		Assert.Equal( 2, check.rareSkillCrystalLevel );
		play.Do( "msg AddSkillButton1 OnClick", "msg RareSkillButton1 OnClick", "run 1" );
		// Both buttons 1 take the levels back to zero.
		Assert.Equal( 0, check.addSkillCrystalLevel + check.rareSkillCrystalLevel );

		// 説明は押している間だけ
		Assert.Contains( "SkillInfoWindow/Text: \"" + CompoConst.ADD_SKILL_UP_INFO, play.Do( "msg AddSkillInfo OnPress true" ) );
		Assert.Contains( "SkillInfoWindow: hidden", play.Do( "msg AddSkillInfo OnPress false" ) );
		Assert.Contains( "SkillInfoWindow/Text: \"" + CompoConst.ADD_RARE_SKILL_INFO, play.Do( "msg RareSkillInfo OnPress true" ) );
		Assert.Contains( "SkillInfoWindow: hidden", play.Do( "msg RareSkillInfo OnPress false" ) );
	}

	[Fact]
	public void ANewChoiceStartsAtZeroAndTheTutorialKeepsIt()
	{
		Play play = new Play( "Compo", SAVE );
		CompoSkillCheck check = Part<CompoSkillCheck>( play, "CompoSkillCheck" );
		// The levels are set high and the info window is opened, so the next SetData has something
		// to reset.
		play.Do( "msg AddSkillButton3 OnClick", "msg RareSkillButton3 OnClick", "msg AddSkillInfo OnPress true", "run 1" );
		// A new SetData hides the info window and moves the cursor back to the first button at x
		// −120, with both levels back to zero.
		string shown = play.Do( "msg CompoSkillCheck SetData CompoAdditional", "run 1" );
		Shows( shown, "SkillInfoWindow: hidden", "AddSkillCursor: [Cursor] at (-120, 0, 0)" );
		Assert.Equal( 0, check.addSkillCrystalLevel + check.rareSkillCrystalLevel );

		// With step=1 in the save the buttons are ignored: no cursor is reported and both levels
		// stay zero.
		play = new Play( "Compo", "step=1; " + SAVE );
		check = Part<CompoSkillCheck>( play, "CompoSkillCheck" );
		shown = play.Do( "msg AddSkillButton3 OnClick", "msg RareSkillButton2 OnClick", "run 1" );
		Assert.DoesNotContain( "Cursor", shown );
		Assert.Equal( 0, check.addSkillCrystalLevel + check.rareSkillCrystalLevel );
	}

	[Fact]
	public void TheAddSkillLabelsShowOnlyWhenTheCombiningLevelGivesAnExPower()
	{
		foreach( string strLevel in new[] { "0", "1", "99" } ) {
			Play play = new Play( "Compo", "compoLevel=" + strLevel );
			foreach( string strLabel in new[] { "AddSkillType1", "AddSkill1", "AddSkillType2", "AddSkill2" } ) {
				// The labels are active for any level from 1 up, 99 included, and inactive at 0.
				Assert.Equal( strLevel != "0", play.Host.Find( "CompoSkillCheck/Status/" + strLabel ).activeSelf );
			}
			// With no preview set, the first back stays inactive at every level.
			Assert.False( play.Host.Find( "CompoSkillCheck/Status/AddSkillTypeBack1" ).activeSelf );
		}
	}

	[Fact]
	public void APreviewWithoutExAbilitiesBlanksTheirLabelsAndHidesTheirBacks()
	{
		Play play = new Play( "Compo", SAVE );
		// The panel copies first, then the preview switches to 銀戒指. Its backs hide and AddSkill2
		// is reported only by position.
		string shown = play.Do( "msg CompoSkillCheck SetData CompoAdditional", "msg CompoAdditional SetEquip equip:1" );
		Shows( shown,
			"CompoAdditional/CreatedItem/CreatedItemName: \"銀戒指\"",
			"CompoAdditional/CreatedItem/CreatedItemIcon: [AccessoryIcon]",
			"CompoAdditional/Status/AddSkillTypeBack1: hidden",
			"CompoAdditional/Status/AddSkillTypeBack2: hidden",
			"CompoAdditional/Status/AddSkill2: at" );

		// A second copy follows the current preview: the plain ring's DEF and ice lines, with
		// backs hidden.
		shown = play.Do( "msg CompoSkillCheck SetData CompoAdditional" );
		Shows( shown,
			"CompoSkillCheck/CreatedItem/CreatedItemParam: \"DEF+8\\n\"",
			"CompoSkillCheck/CreatedItem/CreatedItemElement: \"冰+3\\n\"",
			"CompoSkillCheck/Status/AddSkillTypeBack1: hidden",
			"CompoSkillCheck/Status/AddSkillTypeBack2: hidden",
			"CompoSkillCheck/Status/AddSkillType1: at" );
	}
}

/*
 * The shop screen's jobs run through the host: selling, raising caps, changing classes again,
 * the crystal store, the shopkeepers and leaving.
 */
using System.Linq;
using Xunit;

/// <summary>
/// Drives the shop screen through Play, which starts the "Shop" scene from a save string and
/// returns the shown state as text after each batch of commands. Each test builds a fresh Play,
/// sends a button event, then clicks rows and dialog buttons. It checks the shown text and Player
/// fields such as coin, exCoin, the caps and the inventories. StoreBilling is set by a static call,
/// so the test that makes it answer paid resets it afterwards.
/// </summary>
public class ShopTests
{
	/// <summary>
	/// Shared save for most tests; the asserts below show it gives 100 coins, 25 crystals (read
	/// back as exCoin), a material cap of 100, an equipment cap of 50 and five equipment entries.
	/// </summary>
	private const string SAVE = "step=12; coin=100; crystal=25; exp=20000; items=1,2,1,26,1; equips=1,2,1,4/0,3/-1/1";

	[Fact]
	public void SellEquipmentGroupsEqualIdsAndPaysWhenTheListCloses()
	{
		Play play = new Play( "Shop", SAVE );
		string shown = play.Do( "send ClickWeaponSell" );
		// 木劍 ×2 in one row, the worn 皮革護符 is not listed, the made 秘銀劍 has its own row
		Assert.Contains( "Row0/Name: \"木劍的材料\"", shown );
		Assert.Contains( "Row0/Num: \"個數[FF0000]\u20050[-]\u2006/\u20062\"", shown );
		Assert.Contains( "Row2/Name: \"秘銀劍\"", shown );
		Assert.DoesNotContain( "皮革護符", shown );

		// Row0 is clicked twice to pick both units in that row, and with Row2 the three picked
		// pieces are worth 360 coins.
		shown = play.Do( "msg Row0 OnClick", "msg Row0 OnClick", "msg Row2 OnClick", "msg ListOK OnClick", "run 1" );
		Assert.Contains( "硬幣 360 可以變賣", shown );
		shown = play.Do( "msg ButtonOK OnClick", "run 1", "msg ButtonYes OnClick", "run 1" );
		Assert.Contains( "變賣完成", shown );
		// The sale is confirmed but coins are still 100, because payment lands only when the last
		// OK closes the list: 100 + 360 = 460, leaving equipment ids 2 and 4.
		Assert.Equal( 100, play.Player.coin );

		play.Do( "msg ButtonOK OnClick", "run 2" );
		Assert.Equal( 460, play.Player.coin );
		Assert.Equal( new[] { 2, 4 }, play.Player.equipInvs.Select( x => x.equipId ) );
	}

	[Fact]
	public void NoReturnsToTheListAndOKWithNothingPickedClosesIt()
	{
		Play play = new Play( "Shop", SAVE );
		play.Do( "send ClickWeaponSell", "msg Row1 OnClick", "msg ListOK OnClick", "run 1", "msg ButtonOK OnClick", "run 1" );
		// Answering No returns to the item list instead of closing it.
		string shown = play.Do( "msg ButtonNo OnClick", "run 3" );
		Assert.DoesNotContain( "ItemSelectView: hidden", shown );

		// Clicking Row1 a second time clears its pick, so OK with nothing picked hides the list,
		// pays nothing and keeps all five entries.
		shown = play.Do( "msg Row1 OnClick", "msg ListOK OnClick", "run 2" );
		Assert.Contains( "ItemSelectView: hidden", shown );
		Assert.Equal( 100, play.Player.coin );
		Assert.Equal( 5, play.Player.equipInvs.Count );
	}

	[Fact]
	public void SellMaterialsByUnits()
	{
		Play play = new Play( "Shop", SAVE );
		string shown = play.Do( "send ClickItemSell" );
		Assert.Contains( "Row0/Name: \"廢金屬\"", shown );
		Assert.Contains( "Row2/Name: \"石塊\"", shown );

		// Two clicks on Row0 pick two units worth 20 coins, so coin goes from 100 to 120.
		shown = play.Do( "msg Row0 OnClick", "msg Row0 OnClick", "msg ListOK OnClick", "run 1" );
		Assert.Contains( "硬幣 20 可以變賣", shown );
		play.Do( "msg ButtonOK OnClick", "run 1", "msg ButtonYes OnClick", "run 1", "msg ButtonOK OnClick", "run 2" );
		Assert.Equal( 120, play.Player.coin );
		Assert.Equal( new[] { 2, 26, 1 }, play.Player.itemInvs.Select( x => x.id ) );
	}

	[Fact]
	public void RaiseTheMaterialCap()
	{
		Play play = new Play( "Shop", SAVE );
		play.Do( "send ClickItemHaveUp", "msg ButtonYes OnClick" );
		string shown = play.Do( "run 1" );
		Assert.Contains( "100個 → 120個", shown );
		Assert.Equal( 120, play.Player.itemMax );
		// The raise costs 10 crystals: 25 - 10 = 15.
		Assert.Equal( 15, play.Player.exCoin );

		// A material cap already at 300 is refused even with enough crystals.
		play = new Play( "Shop", "crystal=25; itemMax=300" );
		Assert.Contains( "已達上限，無法再增加\\n\\n所持素材數量。", play.Do( "send ClickItemHaveUp" ) );

		// Nine crystals are one short of the 10 needed, and answering Yes leads on to the crystal
		// purchase offer.
		play = new Play( "Shop", "crystal=9" );
		Assert.Contains( "需要的結晶數量不足。", play.Do( "send ClickItemHaveUp" ) );
		Assert.Contains( "購買結晶", play.Do( "msg ButtonYes OnClick", "run 1" ) );
	}

	[Fact]
	public void RaiseTheEquipmentCapUpTo150()
	{
		Play play = new Play( "Shop", SAVE );
		play.Do( "send ClickEquipHaveUp", "msg ButtonYes OnClick" );
		Assert.Contains( "50個 → 60個", play.Do( "run 1" ) );
		Assert.Equal( 60, play.Player.equipMax );
		Assert.Equal( 15, play.Player.exCoin );

		// 150 is the equipment ceiling and is refused the same way.
		play = new Play( "Shop", "crystal=25; equipMax=150" );
		Assert.Contains( "所持裝備數量。", play.Do( "send ClickEquipHaveUp" ) );
	}

	[Fact]
	public void ChangeClassesAgainAsksEachCharacterTierAfterTier()
	{
		// level 36: every character takes both tiers again
		Play play = new Play( "Shop", "crystal=12; exp=350000; class=100,200,20" );
		play.Do( "send ClickClassChangeReset", "msg ButtonYes OnClick", "run 1" );
		// The reset also costs 10 crystals, 12 down to 2.
		Assert.Equal( 2, play.Player.exCoin );
		// Six prompts come from three characters times two tiers. Even rounds press ButtonClassA
		// and odd rounds press ButtonClassB, and every class ends at 200.
		for( int i = 0; i < 6; i++ ) {
			Assert.Contains( "ClassChangeWindow: shown", play.Do( "run 2" ) );
			play.Do( i % 2 == 0 ? "msg ButtonClassA OnClick" : "msg ButtonClassB OnClick" );
			Assert.Contains( "階級變換完成", play.Do( "run 1" ) );
			play.Do( "msg ButtonOK OnClick", "run 1" );
		}
		Assert.Contains( "InfoBar/BackHome: at", play.Do( "run 2" ) );
		Assert.Equal( new[] { 200, 200, 200 }, play.Player.characters.Select( c => c.classType ) );
	}

	[Fact]
	public void ChangeClassesAgainIsRefusedBelowLevel15OrDuringAQuest()
	{
		Play play = new Play( "Shop", "crystal=20; exp=100" );
		Assert.Contains( "達到一定等級後", play.Do( "send ClickClassChangeReset" ) );

		// The level is high enough, but an ongoing quest blocks the reset and no crystals are
		// taken.
		play = new Play( "Shop", "crystal=20; exp=20000; quest=1; questRooms=10/10/0/0/0" );
		Assert.Contains( "探索進行中", play.Do( "send ClickClassChangeReset" ) );
		Assert.Equal( 20, play.Player.exCoin );
	}

	[Fact]
	public void BuyCrystalsReachesBillingWhichAnswersUnpaid()
	{
		Play play = new Play( "Shop", SAVE );
		play.Do( "send ClickExCoinBuy", "msg Row1 OnClick" );
		Assert.Contains( "要以￥500 購買\\n\\n60個結晶嗎？", play.Do( "run 1" ) );
		play.Do( "msg ButtonYes OnClick" );
		Assert.Contains( "取消購買結晶了。", play.Do( "run 1" ) );
		Assert.Equal( 25, play.Player.exCoin );
		Assert.Contains( "ItemSelectView: hidden", play.Do( "msg ButtonOK OnClick", "run 1" ) );

		// AnswerPaid sets a static billing answer, so finally restores unpaid for the other tests.
		StoreBilling.AnswerPaid( true );
		try {
			play.Do( "send ClickExCoinBuy", "msg Row0 OnClick", "run 1", "msg ButtonYes OnClick" );
			// Row0 buys 10 crystals: 25 + 10 = 35.
			Assert.Contains( "已購買\\n\\n10個結晶。", play.Do( "run 1" ) );
			Assert.Equal( 35, play.Player.exCoin );
		} finally {
			StoreBilling.AnswerPaid( false );
		}
	}

	[Fact]
	public void TheShopkeepersSlideAwayAndBackWithTheirButtonsDisabled()
	{
		Play play = new Play( "Shop", SAVE );
		// While the shopkeepers slide, the shop buttons are disabled, and clicking one leaves it
		// disabled.
		string shown = play.Do( "msg NPC1 OnClick", "msg NPC2 OnClick", "run 60" );
		Assert.Contains( "Shop/EquipMaxUp: disabled", shown );
		Assert.Contains( "Shop/EquipSell: disabled", shown );
		Assert.Contains( "EquipMaxUp: disabled", play.Do( "msg EquipMaxUp OnClick" ) );
		Assert.Contains( "Shop/NPC2/Sprite: [ShopNPC2] at (0, -120, 0)", shown );

		shown = play.Do( "run 200" );
		Assert.Contains( "Shop/EquipMaxUp: at (150, 100, 0)", shown );
		Assert.Contains( "Shop/EquipSell: at (-150, 100, 0)", shown );
		// Once the slide is over, the sprite line carries no position; stripping \r lets the
		// newline check pass with either line ending.
		Assert.Contains( "Shop/NPC2/Sprite: [ShopNPC2]\n", shown.Replace( "\r", "" ) );
		Assert.Contains( "MessageSystem/MessageWindow: shown", play.Do( "msg EquipMaxUp OnClick" ) );
	}

	[Fact]
	public void TheBackButtonSavesAndLeavesForTheMenu()
	{
		Play play = new Play( "Shop", SAVE );
		play.Do( "send ClickItemHaveUp", "msg ButtonYes OnClick", "run 1", "msg ButtonOK OnClick" );
		// Leaving writes the save, so the raised cap of 120 persists, and the host stops running.
		Assert.Contains( "scene: Menu", play.Do( "msg BackHome OnClick", "run 1" ) );
		Assert.Contains( "itemMax=120", play.Saved );
		Assert.False( play.Host.running );
	}
}

/*
 * Runs the shop screen as a per-frame state machine: button handlers fill the shared item list or
 * open a message window and set m_phase, and Update polls that window or list each frame to take
 * the next step. Selling goes through list, price notice, yes/no confirmation and completion
 * notice; coins are credited only after the list has closed in the IGNORE phase. Capacity raises
 * and class re-change spend 10 premium coins after a Yes answer. Tapping either shop character
 * slides it down and back while fading and disabling a group of buttons, which are re-enabled when
 * the return tween finishes.
 */
using System.Collections.Generic;
using UnityEngine;




//
// Main
//
public class ShopMain : MainSceneBehaviour
{
		/// <summary>
		/// Steps of the flow driven by Update; IGNORE is the idle state, in which a finished sale
		/// is also applied.
		/// </summary>
		enum PHASE {
			IGNORE,
			ITEM_LIST,
			MESS_WIN1,
			MESS_WIN2,
			MESS_WIN3,
			ITEM_HAVE_UP,
			EQUIP_HAVE_UP,
			CLASS_RECHANGE,
			CLASS_RECHANGE2,
			CLASS_RECHANGE3,
			CLASS_RECHANGE4,
			CLASS_RECHANGE5,
		}
		
		/// <summary>
		/// Each label's parent object carries the button collider, which Start looks up through
		/// these labels.
		/// </summary>
		public UILabel labelEquipSell;
		public UILabel labelMaterialSell;
		public UILabel labelEquipMaxUp;
		public UILabel labelMaterialMaxUp;
		public UILabel labelReClassChange;
		public UILabel labelBuyCrystal;

		public UISprite spriteEquipMaxUp;
		public UISprite spriteMaterialMaxUp;
		public UISprite spriteReClassChange;
		public UISprite spriteBuyCrystal;

		/// <summary>
		/// Button colliders, disabled while a shop character is sliding so the faded buttons cannot
		/// be tapped.
		/// </summary>
		Collider collEquipSell;
		Collider collMaterialSell;
		Collider collEquipMaxUp;
		Collider collMaterialMaxUp;
		Collider collReClassChange;
		Collider collBuyCrystal;
		
		Player _player;
		ItemSelectView m_list;
		PHASE m_phase;
		/// <summary>
		/// Index of the character being offered a class change during CLASS_RECHANGE2 to
		/// CLASS_RECHANGE4; the loop ends when it reaches 3.
		/// </summary>
		int iClassChangeChar;

		/// <summary>
		/// True from a character tap until its return tween ends; blocks repeat taps and gates
		/// re-enabling the buttons.
		/// </summary>
		bool		m_bNPC1Move;
		UISprite	m_spriteNPC1;

		bool		m_bNPC2Move;
		UISprite	m_spriteNPC2;


		/// <summary>
		/// Same window the code elsewhere reaches through
		/// SceneManager.messageSystem.commonMessageWindow.
		/// </summary>
		CommonMessageWindow commonMessageWindow
		{
			get { return SceneManager.messageSystem.commonMessageWindow; }
		}
		
		CommonInfoBar commonInfoBar
		{
			get { return SceneManager.messageSystem.commonInfoBar; }
		}
		
		//
		// Unity Events
		//
		void Start()
		{
			RegisterSceneManager(ShopConst.SCENE_NAME);
			
			// The colliders must be found before Initialize, because Reinitialize enables them and
			// fades their children.
			collEquipSell = labelEquipSell.transform.parent.GetComponent<Collider>();
			collMaterialSell = labelMaterialSell.transform.parent.GetComponent<Collider>();
			collEquipMaxUp = labelEquipMaxUp.transform.parent.GetComponent<Collider>();
			collMaterialMaxUp = labelMaterialMaxUp.transform.parent.GetComponent<Collider>();
			collReClassChange = labelReClassChange.transform.parent.GetComponent<Collider>();
			collBuyCrystal = labelBuyCrystal.transform.parent.GetComponent<Collider>();
			
			Initialize();

			// 各ボタン調整
			Vector3	vec;

			// Fixed pixel nudges to the button sprites in local space: the two capacity buttons
			// move down 11, the class button up 3 and the crystal button right 96.
			vec = spriteEquipMaxUp.transform.localPosition;
			vec.y -= 11;
			spriteEquipMaxUp.transform.localPosition = vec;

			vec = spriteMaterialMaxUp.transform.localPosition;
			vec.y -= 11;
			spriteMaterialMaxUp.transform.localPosition = vec;

			vec = spriteReClassChange.transform.localPosition;
			vec.y += 3;
			spriteReClassChange.transform.localPosition = vec;

			vec = spriteBuyCrystal.transform.localPosition;
			vec.x += 96;
			spriteBuyCrystal.transform.localPosition = vec;
		}

		void Update()
		{
			// アイテムリスト取得
			if (m_list == null) {
				m_list = SceneManager.itemSelectView;
				return;
			}
			
			switch (m_phase) {
				case PHASE.IGNORE:
					// A sale is applied only when the premium store is closed and the list has
					// been closed with a selection still in it; ClearSelectItems afterwards stops
					// the same selection from being sold again next frame.
					if(thisSceneManager.IsRMShopping() == false) {
						if(!m_list.IsRunning()) {
							int itemCount = m_list.SelectedItemCount();
							if (0 < itemCount) {
								int sellCoin = 0;
								List<int> items = new List<int>();
								List<int> equipIds = new List<int>();
								List<EquipInv> createdEquips = new List<EquipInv>();
								for (int i = 0; i < itemCount; i++) {
									ItemSelectViewCellData itemData = m_list.GetSelectedItem(i);
									// Materials are deleted by ID, once per selected unit. For
									// example, a cell with m_iSelectCount 3 adds its ID three
									// times and adds the sell price three times.
									if (itemData.itemInv != null) {
										for(int ci=0; ci<itemData.m_iSelectCount; ci++) {
											items.Add(itemData.m_iID);
											sellCoin += Util.GetSellPrice(itemData.itemInv.price);
										}
									}
									if (itemData.equipInv != null) {
										// Equipment flagged EQUIP_CREATED is removed as that exact
										// inventory object and counted once; other equipment is
										// removed by ID, once per selected unit like materials.
										if(itemData.equipInv.created == Const.EQUIP_CREATED) {
											createdEquips.Add(itemData.equipInv);
											sellCoin += Util.GetSellPrice(itemData.equipInv.price);
										}
										else {
											for(int ci=0; ci<itemData.m_iSelectCount; ci++) {
												equipIds.Add(itemData.m_iID);
												sellCoin += Util.GetSellPrice(itemData.equipInv.price);
											}
										}
									}
								}

								if(items.Count != 0) {
									_player.deleteItems(items.ToArray());
								}
								if(equipIds.Count != 0) {
									_player.deleteEquips(equipIds.ToArray());
								}
								if(createdEquips.Count != 0) {
									_player.deleteEquipInvs(createdEquips.ToArray());
								}
								_player.addCoin(sellCoin);

								m_list.ClearSelectItems();
								commonInfoBar.UpdateInfoBar();
							}
						}
					}
					break;
				case PHASE.ITEM_LIST:
					// Only the price estimate is computed here, price times selected count for
					// each cell; nothing is deleted until the list closes.
					if(m_list.IsOKButtonClicked()) {
						Debug.Log(m_list.SelectedItemCount());
						if(0 < m_list.SelectedItemCount()) {
							int sellCoin = 0;
							for(int i=0; i<m_list.SelectedItemCount(); i++) {
								ItemSelectViewCellData itemData = m_list.GetSelectedItem(i);
								if(itemData.itemInv != null) {
									sellCoin += Util.GetSellPrice(itemData.itemInv.price) * itemData.m_iSelectCount;
								}
								else if(itemData.equipInv != null) {
									sellCoin += Util.GetSellPrice(itemData.equipInv.price) * itemData.m_iSelectCount;
								}
							}
							commonMessageWindow.SetSelectTypeOK(ShopConst.SELL_ITEM_ANSWER1_OK);
							commonMessageWindow.SetMessage(string.Format(ShopConst.SELL_ITEM_FORMAT1, Const.COIN_NAME, sellCoin, string.Empty), 520, 520);
							commonMessageWindow.BeginMessageWindow();
							m_phase = PHASE.MESS_WIN1;
						}
						else {
							// OK with nothing selected just closes the list.
							m_list.End();
							m_phase = PHASE.IGNORE;
						}
					}
					break;
				// Once the price notice is closed, a yes/no confirmation follows.
				case PHASE.MESS_WIN1:
					if(commonMessageWindow.isRunning == false) {
						commonMessageWindow.SetSelectTypeYesNo(ShopConst.SELL_ITEM_ANSWER2_YES, ShopConst.SELL_ITEM_ANSWER2_NO);
						commonMessageWindow.SetMessage(ShopConst.SELL_ITEM_FORMAT2, 520, 520);
						commonMessageWindow.BeginMessageWindow();
						m_phase = PHASE.MESS_WIN2;
					}
					break;
				case PHASE.MESS_WIN2:
					if(commonMessageWindow.isRunning == false) {
						if(commonMessageWindow.IsSelectResultYES() == true) {
							commonMessageWindow.SetSelectTypeOK(ShopConst.SELL_ITEM_ANSWER3_OK);
							commonMessageWindow.SetMessage(ShopConst.SELL_ITEM_FORMAT3, 520, 520);
							commonMessageWindow.BeginMessageWindow();
							m_phase = PHASE.MESS_WIN3;
						}
						else {
							// On No the OK flag is cleared and the still-open list is polled
							// again, so the player can change the selection.
							m_list.ReSetOKFlag();
							m_phase = PHASE.ITEM_LIST;
						}
					}
					break;
				case PHASE.MESS_WIN3:
					if(commonMessageWindow.isRunning == false) {
						// Closing the list here leaves the selection in place, so the IGNORE
						// branch applies the sale on a later frame.
						m_list.End();
						m_phase = PHASE.IGNORE;
					}
					break;
				case PHASE.ITEM_HAVE_UP:
					// Whatever the answer, the phase returns to IGNORE once the window closes. On
					// Yes the limit rises by 20 and 10 premium coins are spent, for example 100
					// becoming 120, and the result message reuses the same window.
					if(SceneManager.messageSystem.commonMessageWindow.isRunning == false) {
						if(SceneManager.messageSystem.commonMessageWindow.IsSelectResultYES() == true) {
							int oldMaxItem = _player.itemMax;
							_player.itemMax += ShopConst.MATERIAL_MAX_UP_NUM;
							// Running total of premium coins spent on material capacity, kept on
							// the player singleton.
							Player.instance.m_iItemHaveUpConsumption += ShopConst.MATERIAL_MAX_UP_COST;
							_player.deleteExCoin(ShopConst.MATERIAL_MAX_UP_COST);
							string mess = string.Format(ShopConst.Text.MATERIAL_MAX_UP_FINISH, oldMaxItem, _player.itemMax);
							SceneManager.messageSystem.commonMessageWindow.SetMessage(mess, 520, 520);
							SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
							SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
						}
						m_phase = PHASE.IGNORE;
					}
					break;
				case PHASE.EQUIP_HAVE_UP:
					if(SceneManager.messageSystem.commonMessageWindow.isRunning == false) {
						if(SceneManager.messageSystem.commonMessageWindow.IsSelectResultYES() == true) {
							// Same as the material case, with a step of 10: for example, 50
							// becomes 60.
							int oldMaxEquip = _player.equipMax;
							_player.equipMax += ShopConst.EQUIP_MAX_UP_NUM;
							Player.instance.m_iEquipHaveUpConsumption += ShopConst.EQUIP_MAX_UP_COST;
							_player.deleteExCoin(ShopConst.EQUIP_MAX_UP_COST);
							string mess = string.Format(ShopConst.Text.EQUIP_MAX_UP_FINISH, oldMaxEquip, _player.equipMax);
							SceneManager.messageSystem.commonMessageWindow.SetMessage(mess, 520, 520);
							SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
							SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
						}
						m_phase = PHASE.IGNORE;
					}
					break;
				case PHASE.CLASS_RECHANGE:
					if(SceneManager.messageSystem.commonMessageWindow.isRunning == false) {
						if(SceneManager.messageSystem.commonMessageWindow.IsSelectResultYES() == true) {
							// On Yes the back/home control is hidden for the whole sequence and 10
							// coins are charged before all three class changes are reset;
							// ShowBackHome restores the control once every character has been
							// checked.
							SceneManager.messageSystem.commonInfoBar.HideBackHome();
							_player.deleteExCoin(ShopConst.CLASS_RECHANGE_COST);
							Util.ResetClassChange(Const.CHARA_NOMAN_ID);
							Util.ResetClassChange(Const.CHARA_CELIS_ID);
							Util.ResetClassChange(Const.CHARA_LILY_ID);
							iClassChangeChar = 0;
							m_phase = PHASE.CLASS_RECHANGE2;
						}
						else {
							m_phase = PHASE.IGNORE;
						}
					}
					break;
				case PHASE.CLASS_RECHANGE2:
					// Waits for any open message, then tests the current character: below the
					// level from Util.GetClassChangeLevel the index moves on, otherwise the class
					// choice window opens.
					if(SceneManager.messageSystem.commonMessageWindow.isRunning == false) {
						if(iClassChangeChar < Const.CHARA_ID_MAX) {
							int lv = Player.instance.characters[iClassChangeChar].level;
							int needLv = Util.GetClassChangeLevel(iClassChangeChar);
							if(lv < needLv) {
								iClassChangeChar++;
							}
							else {
								m_phase = PHASE.CLASS_RECHANGE3;
							}
						}
						else {
							SceneManager.messageSystem.commonInfoBar.ShowBackHome();
							m_phase = PHASE.CLASS_RECHANGE5;
						}
					}
					break;
				case PHASE.CLASS_RECHANGE3:
					// Runs in one frame: it loads the character into the class window, opens it
					// and moves on to wait for it.
					SceneManager.messageSystem.classChangeWindow.SetClassChangeCharacter(iClassChangeChar);
					SceneManager.messageSystem.classChangeWindow.BeginMessageWindow();
					m_phase = PHASE.CLASS_RECHANGE4;
					break;
				case PHASE.CLASS_RECHANGE4:
					if(SceneManager.messageSystem.classChangeWindow.isRunning == false) {
						// Choice A is stored as false and the other choice as true. The completion
						// notice is shown, then control returns to CLASS_RECHANGE2, which waits
						// for that notice to close.
						if(SceneManager.messageSystem.classChangeWindow.IsSelectResultClassA() == true) {
							Util.SetClassChange(iClassChangeChar, false);
						}
						else {
							Util.SetClassChange(iClassChangeChar, true);
						}
						string mess = ResultMain.GetClassChangeFinishText(Util.GetClassName(iClassChangeChar));
						SceneManager.messageSystem.commonMessageWindow.SetMessage(mess, 520, 520);
						SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
						SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
						m_phase = PHASE.CLASS_RECHANGE2;
					}
					break;
				case PHASE.CLASS_RECHANGE5:
					// Pause of one frame before returning to idle after the class sequence.
					m_phase = PHASE.IGNORE;
					break;
			}
		}

		//
		// User Events
		//
		void ClickExCoinBuy()
		{
			// Each handler does nothing until the shared list is available or while it is open, so
			// a second flow cannot start over the list.
			if (m_list == null) {
				return;
			}
			
			if (m_list.IsRunning()) {
				return;
			}
			
			// Opens the premium currency store; while it is open the IGNORE branch skips applying
			// sales.
			thisSceneManager.BeginRMShopList();
			
			Util.PlaySEofDecision();
		}
		
		void ClickExItemBuy()
		{
			if (m_list == null) {
				return;
			}
			if (m_list.IsRunning()) {
				return;
			}
			
			// Only the decision sound plays here; no purchase flow is started.
			Util.PlaySEofDecision();
		}
		
		void ClickWeaponSell()
		{
			if (m_list == null) {
				return;
			}
			if (m_list.IsRunning()) {
				return;
			}
			
			m_list.ClearItems();
			// The list toggles this screen's object while it is shown.
			m_list.SetHideGameObject(gameObject);	// 自身を無効・有効にするようにリストを設定
			m_list.Begin("裝備清單", true, false);				// リスト表示を開始
			m_list.SetOKButtonLabel(Const.SELL_BUTTON_CAPTION);		// OKボタンのラベルをセット
			
			// FindAll with an always-true predicate gives a separate list, so sorting does not
			// reorder the player's inventory.
			List<EquipInv> equipInvs = _player.equipInvs.FindAll(x=>true);
			Util.SortEquipID(equipInvs);
			EquipInv prevInv = null;
			ItemSelectViewCell cell = null;
			int iSameNum = 0;
			// Only equipment with charaId -1 is listed. Consecutive sorted entries with the same
			// equipId share one cell whose count grows, except EQUIP_CREATED entries, which always
			// get their own cell. For example, sorted IDs 5, 5, 7 give a cell for 5 with count 2
			// and a cell for 7 with count 1.
			foreach (var equipInv in equipInvs) {
				if(equipInv.charaId == Const.CHARA_NONE_ID) {
					if(prevInv == null || prevInv.equipId != equipInv.equipId || equipInv.created == Const.EQUIP_CREATED || prevInv.created == Const.EQUIP_CREATED) {
						iSameNum = 0;
						cell = m_list.AddEquipInv(equipInv, true, true);
						// The cell is marked new when the equipment has not been equipped.
						cell.SetNew(!equipInv.equipped);
						prevInv = equipInv;
					}
					iSameNum++;
					if(cell != null) {
						cell.SetItemNum(iSameNum);
					}
				}
			}

			m_list.ItemReposition();
			
			m_phase = PHASE.ITEM_LIST;
			
			Util.PlaySEofDecision();
		}
		
		void ClickItemSell()
		{
			if (m_list == null) {
				return;
			}
			if (m_list.IsRunning()) {
				return;
			}
			
			m_list.ClearItems();
			m_list.SetHideGameObject(gameObject);	// 自身を無効・有効にするようにリストを設定
			m_list.Begin("素材清單", true, false);				// リスト表示を開始
			m_list.SetOKButtonLabel(Const.SELL_BUTTON_CAPTION);		// OKボタンのラベルをセット

			// Same grouping as the equipment list, by item id, without the charaId filter or the
			// EQUIP_CREATED exception.
			List<ItemInv> itemInvs = _player.itemInvs.FindAll(x=>true);
			Util.SortItemID(itemInvs);
			ItemInv prevInv = null;
			ItemSelectViewCell cell = null;
			int iSameNum = 0;
			foreach (var itemInv in itemInvs) {
				if(prevInv == null || prevInv.id != itemInv.id) {
					iSameNum = 0;
					cell = m_list.AddItemInv(itemInv, true, true);
					prevInv = itemInv;
				}
				iSameNum++;
				if(cell != null) {
					cell.SetItemNum(iSameNum);
				}
			}
			
			m_list.ItemReposition();
			
			m_phase = PHASE.ITEM_LIST;
			
			Util.PlaySEofDecision();
		}

		void ClickItemHaveUp()
		{
			// Fewer than 10 premium coins sends the player to the store. The cap of 300 is checked
			// against the current limit before the 20 is added, and the decision sound plays on
			// every path.
			if(ShopConst.MATERIAL_MAX_UP_COST > _player.exCoin) {
				thisSceneManager.SuggestRMShopList ();
			}
			else if(_player.itemMax < ShopConst.MAX_MATERIAL_TOTES) {
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeYesNo(Const.COMMON_MESS_YES, Const.COMMON_MESS_NO);
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ShopConst.Text.MATERIAL_MAX_UP_INFO, 520, 520);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				m_phase = PHASE.ITEM_HAVE_UP;
			}
			else {
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ShopConst.Text.MATERIAL_DONT_MAX_UP, 520, 520);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
			}
			
			Util.PlaySEofDecision();
		}

		void ClickEquipHaveUp()
		{
			// Same flow as the material capacity raise, with a cap of 150 on the current equipment
			// limit.
			if(ShopConst.EQUIP_MAX_UP_COST > _player.exCoin) {
				thisSceneManager.SuggestRMShopList ();
			}
			else if(_player.equipMax < ShopConst.MAX_EQUIP_TOTES) {
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeYesNo(Const.COMMON_MESS_YES, Const.COMMON_MESS_NO);
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ShopConst.Text.EQUIP_MAX_UP_INFO, 520, 520);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
				m_phase = PHASE.EQUIP_HAVE_UP;
			}
			else {
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ShopConst.Text.EQUIP_DONT_MAX_UP, 520, 520);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
			}
			
			Util.PlaySEofDecision();
		}

		void ClickClassChangeReset()
		{
			// Checks run in order: first the level of noman against CLASS_CHANGE_LEVEL[1], then
			// whether a quest is in progress, and only then the 10-coin balance.
			if(Player.instance.noman.level < Const.CLASS_CHANGE_LEVEL[1]) {
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ShopConst.Text.DONT_CLASS_RECHANGE_YET, 520, 520);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
			}
			else if(Player.instance.getCurrentQuestInv() != null) {	// 探索中は不可
				SceneManager.messageSystem.commonMessageWindow.SetSelectTypeOK(Const.COMMON_MESS_OK);
				SceneManager.messageSystem.commonMessageWindow.SetMessage(ShopConst.Text.DONT_CLASS_RECHANGE_QUESTNOW, 520, 520);
				SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
			}
			else {
				if(ShopConst.CLASS_RECHANGE_COST > _player.exCoin) {
					thisSceneManager.SuggestRMShopList();
				}
				else {
					SceneManager.messageSystem.commonMessageWindow.SetSelectTypeYesNo(Const.COMMON_MESS_YES, Const.COMMON_MESS_NO);
					SceneManager.messageSystem.commonMessageWindow.SetMessage(ShopConst.Text.CLASS_RECHANGE_INFO, 520, 520);
					SceneManager.messageSystem.commonMessageWindow.BeginMessageWindow();
					m_phase = PHASE.CLASS_RECHANGE;
				}
			}
			
			Util.PlaySEofDecision();
		}

		//
		// Impliments
		//
		public override void Initialize ()
		{
			Reinitialize();
		}
		
		public override void Reinitialize()
		{
			_player = Player.instance;
			m_list = SceneManager.itemSelectView;
			
			// Clears a leftover selection so re-entering the screen cannot trigger a sale in the
			// IGNORE branch.
			if (m_list != null) {
				m_list.ClearSelectItems();
			}

			m_phase = PHASE.IGNORE;

			labelEquipSell.text = ShopConst.Text.EQUIP_SELL_BUTTON;
			collEquipSell.enabled = true;
			// A near-zero duration makes the fade effectively instant, so every button is fully
			// visible and tappable again.
			ButtonTweenAlpha(collEquipSell.gameObject, 1.00f, 0.00001f);
			labelMaterialSell.text = ShopConst.Text.MATERIAL_SELL_BUTTON;
			collMaterialSell.enabled = true;
			ButtonTweenAlpha(collMaterialSell.gameObject, 1.00f, 0.00001f);
			
			labelEquipMaxUp.text =ShopConst.Text.EQUIP_MAX_UP_BUTTON;
			collEquipMaxUp.enabled = true;
			ButtonTweenAlpha(collEquipMaxUp.gameObject, 1.00f, 0.00001f);
			labelMaterialMaxUp.text = ShopConst.Text.MATERIAL_MAX_UP_BUTTON;
			collMaterialMaxUp.enabled = true;
			ButtonTweenAlpha(collMaterialMaxUp.gameObject, 1.00f, 0.00001f);

			labelReClassChange.text = ShopConst.Text.CLASS_RECHANGE_BUTTON;
			collReClassChange.enabled = true;
			ButtonTweenAlpha(collReClassChange.gameObject, 1.00f, 0.00001f);
			
			labelBuyCrystal.text = ShopConst.Text.BUY_CRYSTAL_BUTTON;
			collBuyCrystal.enabled = true;
			ButtonTweenAlpha(collBuyCrystal.gameObject, 1.00f, 0.00001f);

			// Snaps a moved character back with a zero-length tween. Clearing eventReceiver stops
			// the finished tween from calling NPC1Return, which would start another slide.
			if(m_spriteNPC1 != null) {
				TweenPosition tw = Util.UITweenerPreBegin<TweenPosition>(
					TweenPosition.Begin(m_spriteNPC1.gameObject, 0, Vector3.zero)
					);
				tw.eventReceiver = null;
			}
			m_bNPC1Move = false;
			if(m_spriteNPC2 != null) {
				TweenPosition tw = Util.UITweenerPreBegin<TweenPosition>(
					TweenPosition.Begin(m_spriteNPC2.gameObject, 0, Vector3.zero)
					);
				tw.eventReceiver = null;
			}
			m_bNPC2Move = false;
		}
		
		public override void Cleanup()
		{
		}

		// 転生所、NPC1タップ、NPC2タップ
		void OnNPC1(GameObject go) {
			if(!m_bNPC1Move) {
				// The sprite is looked up on every tap, unlike character 2, whose sprite is cached
				// after the first tap.
				m_spriteNPC1 = go.transform.GetComponentInChildren<UISprite>();
				// Slides the character 300 units down over 2 seconds. When the tween finishes,
				// NPC1Return starts the slide back, so the whole trip takes about 4 seconds.
				TweenPosition tw = Util.UITweenerPreBegin<TweenPosition>(
				TweenPosition.Begin(m_spriteNPC1.gameObject, 2.0f, Vector3.down * 300)
				);
			tw.eventReceiver = gameObject;
			tw.callWhenFinished = "NPC1Return";
			m_bNPC1Move = true;

				// The three premium buttons are disabled at once and fade out over 1.3 seconds,
				// with delays of 0.3, 0.5 and 0.8 seconds so they vanish one after another.
				collEquipMaxUp.enabled = false;
				collMaterialMaxUp.enabled = false;
				collReClassChange.enabled = false;
				ButtonTweenAlpha(collEquipMaxUp.gameObject, 0.00f, 1.30f, 0.3f);
				ButtonTweenAlpha(collMaterialMaxUp.gameObject, 0.00f, 1.30f, 0.5f);
				ButtonTweenAlpha(collReClassChange.gameObject, 0.00f, 1.30f, 0.8f);
			}
		}
		void NPC1Return() {
			// Slides the character back over 2 seconds, and the buttons fade back in with delays
			// that reverse the fade-out order.
			TweenPosition tw = Util.UITweenerPreBegin<TweenPosition>(
				TweenPosition.Begin(m_spriteNPC1.gameObject, 2.0f, Vector3.zero )
				);
			tw.eventReceiver = gameObject;
			tw.callWhenFinished = "NPC1MoveEnd";
			ButtonTweenAlpha(collEquipMaxUp.gameObject, 1.00f, 1.30f, 1.0f);
			ButtonTweenAlpha(collMaterialMaxUp.gameObject, 1.00f, 1.30f, 0.8f);
			ButtonTweenAlpha(collReClassChange.gameObject, 1.00f, 1.30f, 0.5f);
		}
		void NPC1MoveEnd() {
			// The flag check means a Reinitialize that already reset state does not re-enable
			// colliders a second time.
			if(m_bNPC1Move) {
				collEquipMaxUp.enabled = true;
				collMaterialMaxUp.enabled = true;
				collReClassChange.enabled = true;
				m_bNPC1Move = false;
			}
		}

		void OnNPC2(GameObject go) {
			if(!m_bNPC2Move) {
				if(m_spriteNPC2 == null) {
					// Cached after the first tap, so later taps reuse the same sprite.
					m_spriteNPC2 = go.transform.GetComponentInChildren<UISprite>();
				}
				// Same pattern as character 1, moving 240 units down and hiding the two sell
				// buttons.
				TweenPosition tw = Util.UITweenerPreBegin<TweenPosition>(
				TweenPosition.Begin(m_spriteNPC2.gameObject, 2.0f, Vector3.down * 240)
				);
				tw.eventReceiver = gameObject;
				tw.callWhenFinished = "NPC2Return";
				m_bNPC2Move = true;

				collEquipSell.enabled = false;
				collMaterialSell.enabled = false;
				ButtonTweenAlpha(	collEquipSell.gameObject, 0.00f, 1.30f, 0.3f);
				ButtonTweenAlpha(	collMaterialSell.gameObject, 0.00f, 1.30f, 0.8f);
			}
		}
		void NPC2Return() {
			TweenPosition tw = Util.UITweenerPreBegin<TweenPosition>(
				TweenPosition.Begin(m_spriteNPC2.gameObject, 2.0f, Vector3.zero )
				);
			tw.eventReceiver = gameObject;
			tw.callWhenFinished = "NPC2MoveEnd";
			ButtonTweenAlpha(	collEquipSell.gameObject, 1.00f, 1.30f, 1.0f);
			ButtonTweenAlpha(	collMaterialSell.gameObject, 1.00f, 1.30f, 0.5f);
		}
		void NPC2MoveEnd() {
			if(m_bNPC2Move) {
				collEquipSell.enabled = true;
				collMaterialSell.enabled = true;
				m_bNPC2Move = false;
			}
		}

		/// <summary>
		/// Fades each direct child of the button rather than the button object, which keeps its
		/// collider. fTime is the fade duration and fDelay the wait before it starts.
		/// </summary>
		private void ButtonTweenAlpha(GameObject button, float fAlpha = 1, float fTime = 0.00001f, float fDelay = 0) {
			for(int i=0; i<button.transform.childCount; i++) {
				TweenAlpha tw = Util.UITweenerPreBegin<TweenAlpha>(
				TweenAlpha.Begin(button.transform.GetChild(i).gameObject, fTime, fAlpha)
				);
				tw.delay = fDelay;
			}
		}
}

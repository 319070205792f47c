/*
 * The shared list window: a caption, rows made from a row prefab, an OK button and a close
 * button. Rows can be picked (several units of one row when it holds more than one), and the
 * screen reads the picks after OK. While it is shown, the children of the screen object given by
 * SetHideGameObject are hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemSelectView : MonoBehaviour
{
	public UILabel m_labelCaption;
	public UILabel m_labelOK;
	public UITable m_table;
	public GameObject m_goCellPrefab;

	/// <summary>
	/// The rows are kept in the order they were added, and that count also names each new row.
	/// </summary>
	private List<ItemSelectViewCell> m_cells = new List<ItemSelectViewCell>();
	/// <summary>
	/// Only children that Begin itself switched off are stored here, so End turns back on just
	/// those and leaves children that were already hidden as they were.
	/// </summary>
	private List<GameObject> m_hidden = new List<GameObject>();
	private GameObject m_goHide;
	private bool m_bRunning;
	private bool m_bOK;
	private bool m_bSelectable;

	public bool selectable { get { return m_bSelectable; } }

	// bSelectable で行を選べる。bCloseOnly なら OK ボタンを出さない
	public void Begin( string strCaption, bool bSelectable = true, bool bCloseOnly = false )
	{
		m_labelCaption.text = strCaption;
		m_bSelectable = bSelectable;
		// The OK button's parent object is hidden for a close-only list.
		m_labelOK.transform.parent.gameObject.SetActive( !bCloseOnly );
		m_bRunning = true;
		// OnOK only raises this flag and leaves the window open, so after reading the picks the
		// screen must call End or ReSetOKFlag, or the same click is seen again.
		m_bOK = false;
		gameObject.SetActive( true );
		m_hidden.Clear();
		if( m_goHide != null ) {
			for( int i = 0; i < m_goHide.transform.childCount; i++ ) {
				GameObject go = m_goHide.transform.GetChild( i ).gameObject;
				if( go.activeSelf ) { m_hidden.Add( go ); go.SetActive( false ); }
			}
		}
	}

	public void End()
	{
		m_bRunning = false;
		gameObject.SetActive( false );
		foreach( GameObject go in m_hidden ) go.SetActive( true );
		m_hidden.Clear();
	}

	public void SetOKButtonLabel( string strLabel ) { m_labelOK.text = strLabel; }
	public void SetHideGameObject( GameObject go ) { m_goHide = go; }

	public void ClearItems()
	{
		foreach( ItemSelectViewCell cell in m_cells ) {
			// Unity destroys the object at the end of the frame, so each row is first detached and
			// switched off to take it out of the table at once.
			cell.transform.parent = null;
			cell.gameObject.SetActive( false );
			Destroy( cell.gameObject );
		}
		m_cells.Clear();
	}

	// bShowPrice で値段を出す。bSellPrice ならそれを売値にする
	public ItemSelectViewCell AddItemInv( ItemInv inv, bool bShowPrice, bool bSellPrice = false )
	{
		ItemSelectViewCellData data = new ItemSelectViewCellData();
		data.itemInv = inv;
		data.m_iID = inv.id;
		data.m_strName = inv.item.name;
		data.m_strParam = Const.ITEM_LIST_TYPES[inv.type];
		data.m_strAttribute = bShowPrice ? PriceText( inv.price, bSellPrice ) : string.Empty;
		return AddItem( data );
	}

	public ItemSelectViewCell AddEquipInv( EquipInv inv, bool bShowPrice, bool bSellPrice = false )
	{
		ItemSelectViewCellData data = new ItemSelectViewCellData();
		data.equipInv = inv;
		data.m_iID = inv.equipId;
		// Equipment not marked as created by combining gets the material suffix after its name.
		data.m_strName = inv.equip.name + ( inv.created == Const.EQUIP_CREATED ? string.Empty : Const.EQUIP_EX_MATERIAL_NAME );
		data.m_strParam = inv.type == Const.EQUIP_TYPE_WEAPON ? Const.ITEM_LIST_TYPE_WEAPON : Const.ITEM_LIST_TYPE_ACCESSORY;
		data.m_strAttribute = bShowPrice ? PriceText( inv.price, bSellPrice ) : string.Empty;
		return AddItem( data );
	}

	private static string PriceText( int iPrice, bool bSellPrice )
	{
		// For a sell price the list price first goes through Util.GetSellPrice.
		return Const.COUNT_COIN_TEXT( bSellPrice ? Util.GetSellPrice( iPrice ) : iPrice );
	}

	public ItemSelectViewCell AddItem( ItemSelectViewCellData data )
	{
		GameObject go = (GameObject)Instantiate( m_goCellPrefab );
		// Names follow the add order: the third row added is "Row2".
		go.name = "Row" + m_cells.Count;
		go.transform.parent = m_table.transform;
		ItemSelectViewCell cell = go.GetComponent<ItemSelectViewCell>();
		// SetData also sets the row's pick count back to zero.
		cell.SetData( this, data );
		m_cells.Add( cell );
		return cell;
	}

	/// <summary>
	/// This is needed after adding or clearing rows so the table lays them out again.
	/// </summary>
	public void ItemReposition() { m_table.Reposition(); }

	public bool IsRunning() { return m_bRunning; }
	public bool IsOKButtonClicked() { return m_bOK; }
	public void ReSetOKFlag() { m_bOK = false; }

	public int SelectedItemCount() { return Selected().Count; }
	/// <summary>
	/// The index counts picked rows only, in add order: with rows 0 and 2 picked, index 1 is row 2.
	/// The list is rebuilt on every call.
	/// </summary>
	public ItemSelectViewCellData GetSelectedItem( int i ) { return Selected()[i].data; }

	public void ClearSelectItems()
	{
		foreach( ItemSelectViewCell cell in m_cells ) cell.SetSelectCount( 0 );
	}

	private List<ItemSelectViewCell> Selected()
	{
		// A row counts once however many of its units are picked; the unit count stays in its
		// data.
		return m_cells.FindAll( c => c.data.m_iSelectCount > 0 );
	}

	// ボタン
	void OnOK() { m_bOK = true; }
	/// <summary>
	/// Closing goes through End, so the hidden children come back; the OK flag is left as it was.
	/// </summary>
	void OnClose() { End(); }
}

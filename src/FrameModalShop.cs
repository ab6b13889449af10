/*
 * Drives a modal shop with two tabs: a gold panel of six products bought through the native
 * purchase call, and an item panel of two products paid for with coins. OnInit fills the static
 * sprites, prices and tip texts from SHOP_PRODUCT and StringTable. OnEnter resets the scale, the
 * close callback and the tab, then refreshes the coin and owned counts. Purchases update UserData,
 * redraw the labels and notify the root. Leaving the frame runs any callback stored through
 * setMethod.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using devpotLib;

public class FrameModalShop : FrameBase {

    /// <summary>
    /// OnEnter clears this, so setMethod must be called after the frame is entered for the callback
    /// to run on OnLeave.
    /// </summary>
    System.Action	closeCallback		= null;
    Transform       panel_gold;
    Transform       panel_item;

	public override void OnInit(RootBase root)
	{
		base.OnInit (root);
		m_Name	= FRAME_NAME.ModalShop;
		m_Type	= FRAME_TYPE.Modal;

        // Both panels are cached here for onTap and the purchase handlers; the loop counts below
        // (6 and 2) must match the item_N children under each panel.
        panel_gold  = transform.FindChild("contents/panel_gold");
        panel_item  = transform.FindChild("contents/panel_item");

        for (int i = 0; i < 6; i++ )
        {
            var _panel = panel_gold.FindChild( "item_" + i );
            _panel.FindChild( "sprite_product" ).GetComponent<UISprite>().spriteName = "ui_shop_img_coin" + i;
            _panel.FindChild( "label_price" ).GetComponent<UILabel>().text = SHOP_PRODUCT.PRODUCT_PRICE_GOLD[i];

            // When the store price is null, empty or equal to one of the listed literals, the
            // label falls back to PRODUCT_LOCAL_PRICE_GOLD at the same index; otherwise the store
            // price stays.
            if(SHOP_PRODUCT.PRODUCT_PRICE_GOLD[i] == null || SHOP_PRODUCT.PRODUCT_PRICE_GOLD[i] == "0.99 $" || SHOP_PRODUCT.PRODUCT_PRICE_GOLD[i] == string.Empty || SHOP_PRODUCT.PRODUCT_PRICE_GOLD[i] == "Error" || SHOP_PRODUCT.PRODUCT_PRICE_GOLD[i] == "-200")
            {
                _panel.FindChild( "label_price" ).GetComponent<UILabel>().text = SHOP_PRODUCT.PRODUCT_LOCAL_PRICE_GOLD[i];  
            }
            else
            {
                _panel.FindChild( "label_price" ).GetComponent<UILabel>().text = SHOP_PRODUCT.PRODUCT_PRICE_GOLD[i];
            }
        }

        for ( int i = 0; i < 2; i++ )
        {
            var _panel = panel_item.FindChild( "item_" + i );
            _panel.FindChild( "sprite_product" ).GetComponent<UISprite>().spriteName = "ui_game_shop_item_" + i;
            _panel.FindChild( "label_amount" ).GetComponent<UILabel>().text = SHOP_PRODUCT.PRODUCT_AMOUNT_ITEM[i].ToString();
            _panel.FindChild( "label_price" ).GetComponent<UILabel>().text = SHOP_PRODUCT.PRODUCT_PRICE_ITEM[i].ToString();
            _panel.FindChild( "label_own_title" ).GetComponent<UILabel>().text = StringTable.SHOP_ITEM_OWN;
        }
        panel_item.FindChild( "label_description_0" ).GetComponent<UILabel>().text = StringTable.SHOP_ITEM_TIP_0;
        panel_item.FindChild( "label_description_1" ).GetComponent<UILabel>().text = StringTable.SHOP_ITEM_TIP_1;
	}
	
	public override void OnEnter ()
	{
		base.OnEnter ();
        // Scale grows with aspect ratio above 4:3. At 4:3 the bracket is 1, giving 0.68; at 16:9
        // it is 1.778 - 1.333 + 1 = 1.444, and times 0.68 that is about 0.98.
        transform.localScale = Vector3.one * (((float)Screen.width / Screen.height) - (4f / 3f) + 1f) * 0.68f;
		closeCallback	= null;
        // Every entry opens on the gold tab.
        onTap( 0 );
        updateGoldText();
        updateItemOwnText();
	}
	
	public override void OnLeave ()
	{
		base.OnLeave ();
		
		// Runs after base.OnLeave and uses whatever setMethod stored since the last OnEnter.
		if( closeCallback != null )
			closeCallback();
	}

	public void setMethod( System.Action _closeCallback )
	{
		closeCallback = _closeCallback;
	}

    public void onClickClose()
    {
        MgrSound.instance.PlayFX( "sn2" );
        m_Root.DetachFrame( m_Name );
    }

    public void onClickItemProduct( GameObject obj )
    {
        MgrSound.instance.PlayFX( "sn1" );
        // The product index is the number after the last underscore of the clicked object's name,
        // so "item_1" gives 1; a name without a numeric tail makes int.Parse throw.
        var splited = obj.name.Split( "_".ToCharArray() );
        var index = int.Parse( splited[splited.Length - 1] );
        var currentGold = UserData.instance.getCoin();
        var selectedItemPrice = SHOP_PRODUCT.PRODUCT_PRICE_ITEM[index];
        // When coins fall short nothing changes; the alert's OK action switches to the gold tab.
        if ( currentGold < selectedItemPrice )
        {
            var func = new Action(() =>
                {
                    onTap( 0 );
                }
            );
            m_Root.ShowAlert( StringTable.NOT_ENOUGH_GOLD, AlertButtonType.OK, func, null, 0 );
            return;
        }
        
        // The item count rises by the pack amount and the cost is deducted, then the labels are
        // redrawn and the root is told about both user and item changes.
        UserData.instance.setItemCount( index, UserData.instance.getItemCount( index ) + SHOP_PRODUCT.PRODUCT_AMOUNT_ITEM[index] );
        UserData.instance.setCoin( currentGold - selectedItemPrice);
        updateGoldText();
        updateItemOwnText();
        m_Root.Notify( NOTIFICATION_TYPE.UPDATE_USER_INFO );
        m_Root.Notify( NOTIFICATION_TYPE.UPDATE_ITEM_INFO );
    }

    public void onClickGoldProduct( GameObject obj )
    {
        MgrSound.instance.PlayFX( "sn1" );
        var splited = obj.name.Split( "_".ToCharArray() );
        var index = int.Parse( splited[splited.Length - 1] );
        
        // Coins are granted only through Response, and the response string itself is ignored.
        var success = new Action(
            () =>
            {
                m_Root.ShowLoading( false );
                UserData.instance.setCoin( UserData.instance.getCoin() + SHOP_PRODUCT.PRODUCT_AMOUNT_GOLD[index] );
                updateGoldText();
                m_Root.Notify( NOTIFICATION_TYPE.UPDATE_USER_INFO );
            }
            );

        var Response = new Action<string>((string data) =>
            {
                success();
            }
        );

        // A failed purchase only dismisses the loading display; coins and labels stay as they
        // were.
        var Error = new Action<string>(
            (string error) =>
            {
                m_Root.ShowLoading( false );
            }
        );

        // Loading is shown before the purchase call so that it stays up until Response or Error
        // hides it.
        m_Root.ShowLoading( true, false );

        MgrNative.instance.Purchase(SHOP_PRODUCT.PRODUCT_SKU_GOLD[index], Response, Error);
    }

    public void onClickTap( GameObject obj )
    {
        MgrSound.instance.PlayFX( "sn1" );
        // Taps on objects with any other name are ignored.
        if ( obj.name.Equals( "button_gold" ) )
        {
            onTap( 0 );
        }
        else if ( obj.name.Equals( "button_item" ) )
        {
            onTap( 1 );
        }
    }

    /// <summary>
    /// Index 0 shows gold; index 1 shows items and refreshes the owned counts; any other value
    /// leaves both panels as they are.
    /// </summary>
    public void onTap( int index = 0 )
    {
        if ( index == 0 ) {
            panel_gold.gameObject.SetActive( true );
            panel_item.gameObject.SetActive( false );
        }
        if ( index == 1 ) {
            panel_gold.gameObject.SetActive( false );
            panel_item.gameObject.SetActive( true );
            updateItemOwnText();
        }
    }

    void updateGoldText()
    {
        transform.FindChild( "contents/panel_userCoin/label_coin" ).GetComponent<UILabel>().text = UtilString.CommaFormat( UserData.instance.getCoin().ToString() );
    }

    void updateItemOwnText()
    {
        for ( int i = 0; i < 2; i++ )
        {
            // The path names item_0 and item_1 under panel_item, matching the two-item loop in
            // OnInit.
            transform.FindChild( "contents/panel_item/item_" + i + "/label_own" ).GetComponent<UILabel>().text = UserData.instance.getItemCount( i ).ToString();
        }
    }
}

using System;
using devpotLib;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    GameObject root = new GameObject("UI Root");
    FrameModalShop shop;
    RootBase rootBase;
    MgrAdmob ads = MgrAdmob.instance;

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        StoreBilling.AnswerPaidForTests(false);
        Input.mouseButtons[0] = false;
        Array.Fill(SHOP_PRODUCT.PRODUCT_PRICE_GOLD, "");
    }

    void Open(int coin)
    {
        PlayerPrefs.SetInt("coin", coin);
        shop = root.transform.FindChild("ModalShop").gameObject.AddComponent(typeof(FrameModalShop)) as FrameModalShop;
        rootBase = root.AddComponent(typeof(RootBase)) as RootBase;
        rootBase.AttachFrame(FRAME_NAME.ModalShop);
    }

    static bool On(Component on, string path) { return on.transform.FindChild(path).gameObject.activeSelf; }
    Transform At(string path) { return shop.transform.FindChild("contents/" + path); }
    string Label(string path) { return At(path).GetComponent<UILabel>().text; }
    (bool, bool) Tabs() { return (On(shop, "contents/panel_gold"), On(shop, "contents/panel_item")); }

    [Fact]
    public void OpenShopShowsProductsCoinsAndGoldTab()
    {
        Open(12345);
        Assert.Equal("ui_shop_img_coin2", At("panel_gold/item_2/sprite_product").GetComponent<UISprite>().spriteName);
        Assert.Equal("$5.99", Label("panel_gold/item_2/label_price"));
        Assert.Equal("3", Label("panel_item/item_1/label_amount"));
        Assert.Equal("800", Label("panel_item/item_1/label_price"));
        Assert.Equal("12,345", Label("panel_userCoin/label_coin"));
        Assert.Equal((true, false), Tabs());
    }

    [Theory]
    [InlineData(null, "$0.99")]
    [InlineData("", "$0.99")]
    [InlineData("Error", "$0.99")]
    [InlineData("-200", "$0.99")]
    [InlineData("0.99 $", "$0.99")]
    [InlineData("1,200 KRW", "1,200 KRW")]
    public void StorePriceShowsUnlessTheStoreGaveNone(string storePrice, string shown)
    {
        SHOP_PRODUCT.PRODUCT_PRICE_GOLD[0] = storePrice;
        Open(0);
        Assert.Equal(shown, Label("panel_gold/item_0/label_price"));
    }

    [Fact]
    public void TabsSwitchPanels()
    {
        Open(0);
        shop.onClickTap(At("button_item").gameObject);
        Assert.Equal((false, true), Tabs());
        shop.onClickTap(At("button_gold").gameObject);
        Assert.Equal((true, false), Tabs());
    }

    [Fact]
    public void BuyItemWithEnoughGold()
    {
        Open(1000);
        UserData.instance.setItemCount(1, 2);
        shop.onClickItemProduct(At("panel_item/item_1").gameObject);
        Assert.Equal(5, UserData.instance.getItemCount(1));
        Assert.Equal(200, UserData.instance.getCoin());
        Assert.Equal("5", Label("panel_item/item_1/label_own"));
        Assert.Equal("200", Label("panel_userCoin/label_coin"));
    }

    [Fact]
    public void NotEnoughGoldAlertsAndOkReturnsToGoldTab()
    {
        Open(799);
        shop.onClickTap(At("button_item").gameObject);
        shop.onClickItemProduct(At("panel_item/item_1").gameObject);
        Assert.True(On(root.transform, "alert"));
        Assert.Equal(StringTable.NOT_ENOUGH_GOLD, root.transform.FindChild("alert/label_message").GetComponent<UILabel>().text);
        Assert.Equal(0, UserData.instance.getItemCount(1));
        Assert.Equal(799, UserData.instance.getCoin());
        rootBase.onClickAlertOk();
        Assert.False(On(root.transform, "alert"));
        Assert.Equal((true, false), Tabs());
    }

    [Theory]
    [InlineData(true, 15050)]
    [InlineData(false, 50)]
    public void BuyGoldAddsThePacksGoldOnlyWhenPaid(bool paid, int coin)
    {
        Open(50);
        StoreBilling.AnswerPaidForTests(paid);
        shop.onClickGoldProduct(At("panel_gold/item_3").gameObject);
        Assert.Equal(coin, UserData.instance.getCoin());
        Assert.Equal(UtilString.CommaFormat(coin.ToString()), Label("panel_userCoin/label_coin"));
        Assert.False(On(root.transform, "loading"));
    }

    [Fact]
    public void CloseHidesTheShopAndRunsTheCallbackOnce()
    {
        Open(0);
        int calls = 0;
        shop.setMethod(() => calls++);
        shop.onClickClose();
        Assert.False(shop.gameObject.activeSelf);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void BannersStartHiddenAndFollowShowAndHide()
    {
        BannerView.all.Clear();
        ads.Initialize();
        Assert.All(BannerView.all, banner => Assert.True(banner.loaded && !banner.shown));
        ads.showBannerTop();
        Assert.True(ads.isBannerTopActive() && BannerView.all[0].shown);
        ads.hideBannerTop();
        Assert.False(ads.isBannerTopActive() || BannerView.all[0].shown);
        ads.showBannerRight();
        Assert.True(ads.isBannerRightActive() && BannerView.all[2].shown);
        ads.hideBannerRight();
        Assert.False(ads.isBannerRightActive() || BannerView.all[2].shown);
    }

    [Fact]
    public void ForcedInterstitialShowsUntilClosedThenANewOneLoads()
    {
        ads.Initialize();
        PlayerPrefs.SetInt("app_review", 1);
        ads.showInterstitial(0, true);
        Host.Step();
        var first = InterstitialAd.showing;
        Assert.True(ads.isInterstitialActive() && first != null);
        first.Close();
        Assert.False(ads.isInterstitialActive());
        ads.showInterstitial(0, true);
        Host.Step();
        Assert.NotSame(first, InterstitialAd.showing);
        InterstitialAd.showing.Close();
    }

    bool AskAfterClear(int stage)
    {
        PlayerPrefs.SetInt("last_clear_stage", stage);
        ads.showInterstitial();
        Host.Step();
        var shown = InterstitialAd.showing;
        if (shown != null) shown.Close();
        return shown != null;
    }

    [Fact]
    public void ClearCountRuleDecidesTheInterstitial()
    {
        ads.Initialize();
        Assert.False(AskAfterClear(50));
        PlayerPrefs.SetInt("app_review", 1);
        Assert.False(AskAfterClear(9) || AskAfterClear(9) || AskAfterClear(9));
        Assert.True(AskAfterClear(50) && AskAfterClear(50));
        Assert.False(AskAfterClear(49) || AskAfterClear(49));
        Assert.True(AskAfterClear(49));
        Assert.False(AskAfterClear(49));
    }

    [Fact]
    public void TutorialStartsHiddenThenShowsTheShadow()
    {
        var tutorial = new GameObject("Tutorial").AddComponent(typeof(TutorialBase));
        Assert.False(On(tutorial, "ItemUsefocus"));
        var collider = tutorial.transform.FindChild("TopRight/button_item_1").GetComponent<BoxCollider2D>();
        collider.enabled = false;
        tutorial.transform.FindChild("sprite_shadow").gameObject.SetActive(false);
        Host.Step();
        Assert.False(On(tutorial, "label_descript") || On(tutorial, "focus"));
        Assert.True(collider.enabled && On(tutorial, "sprite_shadow"));
        Input.mouseButtons[0] = true;
        Host.Step();
        Assert.False(On(tutorial, "sprite_shadow"));
    }
}

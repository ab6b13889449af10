// Does the Unity player's part: makes the scene's objects, then taps through the jobs as NGUI's buttons would.
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using devpotLib;

var root = new GameObject("UI Root");
var shop = root.transform.FindChild("ModalShop").gameObject.AddComponent(typeof(FrameModalShop)) as FrameModalShop;
var rootBase = root.AddComponent(typeof(RootBase)) as RootBase;
var tutorial = new GameObject("Tutorial").transform;
tutorial.gameObject.AddComponent(typeof(TutorialBase));
var ads = MgrAdmob.instance;

Transform At(string path) { return shop.transform.FindChild("contents/" + path); }
string Label(Transform node) { return node.GetComponent<UILabel>().text; }
bool On(Transform node) { return node.gameObject.activeSelf; }
void Show(string step)
{
    Console.WriteLine($"== {step}: shop {On(shop.transform)}, gold tab {On(At("panel_gold"))}, item tab {On(At("panel_item"))}, coins {Label(At("panel_userCoin/label_coin"))}, owned {Label(At("panel_item/item_0/label_own"))}/{Label(At("panel_item/item_1/label_own"))}, alert {On(root.transform.FindChild("alert"))} \"{Label(root.transform.FindChild("alert/label_message"))}\", loading {On(root.transform.FindChild("loading"))}");
}
void ShowAds(string step)
{
    Console.WriteLine($"== {step}: top {ads.isBannerTopActive()}, right {ads.isBannerRightActive()}, banners on screen {BannerView.all.FindAll(b => b.shown).Count} of {BannerView.all.Count}, interstitial {ads.isInterstitialActive()}");
}

ads.Initialize();
ShowAds("ads initialized");
rootBase.AttachFrame(FRAME_NAME.ModalShop);
Show("shop opened, scale " + shop.transform.localScale.x);
for (int i = 0; i < 6; i++)
    Console.WriteLine($"   {At("panel_gold/item_" + i + "/sprite_product").GetComponent<UISprite>().spriteName} {Label(At("panel_gold/item_" + i + "/label_price"))}");
for (int i = 0; i < 2; i++)
    Console.WriteLine($"   {At("panel_item/item_" + i + "/sprite_product").GetComponent<UISprite>().spriteName} x{Label(At("panel_item/item_" + i + "/label_amount"))} for {Label(At("panel_item/item_" + i + "/label_price"))}, {Label(At("panel_item/item_" + i + "/label_own_title"))}");
Console.WriteLine($"   {Label(At("panel_item/label_description_0"))} {Label(At("panel_item/label_description_1"))}");
shop.onClickTap(At("button_gold").gameObject);
Show("gold tab");
shop.onClickTap(At("button_item").gameObject);
Show("item tab");
shop.onClickItemProduct(At("panel_item/item_0").gameObject);
Show("item 0 tapped with no gold");
rootBase.onClickAlertOk();
Show("alert OK");
shop.onClickGoldProduct(At("panel_gold/item_0").gameObject);
Show("gold 0 tapped, the store answered unpaid");
shop.setMethod(() => Console.WriteLine("   close callback ran"));
shop.onClickClose();
Show("shop closed");

ads.showBannerTop();
ads.showBannerRight();
ShowAds("banners shown");
ads.hideBannerTop();
ads.hideBannerRight();
ShowAds("banners hidden");
ads.showInterstitial(0, true);
Host.Step();
ShowAds("interstitial asked for, no app review saved");

Host.Step();
Console.WriteLine($"== tutorial, mouse up: shadow {On(tutorial.FindChild("sprite_shadow"))}, ItemUsefocus {On(tutorial.FindChild("ItemUsefocus"))}, description {On(tutorial.FindChild("label_descript"))}, focus {On(tutorial.FindChild("focus"))}");
Input.mouseButtons[0] = true;
Host.Step();
Console.WriteLine($"== tutorial, mouse held: shadow {On(tutorial.FindChild("sprite_shadow"))}");

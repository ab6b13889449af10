// Does the Unity player's part: makes the scene's objects, then taps through the jobs as NGUI's buttons would.
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using devpotLib;

var root = new GameObject("UI Root");
var shop = root.transform.FindChild("ModalShop").gameObject.AddComponent(typeof(FrameModalShop)) as FrameModalShop;
var rootBase = root.AddComponent(typeof(RootBase)) as RootBase;
var tutorial = new GameObject("Tutorial").AddComponent(typeof(TutorialBase));

string Label(Component on, string path) { return on.transform.FindChild(path).GetComponent<UILabel>().text; }
bool On(Component on, string path) { return on.transform.FindChild(path).gameObject.activeSelf; }
GameObject Button(string path) { return shop.transform.FindChild(path).gameObject; }
void Show(string step)
{
    Console.WriteLine("== " + step);
    Console.WriteLine($"   shop {shop.gameObject.activeSelf}, scale {shop.transform.localScale.x:F2}, gold tab {On(shop, "contents/panel_gold")}, item tab {On(shop, "contents/panel_item")}, coins {Label(shop, "contents/panel_userCoin/label_coin")}, owned {Label(shop, "contents/panel_item/item_0/label_own")} / {Label(shop, "contents/panel_item/item_1/label_own")}");
    Console.WriteLine($"   alert {On(root.transform, "alert")} \"{Label(root.transform, "alert/label_message")}\", loading {On(root.transform, "loading")}");
}
void ShowAds(string step)
{
    Console.WriteLine($"== {step}: top {MgrAdmob.instance.isBannerTopActive()}, right {MgrAdmob.instance.isBannerRightActive()}, shown on screen {BannerView.all.FindAll(b => b.shown).Count} of {BannerView.all.Count}, interstitial {MgrAdmob.instance.isInterstitialActive()}");
}

MgrAdmob.instance.Initialize();
ShowAds("ads initialized");
rootBase.AttachFrame(FRAME_NAME.ModalShop);
Show("shop opened");
for (int i = 0; i < 6; i++)
    Console.WriteLine($"   gold {i}: {shop.transform.FindChild("contents/panel_gold/item_" + i + "/sprite_product").GetComponent<UISprite>().spriteName} {Label(shop, "contents/panel_gold/item_" + i + "/label_price")}");
for (int i = 0; i < 2; i++)
    Console.WriteLine($"   item {i}: {shop.transform.FindChild("contents/panel_item/item_" + i + "/sprite_product").GetComponent<UISprite>().spriteName} x{Label(shop, "contents/panel_item/item_" + i + "/label_amount")} for {Label(shop, "contents/panel_item/item_" + i + "/label_price")}, {Label(shop, "contents/panel_item/item_" + i + "/label_own_title")}");
Console.WriteLine($"   tips: {Label(shop, "contents/panel_item/label_description_0")} / {Label(shop, "contents/panel_item/label_description_1")}");
shop.onClickTap(Button("contents/button_item"));
Show("item tab tapped");
shop.onClickTap(Button("contents/button_gold"));
Show("gold tab tapped");
shop.onClickTap(Button("contents/button_item"));
shop.onClickItemProduct(Button("contents/panel_item/item_0"));
Show("item 0 tapped, no gold");
rootBase.onClickAlertOk();
Show("alert OK tapped");
shop.onClickGoldProduct(Button("contents/panel_gold/item_0"));
Show("gold 0 tapped, the store answered unpaid");
shop.setMethod(() => Console.WriteLine("   (close callback ran)"));
shop.onClickClose();
Show("shop closed");

MgrAdmob.instance.showBannerTop();
MgrAdmob.instance.showBannerRight();
ShowAds("banners shown");
MgrAdmob.instance.hideBannerTop();
MgrAdmob.instance.hideBannerRight();
ShowAds("banners hidden");
MgrAdmob.instance.showInterstitial(0, true);
Host.Step();
ShowAds("interstitial asked for (no app review saved)");

Input.mouseButtons[0] = false;
Host.Step();
Console.WriteLine($"== tutorial, mouse up: shadow {On(tutorial, "sprite_shadow")}, ItemUsefocus {On(tutorial, "ItemUsefocus")}, description {On(tutorial, "label_descript")}, focus {On(tutorial, "focus")}");
Input.mouseButtons[0] = true;
Host.Step();
Console.WriteLine($"== tutorial, mouse held: shadow {On(tutorial, "sprite_shadow")}");

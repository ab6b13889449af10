public enum FRAME_NAME { ModalShop }
public enum FRAME_TYPE { Modal }
public enum AlertButtonType { OK }
public enum NOTIFICATION_TYPE { UPDATE_USER_INFO, UPDATE_ITEM_INFO }

public class SHOP_PRODUCT
{
    public static readonly string[] PRODUCT_SKU_GOLD = { "gold_0", "gold_1", "gold_2", "gold_3", "gold_4", "gold_5" };
    public static readonly int[] PRODUCT_AMOUNT_GOLD = { 1000, 3300, 7000, 15000, 40000, 100000 };
    // the store's price strings, empty until a store answers
    public static readonly string[] PRODUCT_PRICE_GOLD = { "", "", "", "", "", "" };
    public static readonly string[] PRODUCT_LOCAL_PRICE_GOLD = { "$0.99", "$2.99", "$5.99", "$11.99", "$29.99", "$69.99" };
    public static readonly int[] PRODUCT_AMOUNT_ITEM = { 3, 3 };
    public static readonly int[] PRODUCT_PRICE_ITEM = { 500, 800 };
}

public class StringTable
{
    public const string SHOP_ITEM_OWN = "Own";
    public const string SHOP_ITEM_TIP_0 = "Hint: shows where a match is.";
    public const string SHOP_ITEM_TIP_1 = "Time: adds time to the clock.";
    public const string NOT_ENOUGH_GOLD = "Not enough gold.";
}

public class ADMOB
{
    public const string ANDROID_BANNER = "ca-app-pub-3940256099942544/6300978111";
    public const string ANDROID_MIDDLE = "ca-app-pub-3940256099942544/6300978111";
    public const string ANDROID_FRONT = "ca-app-pub-3940256099942544/1033173712";
}

// Stand-in for the store's billing: no store here, so every purchase answers unpaid through the error callback.
using System;

public static class StoreBilling
{
    static bool s_AnswerPaid;

    // For tests alone: the store answers paid, with the purchase's data.
    public static void AnswerPaidForTests(bool paid) { s_AnswerPaid = paid; }

    public static void Purchase(string sku, Action<string> response, Action<string> error)
    {
        if (s_AnswerPaid) response("{\"productId\":\"" + sku + "\",\"purchaseState\":0}");
        else error("unpaid: " + sku);
    }
}

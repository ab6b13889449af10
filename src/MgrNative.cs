using System;

public class MgrNative
{
    public static readonly MgrNative instance = new MgrNative();

    public void Purchase(string sku, Action<string> response, Action<string> error)
    {
        StoreBilling.Purchase(sku, response, error);
    }
}

// Stand-in for the app store's billing (nothing is sold): every purchase and restore answers unpaid; only a test's own call may set Paid.
using System;

public static class Billing
{
    public static bool Paid;

    public static bool Purchase(string product) => Answer("purchase of " + product);
    public static bool Restore(string product) => Answer("restore of " + product);

    static bool Answer(string request)
    {
        Console.WriteLine("Store: " + request + (Paid ? ": paid" : ": unpaid"));
        return Paid;
    }
}

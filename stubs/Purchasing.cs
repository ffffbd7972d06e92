// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: only the types that IAPManager's
// handlers take. No store is written, so nothing here completes a purchase: every purchase is unpaid.
namespace UnityEngine.Purchasing
{
    public class Product { }

    public enum PurchaseFailureReason { PaymentDeclined }
}

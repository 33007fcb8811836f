/// <summary>
/// A finished purchase, as IAppPurchase reports it.
/// </summary>
public class PurchaseInformation {
}

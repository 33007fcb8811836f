/// <summary>
/// A store item, as IAppPurchase reports it.
/// </summary>
public class ItemInformation {
}

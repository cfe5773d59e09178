// Stand-in for the StoreKit plugin's product record (StoreKitProduct). The project only names
// the type (appleMarket.productListReceived takes a List<StoreKitProduct>) and reads nothing
// from it.
public class StoreKitProduct
{
}

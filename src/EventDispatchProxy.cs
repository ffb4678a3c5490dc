/// <summary>
/// A plain dispatcher the store proxies add to their own object. Shops and GameSettings listen on
/// it for ApiManager.ON_PRODUCT_BOUGHT, ON_TRANSACTION_FAILED and ON_RATEPOPUP_CLOSED.
/// </summary>
public class EventDispatchProxy : EventDispatcher
{
}

/// <summary>
/// Holds a purchase's product identifier and receipt; error starts as "no_errors".
/// </summary>
public class PurchageResponds
{
	public string productIdentifier;
	public string receipt;
	public string error = "no_errors";

	public PurchageResponds()
	{
	}
}

/// <summary>
/// Where the purchase dialog was opened from, for analytics.
/// </summary>
public class DialogPurchase
{
	public static string FlurryFirst;
	public static string FlurrySecond;
}

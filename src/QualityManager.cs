/// <summary>
/// Global graphics quality setting, shared statically, starting at High.
/// </summary>
public class QualityManager
{
	public static E_Quality CurrentQuality = E_Quality.High;
}

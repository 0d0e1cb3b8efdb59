/// <summary>
/// Graphics quality levels; QualityManager starts at High.
/// </summary>
public enum E_Quality
{
	Low,
	High
}

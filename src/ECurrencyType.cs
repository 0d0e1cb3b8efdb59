/// <summary>SOFT is coins, HARD is gold.</summary>
public enum ECurrencyType
{
	SOFT,
	HARD
}

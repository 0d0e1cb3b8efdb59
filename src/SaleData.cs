public class SaleData
{
	/// <summary>The sale pack on offer, 0 to 2.</summary>
	public int id;
	public bool bought;
	/// <summary>Server time of the last daily pack bought.</summary>
	public long dailyTime;

	public bool IsShow()
	{
		return ! bought;
	}

	/// <summary>
	/// The daily pack was not bought on today's server day.
	/// </summary>
	public bool IsDaily()
	{
		return dailyTime / 86400 != Platform.GetServerTime() / 86400;
	}
}

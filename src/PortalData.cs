/// <summary>
/// Where the loading scene goes: the scene type and the portal in it.
/// </summary>
public class PortalData
{
	public int type, id;
}

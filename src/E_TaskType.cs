/// <summary>
/// Main or side missions; the scene builds one mission menu for each.
/// </summary>
public enum E_TaskType
{
	Main,
	Side
}

using UnityEngine;

/// <summary>
/// A scene object of which one stands: Instance is the last one awoken.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
	public static T Instance;

	void Awake()
	{
		Instance = (T) this;
	}
}

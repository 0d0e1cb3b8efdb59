using UnityEngine;

public class UIAds : MonoBehaviour
{
	bool isShow;

	/// <summary>
	/// Set true, it shows the feature-view ad unless the player has bought ads free.
	/// </summary>
	public bool IsShow
	{
		get { return isShow; }
		set
		{
			isShow = value;
			if( isShow && ! Platform.IsAdsFree() )
			{
				Platform.ShowFeatureView();
			}
		}
	}

	public void HideAll()
	{
		Platform.HideFeatureView();
		Platform.HideFullScreenSmall();
	}
}

using UnityEngine;

/// <summary>
/// One mission of the list in a TaskMainMenu.
/// </summary>
public class MissionItem : MonoBehaviour
{
	public GameObject selectObj;
	public UILabel label;

	int missionNum;

	public void Set( int missionNum )
	{
		this.missionNum = missionNum;
		label.text = AppManager.Instance.StorageManager.GetMissionName( missionNum );
	}

	public void SelectAction()
	{
		GetComponentInParent<TaskMainMenu>().UpdateTask( missionNum );
		selectObj.SetActiveRecursively( true );
	}
}

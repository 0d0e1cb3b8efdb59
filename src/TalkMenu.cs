/*
 * Drives two alternating dialogue panels plus a floating speech bubble. Awake finds all parts by
 * child path. Each ShowTalk or ShowTutorialTalk call hides the panel used last, fills the other
 * one and then flips nowNum, so consecutive lines swap panels. Each panel has eight NPC portraits,
 * and only the speaker's portrait is left visible. HideTalk closes both panels and the backdrop
 * but leaves the bubble and nowNum as they are.
 */
using UnityEngine;

public class TalkMenu : MonoBehaviour
{
	[System.NonSerialized]
	public GameObject[] TalkObj;
	[System.NonSerialized]
	public GameObject[] NpcObj;
	public UILabel[] labelInfo;
	public UILabel[] labelName;
	[System.NonSerialized]
	public int nowNum;

	[System.NonSerialized]
	public GameObject BubbleTalk;
	public UILabel labelNpc;
	[System.NonSerialized]
	public GameObject bg;

	void Awake()
	{
		// Replaces any inspector-assigned arrays with lookups, so the hierarchy must contain
		// Talk0, Talk1, Talk2 and bg with these child names.
		TalkObj = new GameObject[2]; 
		NpcObj = new GameObject[16];
		labelInfo = new UILabel[2]; 
		labelName = new UILabel[2]; 

		for( int i = 0 ; i < 2 ; i++ )
		{
			TalkObj[i] = transform.Find( "Talk" + i ).gameObject;
			labelInfo[i] = transform.Find( "Talk" + i + "/LabelInfo").GetComponent<UILabel>();
			labelName[i] = transform.Find( "Talk" + i + "/LabelName").GetComponent<UILabel>();
		}

		BubbleTalk = transform.Find( "Talk2" )	.gameObject;
		labelNpc  = transform.Find( "Talk2/Label").GetComponent<UILabel>();

		// Portraits 0 to 7 come from Talk0/bg/Npc0..7 and 8 to 15 from Talk1/bg/Npc0..7.
		for( int i = 0 ; i < 16 ; i++ )
		{
			if( i < 8 )
				NpcObj[i] = transform.Find( "Talk0/bg/Npc" + i ).gameObject;
			else
				NpcObj[i] = transform.Find( "Talk1/bg/Npc" + (i-8) ).gameObject;
		}
		
		bg = transform.Find("bg").gameObject;
		
	}

	public void ShowTutorialTalk( string text , bool isUp = false )
	{
		// Tutorial lines always use speaker 4.
		int id = 4;
		
		TalkObj[nowNum^1].SetActiveRecursively( false );

		// A panel raised to y -90 by isUp is moved back to -170 when it becomes the hidden one.
		if( TalkObj[nowNum^1].transform.localPosition.y == -90 )
		{
			TalkObj[nowNum^1].transform.localPosition = new Vector3( 0 , -170 , 0 );
		}

		TalkObj[nowNum].SetActiveRecursively( true );

		if( isUp )
		{
			TalkObj[nowNum].transform.localPosition = new Vector3( 0 , -90 , 0 );
		}
		
		// Activating the panel recursively turns on all eight of its portraits, and this loop
		// hides every one except id; for example, nowNum 1 with id 4 leaves only NpcObj[12]
		// showing.
		for( int i = 0 ; i < 8 ; i++ )
		{
			if( nowNum == 1)
			{
				if( id != i )
				{
					NpcObj[i+8].SetActiveRecursively( false );
				}
			}
			else
			{
				if( id != i )
				{
					NpcObj[i].SetActiveRecursively( false );
				}
			}
		}

		labelInfo[nowNum].text = text;
		labelName[nowNum].text = GlobeData.TalkNpcName[id];
		
		// Flips to the other panel for the next line.
		nowNum^=1;
		
	}

	public void ShowTalk( int id , string text )
	{
		TalkObj[nowNum^1].SetActiveRecursively( false );

		if( TalkObj[nowNum^1].transform.localPosition.y == -90 )
		{
			TalkObj[nowNum^1].transform.localPosition = new Vector3( 0 , -170 , 0 );
		}

		TalkObj[nowNum].SetActiveRecursively( true );
		bg.SetActiveRecursively(true);

		for( int i = 0 ; i < 8 ; i++ )
		{
			if( nowNum == 1)
			{
				if( id != i )
				{
					NpcObj[i+8].SetActiveRecursively( false );
				}
			}
			else
			{
				if( id != i )
				{
					NpcObj[i].SetActiveRecursively( false );
				}
			}
		}

		// The text is laid out at size 32 first and drops to 24 if the label grows taller than 64.
		labelInfo[nowNum].fontSize = 32;
		labelInfo[nowNum].text = text;
		labelName[nowNum].text = GlobeData.TalkNpcName[id];

		if( labelInfo[nowNum].height > 64 )
		{
			labelInfo[nowNum].fontSize = 24;
		}
		
		nowNum^=1;
		
	}
	
	public void ShowBubbleTalk( Vector3 pos , string text)
	{
		// Projects the world point to screen space with the main camera, maps it back through the
		// UI camera, and uses the result, offset 50 right and 70 up, as the bubble's local
		// position.
		Vector3 screenPos = Camera.main.WorldToScreenPoint( pos );

		Vector3 world = UICamera.currentCamera.ScreenToWorldPoint( screenPos );
		world.z = 0;
		world.y += 70f;
		world.x += 50f;

		BubbleTalk.transform.localPosition = world;

		labelNpc.text = text;
		BubbleTalk.SetActiveRecursively( true );
	}

	public void HideTalk()
	{
		TalkObj[0].SetActiveRecursively( false );
		TalkObj[1].SetActiveRecursively( false );
		bg.SetActiveRecursively(false);
	}
}

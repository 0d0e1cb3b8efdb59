/*
 * Lets the player pick one of four class types. Selecting a type highlights its item and shows its
 * name and description. OnEnter binds the items and selects the first one, and OnExit clears the
 * selection.
 */
using UnityEngine;

public class TaskClassMenu : ShellMenu
{
	public GameObject bg;
	public ClassItem[] classArry;
	public UILabel labelName;
	public UILabel labelDes;
	int	selectId = -1;

	public override void Refresh ()
	{
		base.Refresh ();
	}

	public override void OnEnter ()
	{
		base.OnEnter ();
		bg.SetActiveRecursively( true );
		for( int i = 0 ; i < 4 ; i++ )
		{
			// Gives each of the four items its index and the Select callback.
			classArry[i].Set( i , Select );
		}
		
		Select (0);
	}
	
	public override void OnExit ()
	{
		base.OnExit ();
		bg.SetActiveRecursively( false );
		// Resetting to -1 lets the Select(0) in the next OnEnter get past the same-id guard and
		// redraw.
		selectId = -1;
	}

	public void Select( int id )
	{
		// Selecting the id that is already selected does nothing.
		if( selectId != id )
		{
			selectId = id;
			for( int i = 0 ; i < 4 ; i++ )
			{
				if( i == id )
				{
					classArry[i].select.gameObject.SetActiveRecursively(true);
				}
				else
				{
					classArry[i].select.gameObject.SetActiveRecursively(false);
				}
			}
		
			switch( id )
			{
			case 0 :
				labelName.text = "CHEMISTRY";
				labelDes.text = "Complete the compound on the right by putting the simple substance on the left via different container before class ends.";
				break;
			case 1 :
				labelName.text = "BIOLOGY";
				labelDes.text = " Eliminate all the squares before class ends.";
				break;
			case 2 :
				labelName.text = "ENGLISH";
				labelDes.text = "Press the correct button as it passes through the box in the middle left of the screen.";
				break;
			case 3 :
				labelName.text = "BASKETBALL";
				labelDes.text = "Shoot balls as many as possible before class ends.";
				break;
			}
		}
	}
}

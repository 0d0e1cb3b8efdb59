/*
 * Fills six purchase entries for one currency from Platform.coinCount and refreshes the top
 * currency bar after each purchase callback.
 */
using UnityEngine;

public class StorePurchaseMenu : ShellMenu
{
	public UILabel[] labelNum;
	public MoneyItem[] moneyItem;
	public ECurrencyType Type;
	public GameObject bg;

	#region implemented abstract members of ShellMenu
	public override void Init ()
	{
		base.Init ();

		int idNum = 0;

		// Soft currency uses coinCount entries 0 to 5 and any other type uses 6 to 11; for
		// example, HARD gives items ids 6 through 11 with labels from coinCount[6..11].
		if( Type == ECurrencyType.SOFT )
		{
			idNum = 0;
		}
		else
		{
			idNum = 6;
		}

		for( int i = 0 ; i < 6 ; i++)
		{
			labelNum[i].text = Platform.coinCount[ idNum + i ].ToString();
			moneyItem[i].id = idNum + i;
			moneyItem[i].callBack = BuyCallBack;
		}
	}

	public override void Refresh ()
	{
		base.Refresh ();
	}


	/// <summary>
	/// Turns each item's collider off and back on within one call once the menu has finished
	/// bringing in.
	/// </summary>
	void UpdateButton( ControlStateController control )
	{
		for( int i = 0 ; i < 6 ; i++ )
		{
			moneyItem[i].GetComponent<BoxCollider>().enabled = false;
			moneyItem[i].GetComponent<BoxCollider>().enabled = true;
		}
	}

	public override void OnEnter ()
	{
		base.OnEnter ();
		// The paired subscribe and unsubscribe in OnExit keep the handler from stacking up over
		// repeated entries.
		mainController.OnBringInComplete += UpdateButton;
		bg.SetActiveRecursively( true );
	}

	public override void OnExit ()
	{
		base.OnExit ();
		mainController.OnBringInComplete -= UpdateButton;
		bg.SetActiveRecursively( false );
	}
	#endregion

	void CashPressed()
	{
	}

	void BuyCallBack()
	{
		ShellManager.Instance.TopMenu.Refresh ();
	}

}

/*
 * Shows the player's money and gem counts and offers buttons to buy more currency or go back. The
 * counts are re-read from game data on Init, on OnEnter and whenever Refresh is called from other
 * menus.
 */
using UnityEngine;

public class TopMenu : ShellMenu
{
	public UILabel money;
	public UILabel gem;

	public GameObject[] backButton;

	public override void Init ()
	{
		base.Init();
		Refresh();
	}

	public override void OnEnter ()
	{
		base.OnEnter ();
		Refresh();
		ChangeMenu( true );
	}

	public override void Refresh ()
	{
		base.Refresh ();
		money.text = AppManager.Instance.StoreManager.gameData.moneyNum.ToString();
		gem.text = AppManager.Instance.StoreManager.gameData.gemNum.ToString();
	}

	/// <summary>
	/// Sets the DialogPurchase static fields before opening the dialog for hard currency;
	/// AddMoneyAction does the same for soft currency.
	/// </summary>
	public void AddGemAction()
	{
		Platform.FlurryLogEventMap( FlurryTitle.ChargeSoure , FlurryEvent.Direct , "show" );
		DialogPurchase.FlurryFirst = FlurryEvent.Direct;
		DialogPurchase.FlurrySecond = string.Empty;
		ShellManager.Instance.ShowDialogPurchase( ECurrencyType.HARD , null );
	}

	public void AddMoneyAction()
	{
		Platform.FlurryLogEventMap( FlurryTitle.ChargeSoure , FlurryEvent.Direct , "show" );
		DialogPurchase.FlurryFirst = FlurryEvent.Direct;
		DialogPurchase.FlurrySecond = string.Empty;
		ShellManager.Instance.ShowDialogPurchase( ECurrencyType.SOFT , null );
	}

	public void BackAction()
	{
		// Does nothing when no BackKeyManager instance exists.
		if( BackKeyManager.Instance != null )
		{
			BackKeyManager.Instance.BackClickInGame();
		}
	}

	/// <summary>
	/// true shows backButton[0] and hides [1], and false does the reverse; OnEnter always passes
	/// true.
	/// </summary>
	public void ChangeMenu( bool flag )
	{
		if( flag )
		{
			backButton[0].SetActiveRecursively( true );
			backButton[1].SetActiveRecursively( false );
		}
		else
		{
			backButton[0].SetActiveRecursively( false );
			backButton[1].SetActiveRecursively( true );
		}
	}
}

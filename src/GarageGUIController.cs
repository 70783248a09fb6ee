using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Garage UI: it toggles the lock, price and select widgets and shows the purchase dialogs and the
/// coin balance.
/// </summary>
public class GarageGUIController : MonoBehaviour
{
	public GameObject selectBtn;
	public GameObject selectLbl;
	public GameObject priceLbl;
	public GameObject buyBtn;
	public GameObject lockIcon;
	public GameObject dialogBuying;
	public GameObject dialogNoMoney;
	public GameObject dialogNoVideo;
	public GameObject dialogFreeCoins;
	public Text moneyTxt;
	
	private string prefacePrice = "price : ";
	
	//show blocking the car for purchase
	public void CarLocked(bool locked)
	{
		selectBtn.SetActive(!locked);
		// Always hidden here. CarSelected shows it again for an unlocked car that is selected.
		selectLbl.SetActive(false);
		// The price label is shown and hidden together with its parent panel.
		priceLbl.transform.parent.gameObject.SetActive(locked);
		buyBtn.SetActive(locked);
		lockIcon.SetActive(locked);
	}
	
	public void SetPrice(int price)
	{
		priceLbl.GetComponent<Text>().text = prefacePrice + price;
	}
	
	//show selected car
	public void CarSelected(bool selected)
	{
		selectBtn.SetActive(!selected);
		selectLbl.SetActive(selected);
	}
	
	//dialog when player purchase the car
	public void ShowDialogBuying()
	{
		dialogBuying.SetActive(true);
	}
	
	//dialog when player haven't enough money to purchase the car 
	public void ShowDialogNoMoney()
	{
		dialogNoMoney.SetActive(true);
	}
	
	//dialog when rewarded video is not loaded
	public void ShowDialogNoVideo()
	{
		dialogNoVideo.SetActive(true);
	}
	
	public void ShowDialogFreeCoins()
	{
		dialogFreeCoins.SetActive(true);
	}
	
	public void ShowMoney(string message)
	{
		moneyTxt.text = message;
	}
	
	public void ShowMoney(string message, Color clr)
	{
		moneyTxt.text = message;
		// A flash already running restores the colour it saved.
		if(!moneyTxt.color.Equals(clr))
			StartCoroutine("ChangeColor", clr);
	}
	
	/// <summary>
	/// Flashes the coin text in clr for one second of scaled time, then restores the colour it had
	/// before the flash.
	/// </summary>
	IEnumerator ChangeColor(Color clr)
	{
		
		Color tmpColor = moneyTxt.color;
		
		moneyTxt.color = clr;
		yield return new WaitForSeconds(1f);
		moneyTxt.color = tmpColor;
	}
}

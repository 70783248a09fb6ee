/*
 * Keeps the coin balance in PlayerPrefs "money", with an MD5 of its decimal text under
 * Utilities.moneyVerifyField. On load a hash that does not match resets the balance to 0. Every
 * change saves both keys and shows the new text on the GUIController or GarageGUIController on the
 * same object. AddMoney flashes the text colour and can play a coin sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMoney : MonoBehaviour
{
	public string preface;
	public bool withSound;

	private GUIController guiCtrl;
	private GarageGUIController garageGuiCtrl;
	private int money;
	private string clickSound = "coin_bay";
	
	void Awake()
	{
		guiCtrl = GetComponent<GUIController>();
		garageGuiCtrl = GetComponent<GarageGUIController>();
	}
	
	void Start()
	{
		if(withSound)
		{
			gameObject.AddComponent<AudioSource>();
			GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;
			GetComponent<AudioSource>().playOnAwake = false;
		}

		LoadMoney();
	}
	
	void LoadMoney()
	{
		string moneyMd5Sum = null;
		string varMoneyMd5Sum = null;
		
		string moneyVerifyField = Utilities.moneyVerifyField;
		
		if(PlayerPrefs.HasKey("money"))
		{
			money = PlayerPrefs.GetInt("money");
			
			// Hashes the decimal text. A balance of 250 is hashed as "250".
			varMoneyMd5Sum = Utilities.Md5Sum(money + string.Empty);
		}
		
		if(PlayerPrefs.HasKey(moneyVerifyField))
		{
			moneyMd5Sum = PlayerPrefs.GetString(moneyVerifyField);
		}
		// With no money key nothing is checked. A money key with no stored hash fails the match
		// and resets the balance.
		if( varMoneyMd5Sum != null && !varMoneyMd5Sum.Equals(moneyMd5Sum) )
		{
			money = 0;
			SaveMoney();
		}
		
		if(guiCtrl)
			guiCtrl.ShowMoney(preface + money);
		
		else if(garageGuiCtrl)
			garageGuiCtrl.ShowMoney(preface + money);
	}
	
	public int GetMoney()
	{
		return money;
	}
	
	public void AddMoney(int _money, bool sound)
	{
		// Negative amounts spend. There is no lower bound here.
		money += _money;
		
		SaveMoney();
		
		if(guiCtrl)
			guiCtrl.ShowMoney(preface + money, new Color(1,0,0,0.5f));
		
		if(garageGuiCtrl)
			garageGuiCtrl.ShowMoney(preface + money, new Color(1,0,0,0.5f));
		
		if(withSound && sound)
			GetComponent<AudioSource>().Play();
	}
	
	void SaveMoney()
	{
		PlayerPrefs.SetInt("money",money);
		// Both keys are written together so the next LoadMoney finds a matching hash.
		PlayerPrefs.SetString(Utilities.moneyVerifyField, Utilities.Md5Sum(money + string.Empty));
	}
}

/*
 * Garage scene that shows one car from cars at a time. Next and Prev cycle through the cars, and
 * the shown car can be bought or selected. ShowCar, then CheckCarLock, then CheckCarSelect set the
 * GUI state each time. The selection is saved as "SelectedCarIndex", which GameController.LoadCar
 * reads. A purchase spends coins through PlayerMoney and saves "Car" + index + "Open" as 1.
 */
using UnityEngine;

public class GarageController : MonoBehaviour
{
	public GameObject[] cars;
	public int freeCoinsReward = 1000;
	
	private GarageGUIController guiController;
	private PlayerMoney money;
	private int curCarIndex;
	private int selCarIndex;
	private string menuSceneName = "menu";
	
	void Start()
	{
		guiController = GetComponent<GarageGUIController>();
		money = GetComponent<PlayerMoney>();
		
		// A missing key leaves car 0 selected.
		if(PlayerPrefs.HasKey("SelectedCarIndex"))
			selCarIndex = PlayerPrefs.GetInt("SelectedCarIndex");
		
		curCarIndex = selCarIndex;
		
		ShowCar(curCarIndex);
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
			Application.LoadLevel(menuSceneName);
	}
	
	//buttons pressed
	public void OnBtnExit()
	{
		Application.LoadLevel(menuSceneName);
	}
	
	public void OnBtnNext()
	{
		curCarIndex++;
		
		// Wraps around. With 4 cars, index 3 becomes 4 and then 0.
		if(curCarIndex == cars.Length)
			curCarIndex = 0;
		
		ShowCar(curCarIndex);
	}
	
	public void OnBtnPrev()
	{
		curCarIndex--;
		
		// Wraps around. Index 0 becomes -1 and then the last car.
		if(curCarIndex == -1)
			curCarIndex = cars.Length-1;
		
		ShowCar(curCarIndex);
	}
	
	public void OnBtnBuy()
	{
		int _money = money.GetMoney();
		int price = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
		
		// Only opens the confirm dialog. The coins are spent in PlayerBuyCar.
		if(_money >= price)
			guiController.ShowDialogBuying();
		else guiController.ShowDialogNoMoney();
	}
	
	public void FreeCoinsReward()
	{
		money.AddMoney(freeCoinsReward,false);
	}
	
	public void OnBtnFreeCoins()
	{
		guiController.ShowDialogFreeCoins();
	}
	
	public void OnBtnShowRewardedVideo()
	{
		// A false result means no rewarded video could be shown.
		if(!AdsManager.Instance.ShowAdsReward())
			guiController.ShowDialogNoVideo();
	}
	
	public void OnBtnSelect()
	{
		selCarIndex = curCarIndex;
		PlayerPrefs.SetInt("SelectedCarIndex",selCarIndex);
		ShowCar(curCarIndex);
	}
	
	void ShowCar(int index)
	{
		foreach(GameObject car in cars)
			car.SetActive(false);
		
		// CheckCarLock reads curCarIndex, not index. Every caller here passes curCarIndex.
		cars[index].SetActive(true);
		CheckCarLock();
	}
	
	//blocking the car, which costs money (for unlock car)
	//unlock the car, which the player purchased
	void CheckCarLock()
	{
		CarLocked car = cars[curCarIndex].GetComponent<CarLocked>();
		
		// Only cars locked in the inspector consult the saved flag. Once unlocked in memory, a car
		// stays unlocked.
		if(car.carLocked)
		{
			int carOpen = 0;
			if(PlayerPrefs.HasKey("Car" + curCarIndex + "Open"))
				carOpen = PlayerPrefs.GetInt("Car" + curCarIndex + "Open");
			
			if(carOpen == 0)
				car.carLocked = true;
			
			else if(carOpen == 1)
				car.carLocked = false;
		}
		
		if(car.carLocked)
		{
			guiController.CarLocked(true);
			guiController.SetPrice(car.carPrice);
		}
		else
		{
			guiController.CarLocked(false);
			CheckCarSelect();
		}
	}
	
	void CheckCarSelect()
	{	
		if(curCarIndex == selCarIndex)
			guiController.CarSelected(true);
		else guiController.CarSelected(false);
	}
	
	//purchase the car
	public void PlayerBuyCar()
	{
		int price = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
		// A negative amount subtracts. The balance was compared with the price in OnBtnBuy before
		// the dialog opened.
		money.AddMoney(-price,false);
		
		PlayerPrefs.SetInt("Car" + curCarIndex + "Open",1);
		cars[curCarIndex].GetComponent<CarLocked>().carLocked = false;
		
		ShowCar(curCarIndex);
	}
}

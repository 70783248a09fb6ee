using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoneyTests
{
	// A balance saved with a checksum that does not match is reset to 0; a matching one is kept.
	[Fact]
	public void BalanceWithWrongChecksumIsReset()
	{
		Assert.Equal(0, Load(500, Utilities.Md5Sum("499")));
		Assert.Equal(500, Load(500, Utilities.Md5Sum("500")));
	}

	static int Load(int money, string checksum)
	{
		PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetString(Utilities.moneyVerifyField, checksum);
		GameObject main = new GameObject("MAIN");
		main.AddComponent<GarageGUIController>().moneyTxt = new GameObject("Money").AddComponent<Text>();
		PlayerMoney playerMoney = main.AddComponent<PlayerMoney>();
		Host.Frame();
		Object.DestroyImmediate(main);
		return playerMoney.GetMoney();
	}
}

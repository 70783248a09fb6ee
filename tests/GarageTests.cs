/*
 * Each test runs the example program through Play or PlayFor, with a command chain that reaches
 * the garage, then checks the printout. Whole screens are checked with Screens, single object
 * lines with Lines, and fragments with InOrder, which only requires each fragment to appear
 * somewhere after the previous one. The prefs command prints saved values such as money, so
 * sequences end by checking what was stored.
 */
using Xunit;
using static Game;

// The garage: browsing, its camera, buying and choosing a car, free coins and the coin balance.
public class GarageTests
{
	// One video watched for 1000 coins, then car 1 bought for 500.
	const string FreeCoins = "send MAIN OnBtnFreeCoins\npress DialogFreeCoins/Watch";
	const string BuyCar1 = Garage + "\n" + FreeCoins + "\nsend MAIN OnBtnNext\nsend MAIN OnBtnBuy\npress DialogBuying/Yes";

	[Fact]
	public void GarageBrowsesTheCarsInALoopShowingTheLockOrTheSelection()
	{
		// Car 0 starts selected. Next shows car 1, and Prev twice steps 1 → 0 → 2, wrapping to the
		// last car at 3000 coins. Next from car 2 wraps back to car 0.
		string output = Play(Garage, "show", "send MAIN OnBtnNext", "show", "send MAIN OnBtnPrev", "send MAIN OnBtnPrev", "show Car2", "show Price", "send MAIN OnBtnNext", "show Car0", "key Escape");
		Assert.Equal("scene garage\n  SelectedLbl \"Selected\"\n  Money \"Coins: 0\"\n", Screens(output)[0]);
		Assert.Equal("scene garage\n  PricePanel\n    Price \"price : 500\"\n  BuyBtn \"Buy\"\n  Lock\n  Money \"Coins: 0\"\n", Screens(output)[1]);
		InOrder(output, "Car2 active", "\"price : 3000\"", "Car0 active", "-- scene menu");
	}

	[Fact]
	public void GarageCameraSpinsByItselfFollowsTheFingerAndSpinsAgainLater()
	{
		string output = Play(Garage, "show Camera", "wait 1", "show Camera", "touch 10 0", "show Camera", "wait 1", "show Camera", "pinch 400", "pinch -480", "show Camera", "pinch -10", "show Camera",
			"wait 5", "show Camera", "wait 1", "show Camera");
		// The eight Camera lines in pairs: 0–1 show it spinning alone, 1–2 show it following the
		// touch, and 2–3 show it still standing a second after the touch. Then 3–4 show the
		// pinches, 4–5 the nearest limit, and 6–7 the spin coming back after the longer wait.
		string[] cam = Lines(output, "Camera active");
		Assert.NotEqual(cam[0], cam[1]);
		Assert.NotEqual(cam[1], cam[2]);
		Assert.Equal(cam[2], cam[3]);
		Assert.NotEqual(cam[3], cam[4]);
		// at its nearest, pinching further leaves it there
		Assert.Equal(cam[4], cam[5]);
		Assert.NotEqual(cam[6], cam[7]);
	}

	[Fact]
	public void BuyingTakesThePriceAndUnlocksTheCarOrSaysThereIsTooLittle()
	{
		// With 0 coins, Buy opens only DialogNoMoney, so its Yes button is not on screen and
		// PlayerBuyCar sent directly is refused. With 1000 coins, car 1 costs 500 and leaves 500,
		// too little for the next car.
		string output = Play(Garage, "send MAIN OnBtnNext", "send MAIN OnBtnBuy", "show DialogNoMoney", "press DialogBuying/Yes", "send MAIN PlayerBuyCar", "press DialogNoMoney/OK",
			FreeCoins, "send MAIN OnBtnBuy", "show DialogBuying", "press DialogBuying/Yes", "show", "send MAIN OnBtnNext", "send MAIN OnBtnBuy", "show DialogNoMoney", "prefs");
		InOrder(output, "DialogNoMoney active", "no object DialogBuying/Yes on the screen", "PlayerBuyCar is pressed on its dialog", "DialogBuying active",
			"scene garage\n  SelectBtn \"Select\"\n  Money \"Coins: 500\"\n", "DialogNoMoney active", "Car1Open = 1", "money = 500");
	}

	[Fact]
	public void ChosenCarStartsTheLevelAndIsHandedToWhatFollowsIt()
	{
		string output = Play(BuyCar1, "send MAIN OnBtnSelect", "show", "prefs", "key Escape", "send MAIN OnBtnFreeRide", "wait 0.1", "show Car0", "show Car1", "show Arrow", "show Camera0");
		InOrder(output, "scene garage\n  SelectedLbl", "SelectedCarIndex = 1", "-- scene freeride", "Car0 inactive", "Car1 active position (0.00, 0.00, -10.00)",
			"Arrow active position (0.00, 20.00, -10.00)", "Camera0 active position (0.00, 3.00, -10.00)");
		Assert.DoesNotContain("has no receiver", output);
	}

	[Fact]
	public void FreeCoinsTakeTurnsOfTheNetworksOrSayThereIsNoVideo()
	{
		// Three watches run the networks in turn and pay 1000 each, 3000 in all. On Amazon the
		// first turn has no video and pays nothing, so two watches leave 1000.
		string output = Play(Garage, "send MAIN OnBtnFreeCoins", "show DialogFreeCoins", "press DialogFreeCoins/Watch", FreeCoins, FreeCoins, "prefs");
		InOrder(output, "DialogFreeCoins active", "AdColony.OfferV4VC zone-gp-v4vc", "UnityAdsHelper.ShowAd rewardedVideo", "Chartboost.showRewardedVideo Default", "money = 3000");
		string amazon = PlayFor("Amazon", Garage, FreeCoins, "show DialogNoVideo", "press DialogNoVideo/OK", "show", FreeCoins, "prefs");
		InOrder(amazon, "DialogNoVideo active", "scene garage\n  SelectedLbl \"Selected\"\n  Money \"Coins: 0\"\n", "Chartboost.showRewardedVideo Default", "money = 1000");
	}

	[Fact]
	public void CoinsShowWithTheirPrefaceFlashRedAndAreSavedWithTheirChecksum()
	{
		string output = Play(Garage, FreeCoins, "show Money", "wait 1", "show Money", "prefs", "key Escape", "send MAIN OnBtnFreeRide", "show Hud/Money");
		// Just after the gain the text is red at half alpha, and a second later it is white. The
		// saved checksum is the MD5 sum of the balance's decimal text.
		InOrder(output, "\"Coins: 1000\" RGBA(1.00, 0.00, 0.00, 0.50)", "\"Coins: 1000\" RGBA(1.00, 1.00, 1.00, 1.00)", "2sQtVhi5L4 = " + Utilities.Md5Sum("1000"), "money = 1000",
			"-- scene freeride", "Money active position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00) \"Coins: 1000\"");
	}
}

// MainMenu -> Garage -> Misson Brief -> Mission Preview -> Mission End
//     |                                      |                 |
//     -----------------------------------------<-----------------


public enum Location 
{
	/// <summary>
	/// MainMenu is 0, so an unset Location field starts at MainMenu.
	/// </summary>
	MainMenu,
	Garage,
	Preview,
	Pause,
	MissionEnd,
	Quit,
	MoreGames
}

// для встановлення мови вручну
// EN - english
// RU - russian
public enum Lang {RU, EN};

/// <summary>
/// None comes first, so it is the default value.
/// </summary>
public enum ADCVideoZoneType {None, Interstitial, V4VC};

public enum Market {GooglePlay, Amazon};

using UnityEngine;

namespace ChartboostSDK {
	//What error did Chartboost have interpreting the user's click?
	public enum CBClickError
	{
		/// <summary>
		/// Members take implicit values 0 to 3 in order, so inserting one shifts the rest.
		/// </summary>
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		//Used by other platforms, not supported in Unity.
		Internal
	}
	
	//This enum specifies how Chartboost will handle the status bar (Android)
	public enum CBStatusBarBehavior
	{
		//Leave the status bar visible behind Chartboost UI elements.
		Ignore = 0,
		
		//Hide the status bar unless the back button is exposed.  
		//If the user turns off the back button for all UIs, the status bar will disappear.
		RespectButtons = 1,
		
		//Hide the status bar whenever a Chartboost UI is visible.  
		//If you pick this setting and the back button is not visible, Chartboost will attempt to 
		//allow the user to back out by extending the interactive area past the right edge of the screen.
		Respect = 2
		
	}

	//Is the level set by the game a "level"? For example, "Mission number", or an achievement?
	public enum CBLevelType : int
	{
		/// <summary>
		/// Values are explicit and start at 1, not 0; keep these numbers when adding members.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5,
	}
}

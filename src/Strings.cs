/// <summary>
/// Fixed on-screen texts. GameController.StartTimer shows go when a race starts.
/// </summary>
public static class Strings
{
	public static string playerLose = "YOU LOSE";
	public static string playerWin = "YOU WIN";
	public static string go = "GO";
	public static string timeIsOut = "ENDED";
}

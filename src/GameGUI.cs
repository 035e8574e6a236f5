/// <summary>
/// State the scenes share: startup done, the free edition, a win on show, a game in play.
/// </summary>
public static class GameGUI {
	public static bool started;
	public static bool isFree;
	public static bool showWin;
	public static bool gamePlaying;
}

/// <summary>
/// The build's store and edition.
/// </summary>
public static class GamePlay {
	public static AndroidVersion androidversion = AndroidVersion.Google;
	public static Version version = Version.Lite;
}

/// <summary>
/// PlayerPrefs keys shared by the scripts for the unlocked island and cash.
/// </summary>
public static class SharkGameEnum {
	public const string _islandUnlocked = "IslandUnlocked";
	public const string _inGameCash = "InGameCash";
}

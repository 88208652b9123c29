/// <summary>
/// The PlayerPrefs keys of the game's saved values.
/// </summary>
public class MyGamePrefs {
    public static string UnlockedGuns = "UnlockedGuns";
    public static string UnlockedLevel = "UnlockedLevel";
    public static string SelectedLevel = "SelectedLevel";
    public static string TotalCash = "TotalCash";
}

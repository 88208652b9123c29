using UnityEngine;

public class UpgradeManager : MonoBehaviour {

    public static UpgradeManager myScript;

    // The gun that the upgrade screen shows.
    public int GunIndex;

    void Awake () {
        myScript = this;
    }

    public void WatchVideoUpgrade_Succes()
    {
        // One character per gun, with '1' meaning unlocked.
        char[] local_gunChars = PlayerPrefs.GetString(MyGamePrefs.UnlockedGuns).ToCharArray();
        local_gunChars[GunIndex] = '1';
        PlayerPrefs.SetString(MyGamePrefs.UnlockedGuns, new string(local_gunChars));
    }
}

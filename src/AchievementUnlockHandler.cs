/*
 * Checks saved progress in PlayerPrefs and asks the Play Games handler to unlock each achievement
 * whose condition holds. Awake stores the component in a static field so other code can call
 * Check_AchievementUnlock. Achievements 1, 5, 8 and 10 depend on the unlocked-level count, and the
 * rest depend on a '1' at a fixed index of the saved gun-flag string. Every call repeats the
 * unlock requests, including ones already granted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AchievementUnlockHandler : MonoBehaviour {

    public static AchievementUnlockHandler myScript;

    void Awake () {
        myScript = this;
	}

    public void Check_AchievementUnlock()
    {
        // Indexes up to 11 are read below, so the saved string needs at least twelve characters or
        // the array access throws.
        char[] local_gunChars = PlayerPrefs.GetString(MyGamePrefs.UnlockedGuns).ToCharArray();

        //Completed first level
        if (PlayerPrefs.GetInt(MyGamePrefs.UnlockedLevel) >= 2)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(1);
        }

        if (local_gunChars[1] == '1')
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(2);
        }

        if (local_gunChars[4] == '1')
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(3);
        }

        if (local_gunChars[6] == '1')
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(4);
        }

        // Level thresholds 2, 15, 20 and 30 map to achievements 1, 5, 8 and 10; for example, an
        // UnlockedLevel of 16 passes only the first two.
        if (PlayerPrefs.GetInt(MyGamePrefs.UnlockedLevel) >= 15)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(5);
        }

        if (local_gunChars[5] == '1')
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(6);
        }

        if (local_gunChars[8] == '1')
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(7);
        }

        if (PlayerPrefs.GetInt(MyGamePrefs.UnlockedLevel) >= 20)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(8);
        }

        if (local_gunChars[11] == '1')
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(9);
        }

        if (PlayerPrefs.GetInt(MyGamePrefs.UnlockedLevel) >= 30)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(10);
        }
    }
}

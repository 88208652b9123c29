/*
 * Routes game events to a shared ads and services layer, Play Games sign-in and leaderboards, and
 * coin and unlock storage in PlayerPrefs. Other scripts reach it through the static myScript set
 * in Awake. Ad status calls run only on Android and do nothing when AdsManager.Instance is null.
 * Purchase and rewarded-video callbacks turn into PlayerPrefs writes or calls on whichever scene
 * managers currently exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyAdsManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so if several instances exist, the last one to wake is the one kept here.
    /// </summary>
    public static MyAdsManager myScript;

    /// <summary>
    /// Holds the PlayerPrefs key taken from MyGamePrefs.TotalCash, not a coin count; Add_Coins and
    /// Get_Coins use this key only once Start has assigned it.
    /// </summary>
    public static string TotalCoins;

    public static bool _tempbool;
    public static string _tempNeedAt="0";
    void Awake()
    {
		myScript = this;
	}

    void Start()
    {
        TotalCoins = MyGamePrefs.TotalCash;
    }

    public void Check_MoreGamesLink()
    {
        AdsManager.Instance.ShowMoreGames();
    }

	public void MenuAd(int CurrentLevel)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
            Check_DiscountPopUp();

            if (AdsManager.Instance != null)
                AdsManager.Instance.SetStatus(ReachedPage.Menu, CurrentLevel);

            // The flag is written only after the sign-in attempt, so the automatic attempt happens
            // while the key is absent and never again afterwards.
            if (!PlayerPrefs.HasKey("FirstTime"))
            {
                Call_GPAuthenticate();
                PlayerPrefs.SetString("FirstTime", "Done");
            }
        }
	}

	public void IngameAd(int CurrentLevel)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (AdsManager.Instance != null)
				AdsManager.Instance.SetStatus(ReachedPage.InGame, CurrentLevel);
		}
	}

	public void LevelCompAd(int CurrentLevel)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (AdsManager.Instance != null)
				AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay+1, CurrentLevel);

			ShowGPlusBtn();
		}
	}

	public void LevelFailAd(int CurrentLevel)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (AdsManager.Instance != null)
				AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelFailAdDelay + 1, CurrentLevel);

			ShowGPlusBtn();
		}
	}

	public void Call_GPAuthenticate()
	{
		if(!PlayGameServicesHandler.Instance.IsSignedIn())
			PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
	}


	public static void ShowGPlusBtn()
	{
		GPlusButtonHandler.Instance.Show();
	}

	public static void HideGPlusBtn()
	{
		GPlusButtonHandler.Instance.Hide();
	}

	public void InAppPacks_Succes(int CoinsCount)
	{
		Add_Coins(CoinsCount);
	}

	/// <summary>
	/// Writes 30 as the unlocked level value, replacing whatever was stored before.
	/// </summary>
	public void UnlockAll_Levels()
	{
        PlayerPrefs.SetInt(MyGamePrefs.UnlockedLevel, 30);
	}

	public void UnlockAll_Upgrades()
	{
        // Overwrites the stored gun unlock string with twelve '1' characters.
        PlayerPrefs.SetString(MyGamePrefs.UnlockedGuns, "111111111111");
	}

	public void UnlockAll_UpgradesnLevels()
	{
		UnlockAll_Upgrades ();
		UnlockAll_Levels ();
	}

	public void Push_LB(int score)
	{
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score);
		print("Score Push Here");	
	}

    public void Push_LB(long score)
    {
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score);
        print("Score Push Here");
    }

	public void CheckRate(int CurrentLevel, float Delay)
	{
		// Each matching entry schedules its own call, so if rateLevels holds {3, 3} and
		// CurrentLevel is 3, the rate dialog is invoked twice after Delay.
		for (int i=0; i<AdsManager.Instance.rateLevels.Count; i++) {
			if(AdsManager.Instance.rateLevels[i]==CurrentLevel)
			{
				// Invoke looks the method up by name at runtime, so renaming CallRateAfterDelay
				// without changing this string stops the call without a compile error.
				Invoke("CallRateAfterDelay", Delay);
			}
		}

	}

	public void CheckShare(int CurrentLevel, float Delay)
	{
		for (int i=0; i<AdsManager.Instance.shareLevels.Count; i++) {
			if(AdsManager.Instance.shareLevels[i]==CurrentLevel)
			{
				Invoke("CallShareAfterDelay", Delay);
			}
		}
	}

	void CallRateAfterDelay()
	{
		Native_Rate ();
	}

	void CallShareAfterDelay()
	{
		Native_Share ();
	}

	public void ShowPromoPopup(string Description)
	{
		AdsManager.Instance.ShowPromoPopup ();
	}

	public void ShowToast(string message)
	{
		AdsManager.Instance.ShowToast (message);
	}

	public void CheckAch_Unlock()
	{
		if (AchievementUnlockHandler.myScript != null)
			AchievementUnlockHandler.myScript.Check_AchievementUnlock ();
	}

    public void Add_Coins(int _coins)
    {
        // This is a read-add-write on the stored total; with 1200 stored and 500 added, 1700 is
        // written. The cash labels are then refreshed on whichever managers exist.
        PlayerPrefs.SetInt(TotalCoins, PlayerPrefs.GetInt(TotalCoins) + _coins);
        if (MenuManager.myScript != null)
            MenuManager.myScript.SetCashText();
        if (GameManager.myScript != null)
            GameManager.myScript.SetCashText();
    }

    public int Get_Coins()
    {
        return PlayerPrefs.GetInt(MyAdsManager.TotalCoins);
    }

	public void Native_Share()
	{
		AdsManager.Instance.ShowShareDialog ();
	}

    public void Native_Share(int _currentlevel)
    {
        AdsManager.Instance.ShowShareDialog(_currentlevel);
    }

	public void Native_Rate()
	{
		AdsManager.Instance.ShowRateDialog ();
	}

    public void VideoSucces_WatchandEarn()
    {
        Add_Coins(500);
        AdsManager.Instance.ShowToast("Congratulations you got 500 Cash!");
    }

    public void VideoSucces_UpgradeUnlock()
    {
        if (UpgradeManager.myScript != null)
            UpgradeManager.myScript.WatchVideoUpgrade_Succes();
    }

    public void VideoSucces_ResumeGame()
    {
        if (GameManager.myScript != null)
            GameManager.myScript.ResumeGame();
    }

    public void VideoSucces_DoubleReward()
    {
        if (GameManager.myScript != null)
            GameManager.myScript.DoubleReward();
    }


    public void Set_InAppPrice(Text _text, int _idcount)
    {
        // Shows the string saved under the product's id and falls back to "Buy" when nothing has
        // been saved under that key.
        _text.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[_idcount].id, "Buy");
    }
    
    public void InAppSucces(int _inAppId)
    {
        // Maps purchase indices to rewards: 0 removes ads, 1 to 3 unlock content, and 4 to 8 grant
        // coin packs from 5000 up to 250000. Index 9 and any other value do nothing.
        switch(_inAppId)
        {
            case 0:
                AdsManager.Instance.PurchasedNoAds();
                break;
            case 1:
                UnlockAll_Levels();
                break;
            case 2:
                UnlockAll_Upgrades();
                break;
            case 3:
                UnlockAll_UpgradesnLevels();
                break;
            case 4:
                InAppPacks_Succes(5000);
                break;
            case 5:
                InAppPacks_Succes(25000);
                break;
            case 6:
                InAppPacks_Succes(50000);
                break;
            case 7:
                InAppPacks_Succes(150000);
                break;
            case 8:
                InAppPacks_Succes(250000);
                break;
            case 9:

                break;
        }
    }

    public void Check_DiscountPopUp()
    {
        
    }
}

/*
 * Sends menu and in-game ad requests through MyAdsManager and keeps a sign-in image in step with
 * Play Games sign-in state. Call_MenuAd schedules the first sign-in check after one second, which
 * then starts repeated polling. Both ad calls do nothing when no MyAdsManager instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdCalls : MonoBehaviour {

    public static AdCalls myScript;

    public Text[] InAppTexts;
    public Image SignInImage;
    public Sprite[] GPSignSprites;

    void Awake () {
        myScript = this;	
	}
	
	void Start () {

    }

	void Update () {
		
	}

    void Call_MenuAd()
    {
        if(MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.MenuAd(PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
            MyAdsManager.ShowGPlusBtn();

            Invoke("FirstTimeAuthentication", 1.0f);
            Invoke("CheckSignInDelay", 1.0f);
            // Each text's array position is passed as its in-app item index, so the order of
            // InAppTexts decides which price each one shows.
            for (int i = 0; i < InAppTexts.Length; i++)
            {
                MyAdsManager.myScript.Set_InAppPrice(InAppTexts[i], i);
            }
        }
    }

    void CheckSignInDelay()
    {
        if (PlayGameServicesHandler.Instance.IsSignedIn())
        {
            // Sprite 0 marks signed in and sprite 1 signed out, so GPSignSprites needs at least
            // two entries.
            SignInImage.sprite = GPSignSprites[0];          
        }
        else
        {
            SignInImage.sprite = GPSignSprites[1];
        }

        // Polling starts three seconds later and repeats every two seconds; each Call_MenuAd call
        // adds another repeating invoke.
        InvokeRepeating("CheckSignInText", 3, 2);
    }

    public void CheckSignInText()
    {
        if (PlayGameServicesHandler.Instance.IsSignedIn())
        {
            SignInImage.sprite = GPSignSprites[0];
        }
        else
        {
            SignInImage.sprite = GPSignSprites[1];
        }
    }

    void Call_AtInGame()
    {
        if (MyAdsManager.myScript != null)
        {
            MyAdsManager.myScript.IngameAd(PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
        }
    }
}

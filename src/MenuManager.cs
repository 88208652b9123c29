using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

    public static MenuManager myScript;

    public Text CashText;

    void Awake () {
        myScript = this;
    }

    void Start () {
        SetCashText();
        // Call_MenuAd is private to AdCalls, so it is started by name.
        if (AdCalls.myScript != null)
            AdCalls.myScript.Invoke("Call_MenuAd", 0);
    }

    public void SetCashText()
    {
        CashText.text = PlayerPrefs.GetInt(MyGamePrefs.TotalCash).ToString();
    }
}

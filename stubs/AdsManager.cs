// A stand-in for the ad and in-app purchase plug-in: it shows no ad and is no store. It logs and
// keeps, in order, each request it is given; nothing in it reports a purchase or writes a price.
using System.Collections.Generic;
using UnityEngine;

public enum ReachedPage { Menu, InGame, LevelComplete }

public class AdsManager : MonoBehaviour
{
    public class Product { public string id; }

    public static AdsManager Instance;
    public float levelCompleteAdDelay, levelFailAdDelay;
    public List<int> rateLevels = new List<int>(), shareLevels = new List<int>();
    public List<Product> productIds = new List<Product>();
    public List<string> Requests = new List<string>();

    void Awake() { Instance = this; }

    void Keep(string request)
    {
        Requests.Add(request);
        Debug.Log("AdsManager: " + request);
    }

    public void SetStatus(ReachedPage page, int level) => Keep("SetStatus " + page + " " + level);
    public void SetStatusWithDelay(ReachedPage page, float delay, int level) => Keep("SetStatusWithDelay " + page + " " + delay + " " + level);
    public void ShowMoreGames() => Keep("ShowMoreGames");
    public void ShowPromoPopup() => Keep("ShowPromoPopup");
    public void ShowToast(string message) => Keep("ShowToast " + message);
    public void ShowShareDialog() => Keep("ShowShareDialog");
    public void ShowShareDialog(int level) => Keep("ShowShareDialog " + level);
    public void ShowRateDialog() => Keep("ShowRateDialog");
    public void PurchasedNoAds() => Keep("PurchasedNoAds");
}

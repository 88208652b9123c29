// The Unity player's part: load the scenes, run their frames, and pass on taps and the plug-ins'
// callbacks. It never calls InAppSucces: purchases stay behind the store.
using System;
using System.Linq;
using UnityEngine;

// Set before any frame runs, so the controls treat this run as a device; the engine's default is
// the editor.
Application.platform = RuntimePlatform.Android;

Console.WriteLine("== Menu scene");
Scenes.Ads();
Scenes.Menu();
// 1.1 s is 55 frames of 0.02 s. The first frame runs every Awake, then every Start, and
// MenuManager's Start schedules AdCalls' menu call for that same frame's Tick.
Engine.Run(1.1f);
Console.WriteLine("Signed in: " + PlayGameServicesHandler.Instance.IsSignedIn() + ", G+ button shown: " + GPlusButtonHandler.Instance.IsShown);
Console.WriteLine("Price labels: " + string.Join(", ", AdCalls.myScript.InAppTexts.Select(t => t.text)));
Console.WriteLine("Sign-in icon: " + AdCalls.myScript.SignInImage.sprite.name);
Console.WriteLine("Coins: " + MenuManager.myScript.CashText.text);
MyAdsManager.myScript.VideoSucces_WatchandEarn();
Console.WriteLine("Coins after a rewarded video: " + MenuManager.myScript.CashText.text);

Console.WriteLine("== Game scene");
// Clear empties the object list and resets time to zero but leaves PlayerPrefs alone, so the
// menu's coins carry into the game scene.
Engine.Clear();
Scenes.Ads();
EnemyControler enemy = Scenes.Game();
Engine.Run(0.1f);
FPSControls.myScript.BtnAct_Aim();
FPSControls.myScript.BtnAct_Reload();
Console.WriteLine("Taps: aim " + FPSControls.myScript.Is_Aim + ", reload " + FPSControls.myScript.Is_Reload + ", controls " + FPSControls.myScript.FPSControlsType);

Transform player = playercontroller.myScript.transform;
void Show(string what) => Console.WriteLine($"{Engine.time,5:0.00}s {what}: enemy anim {enemy.Get_EnemyAnim()} at {enemy.transform.position}, player health {playercontroller.myScript.Health}, {GameManager.myScript.GameState}, coins {GameManager.myScript.CashText.text}");

for (int i = 0; i < 6; i++) { Engine.Run(2); Show("patrol"); }
// Closes in by 0.1 per frame until within 14, inside the enemy's alert distance of 15 set in
// Scenes.Game.
while (Vector3.Distance(player.position, enemy.transform.position) > 14)
{
    player.position = player.position + (enemy.transform.position - player.position).normalized * 0.1f;
    Engine.Run(Engine.FrameTime);
}
Show("player walked up");
for (int i = 0; i < 8; i++) { Engine.Run(1); Show("chase and fire"); }
// The tests expect CheckDead to be true while the enemy lives, so 40 per shot takes three shots
// from 100: 60, 20, then 0.
while (enemy.MyEnemyAi.CheckDead()) { enemy.MyEnemyAi.EnemyDamage(40); Show("player shoots"); }
Engine.Run(1);
Show("enemy dead");
// Scenes.Ads made a new AdsManager whose Awake replaced Instance, so this lists only the game
// scene's requests, in order.
Console.WriteLine("Ad requests: " + string.Join("; ", AdsManager.Instance.Requests));

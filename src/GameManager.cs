using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public static GameManager myScript;
	public enum GameStates{InGame,LC,LF}
	public GameStates GameState = GameStates.InGame;
	public GameObject MyPlayerChild;
	public GameObject MyCamera;
	public Text CashText;
	public int LevelReward;
	public int TotalHeadShots;
	Vector3 CameraPos;
	void Awake () {
		myScript = this ;
	}
	void Start () {
		CameraPos = MyCamera.transform.localPosition;
		SetCashText();
		// Call_AtInGame is private to AdCalls, so it is started by name.
		if(AdCalls.myScript != null){
			AdCalls.myScript.Invoke("Call_AtInGame",0);
		}
	}
	/// <summary>
	/// Called as each enemy dies: with none left alive the level is complete and its reward paid.
	/// </summary>
	public void Check_EnemyCount (){
		foreach(EnemyAI Enemy in FindObjectsOfType<EnemyAI>()){
			if(Enemy.Health > 0){return;}
		}
		GameState = GameStates.LC;
		MyAdsManager.myScript.Add_Coins(LevelReward);
	}
	public void DoubleReward (){
		MyAdsManager.myScript.Add_Coins(LevelReward);
	}
	public void ShakeCamera (){
		MyCamera.transform.localPosition = CameraPos+new Vector3(Random.Range(-0.1f,0.1f),Random.Range(-0.1f,0.1f),0);
		Invoke("ResetCamera",0.1f);
	}
	void ResetCamera (){
		MyCamera.transform.localPosition = CameraPos;
	}
	public void SetCashText (){
		CashText.text = PlayerPrefs.GetInt(MyGamePrefs.TotalCash).ToString();
	}
	public void ResumeGame (){
		GameState = GameStates.InGame;
		playercontroller.myScript.Health = 100;
	}
}

using UnityEngine;

public class playercontroller : MonoBehaviour {
	public static playercontroller myScript;
	public int Health = 100;
	void Awake () {
		myScript = this ;
	}
	public void Damage (int DamageValue){
		Health -= DamageValue;
		// Health never goes below zero, and at zero the level is failed.
		if(Health <= 0){
			Health = 0;
			GameManager.myScript.GameState = GameManager.GameStates.LF;
		}
	}
}

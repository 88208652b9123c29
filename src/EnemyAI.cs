/*
 * Tracks an enemy's health and runs its death sequence exactly once. EnemyDamage lowers Health and
 * sends any result at or below zero to SetDead, which marks the enemy dead, updates the
 * GameManager's enemy count, stops the EnemyControler's scheduled calls, drops its gun as a
 * physics object, halts navigation and destroys the object after five seconds.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
	public static EnemyAI myScript;
	public int Health;
	public enum EnemyStates{Idle,Run,Shootin,Dead}
	public EnemyStates EnemyState;
	public EnemyControler MyEnemyCtrl ;
	[HideInInspector]
	public int tempdamage;
	[HideInInspector]
	public bool Is_TempOnce;
	void Awake () {
		myScript = this ;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Example: Health 30 and damage 50 gives -20, which the second check sets to 0 before calling
	/// SetDead. If Health is already 0, both branches call SetDead, and Is_TempOnce makes the
	/// second call do nothing.
	/// </summary>
	public void EnemyDamage (int DamageValue){
		tempdamage = DamageValue;
		if(Health > 0){
			Health-=DamageValue;
		}
		else{
			Health = 0; 
			SetDead();
		}
		if(Health<=0){
			Health = 0; 
			SetDead();
		}
	}
	void SetDead (){
		if(!Is_TempOnce){
			Is_TempOnce = true;
			EnemyState = EnemyStates.Dead;
			GameManager.myScript.Check_EnemyCount();
			gameObject.GetComponent<MapMarker>().isActive = false;
			GetComponent<EnemyControler>().CancelInvoke();
			GetComponent<EnemyControler>().Set_EnemyAnim(100);
			GetComponent<EnemyControler>().EnemyGun.transform.parent = null;
			GetComponent<EnemyControler>().EnemyGun.GetComponent<BoxCollider>().enabled = true;
			GetComponent<EnemyControler>().EnemyGun.AddComponent<Rigidbody>();
			GetComponent<SetNavAgentDestination>().Is_CanMove = false;
			GetComponent<SetNavAgentDestination>().SetTarget(null);
			GetComponent<SetNavAgentDestination>().MyNavMeshAgent.enabled = false;
			// tempdamage holds the last hit's value, so only a killing hit of 90 or more adds a
			// headshot.
			if(tempdamage >=90){GameManager.myScript.TotalHeadShots++;}
			Destroy(gameObject,5);
		}
	}
	/// <summary>
	/// Returns true while Health is above zero.
	/// </summary>
	public bool CheckDead (){
		if(Health>0){return true;}
		return false;
	}
}

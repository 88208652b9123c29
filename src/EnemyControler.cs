/*
 * Drives one enemy through patrol, chase and burst fire using SetNavAgentDestination for movement
 * and an Animator integer, named by AnimString, for animation. It walks the MovePoints in order
 * until the player comes within EnemyAlertDist, then switches its target to the player. When the
 * target reached is tagged Player, StartEnemyFire runs the Fire coroutine, which fires three
 * raycasts and schedules the next burst. Scheduled calls are cancelled whenever health reaches
 * zero or firing stops.
 */
using UnityEngine;
using System.Collections;

public class EnemyControler : MonoBehaviour {
	public static EnemyControler myScript;
	public GameObject MyPlayer;
	public GameObject[] MovePoints;
	[HideInInspector]
	public float PlayerDist;
	public float Player_Offset;
	public GameObject RayPoint;
	public EnemyStates EnemyState;
	public enum EnemyStates{
		Idle,
		Run,
		Walk,
		Shooting,
		Die
	}
	public Animator MyAnimator;
	public string AnimString;
	public int DamageRate;
	public float BulletDelay;
	public GameObject FireEmitter;
	public GameObject FirePart;
	public int EnemyAlertDist;
	public GameObject EnemyGun;
	public SetNavAgentDestination MyNavSet;
	public EnemyAI MyEnemyAi ;
	[HideInInspector]
	bool Is_TempDist ;
	/// <summary>
	/// One past the index of the current patrol point.
	/// </summary>
	int TempPCount ;
	[HideInInspector]
	public bool Is_TempFound ;
	[HideInInspector]
	public GameObject TempPart ;
	void Awake () {
		myScript = this ;
		// MyAnimator must already be assigned here, because this runs before Start.
		Set_EnemyAnim(0);
	}
	// Use this for initialization
	void Start () {
		Invoke("EnemyMove",2);
		if(MyPlayer == null){
			if(GameManager.myScript != null){
				MyPlayer = GameManager.myScript.MyPlayerChild;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.GetComponent<EnemyAI>().Health>0){
			CheckPlayerDist();
		}
		else{
			// SetDead already sets the animator value to 100, so this branch only acts if health
			// hit zero without that path running.
			CancelInvoke();
			if(Get_EnemyAnim()!=100 && Get_EnemyAnim()!=110){
				Set_EnemyAnim(100);
				GetComponent<SetNavAgentDestination>().MyNavMeshAgent.speed = 0f;
				Destroy(gameObject,2f);
			}
		}
	}
	void CheckPlayerDist (){
		PlayerDist = Vector3.Distance(MyPlayer.transform.position,gameObject.transform.position);
		if(PlayerDist<=EnemyAlertDist && Is_TempDist == false){
			print("Player Found");
			Is_TempDist = true;
			PlayerFound();
		}
	}
	public void Set_EnemyAnim (int AnimCount)  {
		MyAnimator.SetInteger(AnimString,AnimCount);
	}
	public int Get_EnemyAnim (){
		return MyAnimator.GetInteger (AnimString);
	}
	/// <summary>
	/// With three points, calls target points 0, 1 and 2, and the fourth call resets the counter
	/// and recurses to target point 0 again. An empty MovePoints array does nothing.
	/// </summary>
	public void EnemyMove (){
		if(TempPCount<MovePoints.Length){
			TempPCount++;
			Set_EnemyAnim(1);
			GetComponent<SetNavAgentDestination>().SetTarget(MovePoints[TempPCount-1]);
		}
		else if(MovePoints.Length>0){
			TempPCount = 0;
			EnemyMove();
		}
	}
	public void EnemyReached (){
		if(GetComponent<SetNavAgentDestination>().TargetPos.tag == "Player"){
			StartEnemyFire();
		}
		else{
			Set_EnemyAnim(0);
			Invoke("EnemyMove",2);
		}
	}
	public void PlayerFound (){
		if(Is_TempFound == false){
			Set_EnemyAnim(2);
			GetComponent<SetNavAgentDestination>().SetTarget(MyPlayer);
			// Drops a pending patrol step that would otherwise replace the player as the target.
			CancelInvoke("EnemyMove");
			Is_TempFound = true;
		}
	}
	public void PlayerFollowFire (){
		if(MyEnemyAi.Health>0){
			// Sets 56 after 51 and 55 for any other value.
			if(Get_EnemyAnim() == 51){
				Set_EnemyAnim(56);
			}
			else if (Get_EnemyAnim() == 50){
				Set_EnemyAnim(55);
			}
			else{
				Set_EnemyAnim(55);
			}
			GetComponent<SetNavAgentDestination>().SetTarget(MyPlayer);
		}
		else{
			CancelInvoke();
		}
	}
	public void StartEnemyFire (){
		if(MyEnemyAi.Health>0){ 
			Set_EnemyAnim(50);
			StartCoroutine("Fire");
			// Spawns the muzzle effect every 0.5 s until Fire cancels it at the end of the burst.
			InvokeRepeating("FirePartInit",0.5f,0.5f);
		}
		else{
			CancelInvoke();
			print("Player Dead : ");
		}
	}
	/// <summary>
	/// Example with BulletDelay 0.3: shots at 0.3, 0.6 and 0.9 s, then at 1.2 s the next
	/// StartEnemyFire is scheduled 2 s later, giving a 3.2 s cycle.
	/// </summary>
	IEnumerator Fire (){
		yield return new WaitForSeconds(BulletDelay);
		Shooting();
		yield return new WaitForSeconds(BulletDelay);
		Shooting();
		yield return new WaitForSeconds(BulletDelay);
		Shooting();
		yield return new WaitForSeconds(BulletDelay);
		if(MyEnemyAi.Health>0) {
			if(GameManager.myScript.GameState != GameManager.GameStates.LC && GameManager.myScript.GameState != GameManager.GameStates.LF){
				Set_EnemyAnim(51);
				Invoke("StartEnemyFire",2);
				// Cancels only FirePartInit by name, so the StartEnemyFire call scheduled just
				// above is kept.
				CancelInvoke("FirePartInit");
			}
			else{
				CancelInvoke();
				print("Player Dead : ");
			}
		}
		else{
			CancelInvoke();
			print("Player Dead : ");
		}
	}
	void FirePartInit (){
		TempPart = Instantiate(FirePart.gameObject,FireEmitter.transform.position,FireEmitter.transform.rotation) as GameObject;
		// Parenting at local zero keeps the effect attached to the emitter as it moves.
		TempPart.transform.parent = FireEmitter.transform;
		TempPart.transform.localPosition = Vector3.zero;
		if(SoundManager.myScript!=null){
			SoundManager.myScript.FadeSound(SoundManager.myScript.Sound_Fire,1,0,0,true,"to");
		}
	}
	void Shooting (){
		if(MyEnemyAi.Health>0 && GameManager.myScript.GameState == GameManager.GameStates.InGame){
			Set_EnemyAnim(50);
			Debug.DrawRay(RayPoint.transform.position+(Vector3.right*Random.Range(-Player_Offset,Player_Offset)),transform.forward*30,Color.red);
			RaycastHit hit;
			// The aim is offset sideways along world right by up to Player_Offset. The range is
			// capped at 300 by the last argument, not by the direction's length.
			if(Physics.Raycast(RayPoint.transform.position+(Vector3.right*Random.Range(-Player_Offset,Player_Offset)),transform.forward*30,out hit,300)){
				if(hit.transform.tag == "Player"){
					print("Player Hit");
					GameManager.myScript.ShakeCamera();
					// Integer Random.Range excludes the maximum, so DamageRate 10 deals 10 to 19.
					playercontroller.myScript.Damage(Random.Range(DamageRate,DamageRate+10));
				}
			}
		}
		else{
			// Also clears any scheduled StartEnemyFire, ending the firing loop.
			CancelInvoke();
			print("Enemy Dead : ");
		}
	}
}

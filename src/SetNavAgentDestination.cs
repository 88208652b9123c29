/*
 * Each frame, steers the NavMeshAgent toward the target object's current position and tells the
 * EnemyControler once when the agent gets within its stopping distance; SetTarget re-arms that
 * report.
 */
using UnityEngine;
using UnityEngine.AI;

public class SetNavAgentDestination : MonoBehaviour {
	public NavMeshAgent MyNavMeshAgent;
	public GameObject TargetPos;
	public bool Is_CanMove = true;
	// EnemyReached is called once per target.
	bool Is_Reached;
	void Update () {
		if(Is_CanMove && TargetPos != null){
			MyNavMeshAgent.SetDestination(TargetPos.transform.position);
			if(!Is_Reached && MyNavMeshAgent.remainingDistance <= MyNavMeshAgent.stoppingDistance){
				Is_Reached = true;
				GetComponent<EnemyControler>().EnemyReached();
			}
		}
	}
	public void SetTarget (GameObject Target){
		TargetPos = Target;
		Is_Reached = false;
	}
}

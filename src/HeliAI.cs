/*
 * Flies the helicopter toward target and times the drop-off through static flags that other
 * scripts poll. Start sets heliArrival and schedules three steps. At 5 seconds
 * shouldInstanteH_enemy is set, so HeliScriptInvoke enables the soldier spawner. At 10 seconds
 * departure is signalled through HeliAIReturn.heliDepart, and at 11 seconds heliEnemiesJumpOut is
 * set.
 */
using UnityEngine;
[System.Serializable]
public class HeliAI : MonoBehaviour {
	
	public float verticalDistance;
	public float maxMovementSpeed;
	public Transform target;
	public GameObject helitarget;
	[System.NonSerialized]
	public static bool heliArrival;
	[System.NonSerialized]
	public static bool heliEnemiesJumpOut;
	
	// Use this for initialization
	public virtual void  Start (){
		heliArrival = true;
		Invoke ("EnemiesJumpOut",11.0f);
		Invoke ("heliReadyToFly",10);
		Invoke ("ShouldInstantiateHeliEnemy",5.0f);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		Vector3 dest = (target.position-transform.position);
		// Subtracting verticalDistance aims that far below the target's height.
		dest.y -= verticalDistance;
		// The step is a fraction of the remaining distance, cut to the speed-capped length along
		// the same line. For example, dest (10,0,0), deltaTime 0.02 and speed 5 give (0.2,0,0)
		// against a cap of 0.1, so the step is 0.1, whichever way dest points.
		transform.position = transform.position + Vector3.ClampMagnitude(dest*Time.deltaTime, maxMovementSpeed*Time.deltaTime);
	}
	public virtual void  heliReadyToFly (){
		heliArrival=false;
		HeliAIReturn.heliDepart = true;
	}
	public virtual void  EnemiesJumpOut (){
		heliEnemiesJumpOut = true;
	}
	public virtual void  ShouldInstantiateHeliEnemy (){
		HeliScriptInvoke.shouldInstanteH_enemy = true;
	}
	public virtual void Main(){}
}

/*
 * Moves a second helicopter more slowly, with its own static heliArrival and heliEnemiesJumpOut
 * kept apart from HeliAI's. Start sets heliArrival, clears it after 5 seconds and sets
 * heliEnemiesJumpOut after 11. The other scheduled call has an empty body, so this script never
 * signals departure.
 */
using UnityEngine;
[System.Serializable]
public class HeliAI2 : MonoBehaviour {
	
	public float verticalDistance;
	public float maxMovementSpeed;
	public Transform target;
	public GameObject helitarget;
	public GameObject rope;
	public GameObject SecondPoint;
	[System.NonSerialized]
	public static bool heliArrival;
	[System.NonSerialized]
	public static bool heliEnemiesJumpOut;
	
	// Use this for initialization
	public virtual void  Start (){
		heliArrival = true;
		Invoke ("EnemiesJumpOut",11.0f);
		Invoke ("heliReadyToFly",5);
		Invoke ("ShouldInstantiateHeliEnemy",5.0f);
		
	}
	// Update is called once per frame
	public virtual void  Update (){
		Vector3 dest = (target.position-transform.position);
		dest.y -= verticalDistance;
		// Uses the same capped step as HeliAI, but both the step and its cap are scaled by 0.4, so
		// each frame covers 40 percent of the HeliAI step.
		transform.position = transform.position + Vector3.ClampMagnitude(dest*Time.deltaTime*0.4f, maxMovementSpeed*Time.deltaTime*0.4f);
	}
	public virtual void  heliReadyToFly (){
		heliArrival = false;
		
	}
	public virtual void  HeliSecondPoint (){
		
		
	}
	public virtual void  EnemiesJumpOut (){
		heliEnemiesJumpOut = true;
	}
	public virtual void  ShouldInstantiateHeliEnemy (){
	}
	public virtual void Main(){}
}

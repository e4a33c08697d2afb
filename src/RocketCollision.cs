/*
 * On hitting an object tagged Metal or Player, destroys the first scene object named
 * Rocket(Clone). A Player hit also sets RocketSoldierAI.isRocketFire.
 */
using UnityEngine;

[System.Serializable]
public  class RocketCollision : MonoBehaviour {


	
	
	    public void OnCollisionEnter (Collision collision) {
	if(collision.gameObject.tag=="Metal")
 	Destroy(GameObject.Find ("Rocket(Clone)"));

	 if(collision.gameObject.tag=="Player")
	 {
 	Destroy(GameObject.Find ("Rocket(Clone)"));
	RocketSoldierAI.isRocketFire = true ;
	 }
		
	   }
	 
	
	
	
}

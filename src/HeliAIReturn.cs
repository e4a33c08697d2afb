/*
 * Flies the helicopter away toward target once enabled, aiming verticalDistance above it, with the
 * same speed-capped step as HeliAI. heliDepart is reset in Start. HeliScriptInvoke checks this
 * flag to switch from the arrival script to this one.
 */
using UnityEngine;
[System.Serializable]
public class HeliAIReturn : MonoBehaviour {
	
	
	public float verticalDistance;
	public float maxMovementSpeed;
	public Transform target;
	[System.NonSerialized]
	public static bool heliDepart;
	public GameObject heliChild;
	// Use this for initialization
	public virtual void  Start (){
		heliDepart=false;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		Vector3 dest = (target.position-transform.position);
		dest.y += verticalDistance;
		transform.position = transform.position + Vector3.ClampMagnitude(dest*Time.deltaTime, maxMovementSpeed*Time.deltaTime);
		// Both shared arrival flags are cleared on every frame this script is enabled.
		HeliAI.heliEnemiesJumpOut = false;
		HeliScriptInvoke.shouldInstanteH_enemy = false;
	}
	public virtual void Main(){}
}

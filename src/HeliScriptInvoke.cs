/*
 * Drives the helicopter sequence by switching other components on. Start enables the arrival mover
 * after 35 seconds. Each frame Update reads the static flags set by HeliAI and HeliAIReturn, and
 * enables the departure mover, the four soldier AIs and the passenger spawner when their flags are
 * true. ArrivingScript is the only component this class switches off, once departure begins.
 */
using UnityEngine;
 
[System.Serializable]
public class HeliScriptInvoke : MonoBehaviour {
	public HeliAI ArrivingScript;
	public HeliAIReturn DepartingScript;
	public HeliSoldierAI heliSittingEnemyScriptOn;
	public HeliSoldierAI heliStandingEnemy2ScriptOn;
	public HeliSoldierAI heliStandingEnemy1ScriptOn;
	public HeliSoldierAI heliStandingEnemy3ScriptOn;
	[System.NonSerialized]
	public static bool shouldInstanteH_enemy;
	public HeliEnemyInstantiate heliEnemyInstantiation;
	public AudioClip enemyHeliAudio;
	
	// Use this for initialization
	public virtual void  Start (){
		Invoke("HeliflyToArrive",35);		
		// Audio starts with the arrival at 35 seconds, and its stop is queued 20 seconds later.
		Invoke("StartHeliAudio",35);
		Invoke("StopHeliAudio",55);
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(HeliAIReturn.heliDepart)
		{
			ArrivingScript.enabled = false;
			DepartingScript.enabled = true;
		}
		if(HeliAI.heliEnemiesJumpOut)
		{
			heliSittingEnemyScriptOn.enabled = true;
			heliStandingEnemy2ScriptOn.enabled = true;
			heliStandingEnemy1ScriptOn.enabled = true;
			heliStandingEnemy3ScriptOn.enabled = true;
		}	
		if(shouldInstanteH_enemy == true)
			heliEnemyInstantiation.enabled = true;
		
	}
	public virtual void  HeliflyToArrive (){
		
		ArrivingScript.enabled = true;
		
	}
	public virtual void  StartHeliAudio (){
		audio.clip = enemyHeliAudio;
		audio.Play();
	}
	public virtual void  StopHeliAudio (){
		audio.Stop();
	}
	public virtual void Main(){}
}

/*
 * Keeps five enemy prefabs alive at named origin points and periodically spawns a top enemy. Start
 * places each enemy once and schedules the first top enemy after 3 seconds. Update respawns any
 * enemy whose instance has been destroyed, since a destroyed Unity object compares equal to null.
 * The top enemy cycle runs through startInsTopEnemy: TopEnemyInvoke spawns it and sets the flag,
 * and once that instance is gone Update schedules the next spawn 4 seconds later.
 */
using UnityEngine;
[System.Serializable]
public class TopEnemySpawner : MonoBehaviour {
	
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject top_enemy;
	private GameObject enemyIns1;
	private GameObject enemyIns2;
	private GameObject enemyIns3;
	private GameObject enemyIns4;
	private GameObject enemyIns5;
	private GameObject enemyInsTop;
	
	public bool
		startInsTopEnemy;
	// Use this for initialization
	public virtual void  Start (){
		// enemy3 goes to point 4, enemy4 to point 5 and enemy5 to point 3. Update uses the same
		// pairing, so each respawn returns to its original point.
		enemyIns1 = (GameObject)Instantiate (enemy1,GameObject.Find ("Enemy_Origin_pt1").transform.position, Quaternion.identity);
		enemyIns2 = (GameObject)Instantiate (enemy2,GameObject.Find ("Enemy_Origin_pt2").transform.position, Quaternion.identity);
		enemyIns3 = (GameObject)Instantiate (enemy3,GameObject.Find ("Enemy_Origin_pt4").transform.position, Quaternion.identity);
		enemyIns4 = (GameObject)Instantiate (enemy4,GameObject.Find ("Enemy_Origin_pt5").transform.position, Quaternion.identity);
		enemyIns5 = (GameObject)Instantiate (enemy5,GameObject.Find ("Enemy_Origin_pt3").transform.position, Quaternion.identity);
		
		Invoke ("TopEnemyInvoke",3.0f);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		if(enemyIns1 == null)
			enemyIns1 = (GameObject)Instantiate (enemy1,GameObject.Find ("Enemy_Origin_pt1").transform.position, Quaternion.identity);
		
		if(enemyIns2 == null)
			enemyIns2 = (GameObject)Instantiate (enemy2,GameObject.Find ("Enemy_Origin_pt2").transform.position, Quaternion.identity);
			
		if(enemyIns3 == null)
			enemyIns3 = (GameObject)Instantiate (enemy3,GameObject.Find ("Enemy_Origin_pt4").transform.position, Quaternion.identity);
			
		if(enemyIns4 == null)
			enemyIns4 = (GameObject)Instantiate (enemy4,GameObject.Find ("Enemy_Origin_pt5").transform.position, Quaternion.identity);
			
		if(enemyIns5 == null)
			enemyIns5 = (GameObject)Instantiate (enemy5,GameObject.Find ("Enemy_Origin_pt3").transform.position, Quaternion.identity);
			
		// Clearing the flag here stops later frames from queuing another Invoke while the 4 second
		// delay runs, so only one top enemy spawn is pending at a time.
		if(enemyInsTop == null && startInsTopEnemy)
		{	
			Invoke ("TopEnemyInvoke",4.0f);
			startInsTopEnemy = false;
		} 
	}
	public virtual void  TopEnemyInvoke (){
		
		enemyInsTop = (GameObject)Instantiate (top_enemy,new Vector3 (-0.5546291f, 1.174863f, -0.988575f), Quaternion.identity);	
		startInsTopEnemy = true;
	}
	/// <summary>
	/// Spawns at the Enemy_Origin_pt6 marker instead of the fixed position and leaves
	/// startInsTopEnemy untouched, so on its own it does not restart the respawn cycle.
	/// </summary>
	public virtual void  TopEnemyInstantiate (){
		
		enemyInsTop = (GameObject)Instantiate (top_enemy,GameObject.Find ("Enemy_Origin_pt6").transform.position, Quaternion.identity);
	}
	
	public virtual void Main(){}
	
}

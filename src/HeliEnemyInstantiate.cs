/*
 * Spawns the helicopter's passengers, one sitting enemy and three others, all at the position of
 * the object named ins. HeliScriptInvoke enables this component when shouldInstanteH_enemy is set,
 * and Start runs on that first enable. Start runs only once per component, so enabling it again
 * spawns nothing more.
 */
using UnityEngine;
[System.Serializable]
public class HeliEnemyInstantiate : MonoBehaviour {

	
	public GameObject sittingEnemy;
	
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;

	private GameObject enemySittingIns;
	private GameObject enemyIns1;
	private GameObject enemyIns2;
	private GameObject enemyIns3;
	
	
	
	// Use this for initialization
	public virtual void  Start (){
		
		enemySittingIns = (GameObject)Instantiate (sittingEnemy,GameObject.Find ("ins").transform.position, Quaternion.identity);
		
		enemyIns1 = (GameObject)Instantiate (enemy1,GameObject.Find ("ins").transform.position, Quaternion.identity);			
			
		enemyIns2 = (GameObject)Instantiate (enemy2,GameObject.Find ("ins").transform.position, Quaternion.identity);
		
		enemyIns3 = (GameObject)Instantiate (enemy3,GameObject.Find ("ins").transform.position, Quaternion.identity);
		
	}
	public virtual void Main(){}
	
	
}

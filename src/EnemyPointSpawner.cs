/*
 * Keeps five enemy prefabs alive, one per marker from Enemy_Origin_pt1 to pt5 in order. Start
 * creates each once. Every frame Update checks each slot, and when its instance has been destroyed
 * (a destroyed Unity object compares equal to null), it creates a fresh one at the same marker, so
 * a kill is replaced on the next frame.
 */
using UnityEngine;
[System.Serializable]
public class EnemyPointSpawner : MonoBehaviour {
	
	
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	private GameObject enemyIns1;
	private GameObject enemyIns2;
	private GameObject enemyIns3;
	private GameObject enemyIns4;
	private GameObject enemyIns5;
	
	
	public bool
		startInsTopEnemy;
	// Use this for initialization
	public virtual void  Start (){
		enemyIns1 = (GameObject)Instantiate (enemy1,GameObject.Find ("Enemy_Origin_pt1").transform.position, Quaternion.identity);
		enemyIns2 = (GameObject)Instantiate (enemy2,GameObject.Find ("Enemy_Origin_pt2").transform.position, Quaternion.identity);
		enemyIns3 = (GameObject)Instantiate (enemy3,GameObject.Find ("Enemy_Origin_pt3").transform.position, Quaternion.identity);
		enemyIns4 = (GameObject)Instantiate (enemy4,GameObject.Find ("Enemy_Origin_pt4").transform.position, Quaternion.identity);
		enemyIns5 = (GameObject)Instantiate (enemy5,GameObject.Find ("Enemy_Origin_pt5").transform.position, Quaternion.identity);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		
		// Each slot is checked on its own, so several enemies killed in the same frame are all
		// replaced together. GameObject.Find runs on every respawn, and a missing marker makes the
		// transform access throw.
		if(enemyIns1 == null)
			enemyIns1 = (GameObject)Instantiate (enemy1,GameObject.Find ("Enemy_Origin_pt1").transform.position, Quaternion.identity);
		
		if(enemyIns2 == null)
			enemyIns2 = (GameObject)Instantiate (enemy2,GameObject.Find ("Enemy_Origin_pt2").transform.position, Quaternion.identity);
			
		if(enemyIns3 == null)
			enemyIns3 = (GameObject)Instantiate (enemy3,GameObject.Find ("Enemy_Origin_pt3").transform.position, Quaternion.identity);
			
		if(enemyIns4 == null)
			enemyIns4 = (GameObject)Instantiate (enemy4,GameObject.Find ("Enemy_Origin_pt4").transform.position, Quaternion.identity);
			
		if(enemyIns5 == null)
			enemyIns5 = (GameObject)Instantiate (enemy5,GameObject.Find ("Enemy_Origin_pt5").transform.position, Quaternion.identity);
	}
	public virtual void Main(){}
}

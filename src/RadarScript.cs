/*
 * The radar. GameManager enables it for play and disables it on the game-over and level-clear
 * screens. OnGUI draws the radar picture in the top-right corner and a blip for each live enemy
 * within range, placed by its offset from this object (the player's camera) on the ground plane,
 * turned with the view so that what lies ahead shows above the centre.
 */
using UnityEngine;
[System.Serializable]
public class RadarScript : MonoBehaviour {
	
	public float range = 30;
	private Texture radar;
	private Texture blip;
	private string[] enemyTags = {"Enemy1","Enemy2","Enemy3","TopEnemy","HeliStandingEnemy","HeliSittingEnemy"};
	
	// Use this for initialization
	public virtual void  Start (){
		radar = (Texture)Resources.Load ("radar", typeof(Texture));
		blip = (Texture)Resources.Load ("blip", typeof(Texture));
	}
	
	public virtual void  OnGUI (){
		float size = Screen.height * 0.3f;
		float blipSize = size * 0.05f;
		Quaternion unturn = Quaternion.Euler (0, -transform.eulerAngles.y, 0);
		GUI.DrawTexture (new Rect (Screen.width - size, 0, size, size), radar);
		foreach (string enemyTag in enemyTags)
		{
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag (enemyTag))
			{
				Vector3 offset = unturn * (enemy.transform.position - transform.position);
				offset.y = 0;
				if (offset.magnitude > range)
					continue;
				float x = Screen.width - size / 2 + offset.x / range * size / 2;
				float y = size / 2 - offset.z / range * size / 2;
				GUI.DrawTexture (new Rect (x - blipSize / 2, y - blipSize / 2, blipSize, blipSize), blip);
			}
		}
	}
	public virtual void Main(){}
}

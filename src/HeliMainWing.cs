/*
 * Spins topfan about its local z axis at wingsSpeed degrees per second, 1000 by default, scaled by
 * frame time so the rate holds at any frame rate.
 */
using UnityEngine;
[System.Serializable]
public class HeliMainWing : MonoBehaviour {
	public GameObject topfan;
	public float wingsSpeed;
	
	public HeliMainWing(){
		this.wingsSpeed = 1000;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		topfan.transform.Rotate(0,0,wingsSpeed*Time.deltaTime);
	}
	public virtual void Main(){}
}

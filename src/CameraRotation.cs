/*
 * The player's aim. Each frame turns this object, the player's camera, by the pointer's movement on
 * the Mouse X and Mouse Y axes times speed and the sensitivity that GameManager saves every frame as
 * "Sens": twice the sensitivity turns twice as far, 0 holds the view and below 0 turns it the other
 * way. GameManager switches this off when the player dies.
 */
using UnityEngine;
[System.Serializable]
public class CameraRotation : MonoBehaviour {
	
	public float speed = 0.25f;
	private float rotationX;
	private float rotationY;
	
	// Use this for initialization
	public virtual void  Start (){
		rotationX = transform.localEulerAngles.y;
		rotationY = -transform.localEulerAngles.x;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		float sensitivity = PlayerPrefs.GetFloat ("Sens");
		rotationX += Input.GetAxis ("Mouse X") * speed * sensitivity;
		rotationY += Input.GetAxis ("Mouse Y") * speed * sensitivity;
		transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
	}
	public virtual void Main(){}
}

/*
 * Keeps the cursor locked while enabled and frees it when disabled, so that GameManager can switch
 * it off on death and the game-over buttons can be used.
 */
using UnityEngine;
[System.Serializable]
public class MouseLock : MonoBehaviour {
	
	// Update is called once per frame
	public virtual void  Update (){
		Screen.lockCursor = true;
	}
	public virtual void  OnDisable (){
		Screen.lockCursor = false;
	}
	public virtual void Main(){}
}

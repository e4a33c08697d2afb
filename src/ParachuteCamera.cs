/*
 * Shows the player camera at start, then after six seconds activates the Parachute object and
 * hides the camera. Invoke finds Parachute_Active by its name string.
 */
using UnityEngine;



[System.Serializable]
public class ParachuteCamera : MonoBehaviour {
	
		public GameObject CameraPlayer ;
		public GameObject Parachute;
	   
	   
	   // Use this for initialization
	   public   void  Start () 
	   {
			Parachute.SetActive(false);
			CameraPlayer.SetActive(true);
		   	Invoke("Parachute_Active",6.0f);
	   }
	   
	   // Update is called once per frame
	   public   void  Update ()  
	   {
	   
	   }
	   
	   public   void  Parachute_Active ()   
	   {

		   	Parachute.SetActive(true);
			CameraPlayer.SetActive(false);
	   }
	   
	   public   void  StopSecondCamera ()   {
	
     }
	

}

/*
 * Runs the same chase-and-flame loop as HeliSoldierAttackAI, with three differences. The range
 * check uses a fixed 20 units, each ray hit removes 0.089 health, and the static Blood_Draw is set
 * true inside that range and false outside it. The soldier also controls the AudioSource on the
 * scene object named EnemyFireSound: Start mutes it and schedules EnemySound to unmute it after
 * three seconds, and Update mutes it again every frame once health reaches zero.
 */
using UnityEngine;



[System.Serializable]
public  class SoldierAI1 : MonoBehaviour {
	
	public float attackDist   =   40;
	public Transform player  ;
	public Transform target;
	public	Transform checkHitByEnemy;
	public AnimationClip moveAnim  ;
	public AnimationClip attackAnim  ;
	public AnimationClip idleAnim  ;
	public AudioClip zombieFootStep  ;
	public AudioClip zombieAttack1  ;
	public AudioClip zombieAttack2  ;
	public Transform model  ;
	private  float tempspeed  ;
	private  RigidbodyConstraints tempconstraints  ;
	public float localSpeed   =   0.8f;
	public GameManager pauseCheck     ;
	public GameManager gameManager_var  ;
	public GameObject flame   ;
	public GameObject rocketPostion   ;
	public 	Transform posGo;
	/// <summary>
	/// Every instance writes this flag each frame, so the last soldier to run Update in a frame
	/// sets its value.
	/// </summary>
	public static bool Blood_Draw;



public   void  Start ()   {
	tempspeed  =   localSpeed ;
	tempconstraints  =   rigidbody.constraints ;
	
	(model.animation[moveAnim.name]).wrapMode  =  WrapMode.Loop ;
	(model.animation[attackAnim.name]).wrapMode  =  WrapMode.Once ;
	// Unmuting is delayed three seconds; Start then mutes the sound straight away, so it is silent
	// until EnemySound runs.
	Invoke("EnemySound",3);
	GameObject EnemyFireSound;
	
	EnemyFireSound=GameObject.Find("EnemyFireSound");
	EnemyFireSound.audio.mute=true;
	
	
}

public   void  Update ()   {
	if(GameManager.isPause==true)
	{
			model.animation.Stop();	
	}
	else if(GameManager.MAX_HEALTH <= 0)
	{
		model.animation.Play(idleAnim.name);	
		GameObject EnemyFireSound;
	
		EnemyFireSound=GameObject.Find("EnemyFireSound");
		// The object is found by name and muted on every frame while health is zero or less.
		EnemyFireSound.audio.mute=true;
	}
	
	else{
		
		
		// The chase starts beyond a literal 20 units, and the attack check below uses the same
		// literal, so each frame runs exactly one branch.
		if  ( ! ( Vector3.Distance(model.position , player.position)  <=  20  )   )   { 
	
			if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_squat"))
			{
			model.animation.Stop(moveAnim.name);	
			}	
			else{
			// Writes to the console on every chasing frame.
			Debug.Log("> attackdist");
			model.rotation  =   Quaternion.Slerp(model.rotation  , Quaternion.LookRotation(player.position  -  model.position )  , Time.deltaTime  *  9)     ;
				
							 
			model.eulerAngles  =   new Vector3 (0 , model.eulerAngles.y , 0)      ;
			
			
			Vector3 velocity  =   model.TransformDirection (new Vector3 (0,0,localSpeed))     ; 
			rigidbody.MovePosition (new Vector3 (rigidbody.position.x , rigidbody.position.y , rigidbody.position.z)  + velocity *  Time.deltaTime)   ;
			model.animation.Play(moveAnim.name)     ;
			
			}
}		




if  ( Vector3.Distance(model.position , player.position) <= 20   )   {
	target = GameObject.Find("Player").transform;
	
	Vector3 dirs = target.position  -  this.transform.position;
	Quaternion targetR = Quaternion.LookRotation(dirs*2);
	checkHitByEnemy = GameObject.Find ("Capsule").transform;
	
	targetR.x = 0;
	targetR.z= 0;
	
       this.transform.rotation  =  targetR;
	   
	localSpeed  =   0 ;	
	

	 Attack(); 
     
	
	rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		// Stays true for as long as the player is within 20 units.
		Blood_Draw=true;
	}
	else	{
	Blood_Draw=false;
	(model.animation[attackAnim.name]).layer  =  -1 ;
	 localSpeed  =   tempspeed ;
	 rigidbody.constraints  =   tempconstraints ;
  	 }
		
	}
}





	
/// <summary>
/// Runs each frame in range like the Heli version; at 60 fps a hit every frame removes about 5.3
/// health per second.
/// </summary>
public   void  Attack ()   {
	GameObject flameObject = null;
	if ( ! model.animation.IsPlaying (attackAnim.name) &&    !  model.animation.IsPlaying ("Daying_on_belt")  &&    ! model.animation.IsPlaying ("MRG_Daying_squat") 
		&&    ! model.animation.IsPlaying ("Daying_squat")  )    
		
	{
	 
		flameObject= Instantiate(flame, posGo.transform.position , posGo.transform.rotation)  as  GameObject   ;
	}
	 
	 (model.animation[attackAnim.name]).layer  =  1 ;
	   model.animation.Play(attackAnim.name);
	 
	Destroy(flameObject   , 0.07f)   ;
	
	
	
	
	
 	animation.CrossFade (idleAnim.name,0.2f);
	model.animation.Stop(idleAnim.name);
	
	// Aims at the object named Capsule that Update looked up, so the ray follows that object and
	// not player.
	Vector3  detect  =  checkHitByEnemy.transform.position  -  this.transform.position;
	RaycastHit hitCheck = new RaycastHit ()  ;
	
	if(Physics.Raycast (this.transform.position  ,detect  , out hitCheck )  && hitCheck.collider.tag =="Player"  )
	{
		GameManager.MAX_HEALTH -= 0.089f ;
       	    	      	
		
     	Vector3 inDirection = hitCheck.point- transform.position;
		Vector3 reflectDirection = Vector3.Reflect(inDirection,hitCheck.normal);

		Debug.DrawLine(this.transform.position, hitCheck.point, Color.red); // ray input
		Debug.DrawRay(hitCheck.point, reflectDirection,Color.green);
		
		     
		
	}
	
	
	
}
/// <summary>
/// Reverses the mute set in Start, looking the object up by name again.
/// </summary>
public   void  EnemySound ()   {
	GameObject EnemyFireSound;
	
	EnemyFireSound=GameObject.Find("EnemyFireSound");
	EnemyFireSound.audio.mute=false;
}



}

/*
 * Makes a flame soldier chase the player and attack once close enough, stopping when the game is
 * paused or the shared health in GameManager.MAX_HEALTH is used up. Update walks the model toward
 * the player while it is farther than attackDist. Inside that range it turns this object to face
 * the player, sets localSpeed to zero, freezes the rigidbody and calls Attack every frame. Attack
 * spawns a short-lived flame and subtracts health when a ray toward the object named Capsule first
 * hits a collider tagged Player. Start must run first, because it sets the animation wrap modes,
 * tempspeed and tempconstraints.
 */
using UnityEngine;



[System.Serializable]
public  class HeliSoldierAttackAI : MonoBehaviour {
	
	/// <summary>
	/// Distance in world units at which the soldier stops chasing and attacks; at 0.1 the model and
	/// player must nearly touch.
	/// </summary>
	public float attackDist   =   0.1f;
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
	/// <summary>
	/// Copy of localSpeed saved in Start; Update sets localSpeed to 0 while in range and restores
	/// it from this copy once the player leaves, as it does the rigidbody's constraints.
	/// </summary>
	private  float tempspeed  ;
	private  RigidbodyConstraints tempconstraints  ;
	public float localSpeed   =   0.8f;
	public GameManager pauseCheck     ;
	public GameManager gameManager_var  ;
	public GameObject flame   ;
	public GameObject rocketPostion   ;
	public 	Transform posGo;
	



	public   void  Start ()   {
	tempspeed  =   localSpeed ;
	tempconstraints  =   rigidbody.constraints ;
	
	(model.animation[moveAnim.name]).wrapMode  =  WrapMode.Loop ;
	(model.animation[attackAnim.name]).wrapMode  =  WrapMode.Once ;
}

public   void  Update ()   {
	// Pause is tested before health, so a paused game stops all animation even after health has
	// run out.
	if(GameManager.isPause==true)
	{
			model.animation.Stop();	
	}
	else if(GameManager.MAX_HEALTH <= 0)
	{
		model.animation.Play(idleAnim.name);	
	}
	else{
		
if  ( ! ( Vector3.Distance(model.position , player.position)  <=  attackDist  )   )   { 
			// While either dying clip plays, only the walk loop is stopped, and the soldier
			// neither turns nor moves.
			if(model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_squat"))
			{
				
			model.animation.Stop(moveAnim.name);	
			}	
			else{
			
			// Slerp with t = deltaTime * 9 covers a fixed share of the remaining turn each frame,
			// about 0.15 at 60 fps, so the turn eases out.
			model.rotation  =   Quaternion.Slerp(model.rotation  , Quaternion.LookRotation(player.position  -  model.position )  , Time.deltaTime  *  9)     ;
				
							 
			// Keeps only the yaw, so the soldier does not pitch when the player stands higher or
			// lower.
			model.eulerAngles  =   new Vector3 (0 , model.eulerAngles.y , 0)      ;
			
			
			Vector3 velocity  =   model.TransformDirection (new Vector3 (0,0,localSpeed))     ; 
			// Moves by localSpeed units per second along the model's forward axis, for example 0.8
			// * 0.016 ≈ 0.013 units in a 60 fps frame.
			rigidbody.MovePosition (new Vector3 (rigidbody.position.x , rigidbody.position.y , rigidbody.position.z)  + velocity *  Time.deltaTime)   ;
			model.animation.Play(moveAnim.name)     ;
			
			
			}
}		




if  ( Vector3.Distance(model.position , player.position) <= attackDist   )   {
	
	// target and checkHitByEnemy are looked up by object name every frame and overwrite whatever
	// the Inspector assigned.
	target = GameObject.Find("Player").transform;
	
	Vector3 dirs = target.position  -  this.transform.position;
	Quaternion targetR = Quaternion.LookRotation(dirs*2);
	checkHitByEnemy = GameObject.Find ("Capsule").transform;
	
	// Zeroing x and z of the look rotation leaves only the y and w parts, so this object turns
	// about the vertical axis only and snaps there without easing.
	targetR.x = 0;
	targetR.z= 0;
	
       this.transform.rotation  =  targetR;
	   
	localSpeed  =   0 ;	
	

	 Attack(); 
     
	// FreezeAll locks both position and rotation, so physics cannot push the soldier while it
	// fires.
	rigidbody.constraints = RigidbodyConstraints.FreezeAll;

	}
	else	{
	
	(model.animation[attackAnim.name]).layer  =  -1 ;
	 localSpeed  =   tempspeed ;
	 rigidbody.constraints  =   tempconstraints ;
   }
}





}
	
/// <summary>
/// Runs every frame while the player is in range, so the damage below repeats each frame the ray
/// hits.
/// </summary>
public   void  Attack ()   {
	GameObject flameObject = null;
	// A new flame spawns only when neither the attack clip nor a dying clip is playing; otherwise
	// flameObject stays null.
	if ( ! model.animation.IsPlaying (attackAnim.name) &&    !  model.animation.IsPlaying ("Daying_on_belt")  &&    ! model.animation.IsPlaying ("MRG_Daying_squat") 
		&&    ! model.animation.IsPlaying ("Daying_squat")  )    
		
	{

	 
		flameObject= Instantiate(flame, posGo.transform.position , posGo.transform.rotation)  as  GameObject   ;
	}
	 
	 (model.animation[attackAnim.name]).layer  =  1 ;
	   // The attack clip goes to layer 1 so it takes priority over the walk clip; Update puts it
	   // back on layer -1 when the player is out of range.
	   model.animation.Play(attackAnim.name);
	 
	Destroy(flameObject   , 0.07f)   ;
	
	
	
	
	
 	animation.CrossFade (idleAnim.name,0.2f);
	model.animation.Stop(idleAnim.name);
	
	Vector3  detect  =  checkHitByEnemy.transform.position  -  this.transform.position;
	RaycastHit hitCheck = new RaycastHit ()  ;
	
	// The ray has no length limit, and only the first collider it hits counts, so cover blocks
	// damage. At 60 fps, 0.08 per hit frame removes 4.8 health per second.
	if(Physics.Raycast (this.transform.position  ,detect  , out hitCheck )  && hitCheck.collider.tag =="Player"  )
	{

		GameManager.MAX_HEALTH -= 0.08f ;
     	// The reflected vector is used only for the Scene-view debug lines.
     	Vector3 inDirection = hitCheck.point- transform.position;
		Vector3 reflectDirection = Vector3.Reflect(inDirection,hitCheck.normal);

		Debug.DrawLine(this.transform.position, hitCheck.point, Color.red); // ray input
		Debug.DrawRay(hitCheck.point, reflectDirection,Color.green);
		
		 
	}
	
	
	
}



}

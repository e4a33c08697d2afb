/*
 * Drives a rocket soldier. Outside attackDist it turns toward the player and walks; inside that
 * range it stops, freezes its rigidbody and calls Attack every frame. Attack turns the soldier to
 * face the player and starts a repeating call to Anim every ten seconds; isAttackAnimationStart
 * makes sure this starts once in range. Anim finds the child named Rocket under the object named
 * Marine_Troop_RocketGun(Clone), clones it at rocketPostion, pushes the clone forward and
 * subtracts 1 from GameManager.MAX_HEALTH. HideRocket removes a clone two seconds later, and
 * pausing, running out of health or the player leaving the range cancels the repeat.
 */
using UnityEngine;





[System.Serializable]
public  class RocketSoldierAI : MonoBehaviour {
	
	public float attackDist   =   5 ;
	private  float tempspeed  ;
	private  RigidbodyConstraints tempconstraints  ;
	public float localSpeed   =   9;
    public  AnimationClip moveAnim  ;
	public AnimationClip attackAnim  ;
	public AnimationClip dieAnim  ;
	public AnimationClip IdleAnim  ;
	private GameObject rocket   ;
	private GameObject rocketObject   ;
	private GameObject rocketClone   ;
	public GameObject rocketPostion   ;
	public AudioClip zombieFootStep  ;
	public AudioClip zombieAttack1  ;
	public AudioClip zombieAttack2  ;
	public Transform target  ;
	public Transform model  ;
	public Transform player  ;
	private  bool isZombieHit;
    private bool isZombieRun;
	public static bool isZombieHitPlayer;
	private bool isRocketInstantiate;
	private bool isRigidBodyAdd;
	/// <summary>
	/// Static, so all instances share it; RocketCollision sets it true on a Player hit and Anim
	/// clears it during the die clip.
	/// </summary>
	public static  bool isRocketFire;
	private bool isAttackAnimationStart;

	
	
	
   public  void  Start ()   {
	tempspeed  =   localSpeed ;
	tempconstraints  =   rigidbody.constraints ;
	
	(model.animation[moveAnim.name]).wrapMode  =  WrapMode.Loop ;
	(model.animation[attackAnim.name]).wrapMode  =  WrapMode.Once ;
	(model.animation[IdleAnim.name]).wrapMode  =  WrapMode.Once ;
	// Needs the object named Marine_Troop_RocketGun(Clone) to exist at Start. Setting the trail
	// time to 0 hides the template's trail until Anim sets it to 0.3.
	Component[] childTrans=GameObject.Find("Marine_Troop_RocketGun(Clone)").GetComponentsInChildren(typeof(Transform));
	foreach (Transform childTran in childTrans)
	{
		if(childTran.gameObject.name=="Rocket")
		{
		TrailRenderer trailRenderer=(childTran.gameObject.GetComponent(typeof(TrailRenderer)) as TrailRenderer);
		trailRenderer.time=0;
		}
		
	}
	
	
	
}

public   void  Update ()   {
	if(GameManager.isPause==true || GameManager.MAX_HEALTH <= 0)
	{
		
		model.animation.Play(IdleAnim.name);	
		// Cancelling the repeat and clearing the flag lets Attack start a fresh ten-second cycle
		// after play resumes.
		CancelInvoke("Anim");
        isAttackAnimationStart = false;
		
		
	}
	
	else{
		
		
		if  ( ! ( Vector3.Distance(model.position , player.position)  <=  attackDist  )   )   { 
			if(model.transform.animation.IsPlaying("MRG_Daying_squat") )
			{
			
        	model.animation.Stop(moveAnim.name);
			}	
			else{
			isZombieHitPlayer=false;
			model.rotation  =   Quaternion.Slerp(model.rotation  , Quaternion.LookRotation(player.position  -  model.position )  , Time.deltaTime  *  9)     ;
				
							 
			model.eulerAngles  =   new Vector3 (0 , model.eulerAngles.y , 0)      ;
			
			
			Vector3 velocity  =   model.TransformDirection (new Vector3 (0,0,localSpeed))     ; 
			rigidbody.MovePosition (new Vector3 (rigidbody.position.x , rigidbody.position.y , rigidbody.position.z)  + velocity *  Time.deltaTime)   ;
			model.animation.Play(moveAnim.name)     ;
       	
				// isZombieRun is never set back to false here, so the footstep sound plays only
				// once per component.
				if(isZombieRun==false)
				{
		 		isZombieRun=true;
		 		Invoke("ZombieRun",0.1f);
				
				}
			
			
			
			}
	
		}		
		
		
		
		
		if  ( Vector3.Distance(model.position , player.position) <= attackDist   )   {
	
			target = GameObject.Find("Player").transform;
	
	
	
			localSpeed  =   0 ;	
	

	 		Attack(); 
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
     

		}
	
	
	
	
	
	
	else	{
	
		(model.animation[attackAnim.name]).layer  =  -1 ;
	 	localSpeed  =   tempspeed ;
	 	rigidbody.constraints  =   tempconstraints ;
	 	CancelInvoke("Anim");
	 	isAttackAnimationStart = false;
  	 }
		
	}
	
	
}

public   void  HideRocket ()
{
	
	
	Destroy(GameObject.Find ("Rocket(Clone)"));
}

public   void  Attack ()   {
	
	 Vector3 dirs = target.position  -  this.transform.position;
	Quaternion targetR = Quaternion.LookRotation(dirs*2);
	
	targetR.x = 0;
	targetR.z= 0;
	
     this.transform.rotation  =  targetR;



	
	if(isAttackAnimationStart==false)
	{
		// The first Anim call happens at once and then repeats every 10 seconds, however often
		// Attack runs.
		InvokeRepeating ("Anim",0.0f,10.0f);
		isAttackAnimationStart=true;
	}
	
	
}

public   void  ZombieHitPlayer ()   {
	// Random.Range with ints excludes the upper bound, so each clip has a one-in-two chance.
	int num  =  Random.Range(0,2)   ;
	if(num==0)
		audio.PlayOneShot(zombieAttack1, 2)   ;
	else
		audio.PlayOneShot(zombieAttack2, 2)   ;
}

public   void  ZombieRun ()   {
	audio.PlayOneShot(zombieFootStep, 5)   ;
}
public   void  Anim ()   {
	
	 // While the die clip plays, no rocket is fired; the call only clears the shared isRocketFire
	 // flag.
	 if(transform.animation.IsPlaying(dieAnim.name))
	 
	{
	 		isRocketFire = false;
	}
	
	else {
	Component[] childTrans=GameObject.Find("Marine_Troop_RocketGun(Clone)").GetComponentsInChildren(typeof(Transform));
	foreach (Transform childTran in childTrans)
	{
		
		if(childTran.gameObject.name=="Rocket")
		{
			childTran.gameObject.active=true;	

			// Physics parts are added to the template only on the first launch, because a
			// GameObject cannot hold a second Rigidbody.
			if(isRigidBodyAdd==false)
				{
			childTran.gameObject.AddComponent<Rigidbody>();
			childTran.gameObject.AddComponent<BoxCollider>();
			childTran.gameObject.tag="Rocket";
			
			
			
			
			childTran.rigidbody.mass=2;
			// With gravity off, the clone keeps the direction of the single push below.
			childTran.rigidbody.useGravity=false;
			
			TrailRenderer trailRenderer=(childTran.gameObject.GetComponent(typeof(TrailRenderer)) as TrailRenderer);
			trailRenderer.time=0.3f;
				isRigidBodyAdd=true;
				}
			
			
			
				if(isRocketInstantiate==false)
				{
				rocketObject= childTran.gameObject;
				rocketObject.transform.localScale=new Vector3(0.5f,0.4f,0.3f);
				
				// The clone copies the template's Rigidbody, BoxCollider, tag, trail and scale,
				// but spawns at rocketPostion.
				rocketClone=Instantiate(rocketObject , rocketPostion.transform.position,rocketPostion.transform.rotation)as GameObject   ;
				// Health drops by 1 on every launch, whether or not the rocket reaches the player.
				GameManager.MAX_HEALTH -= 1;
			// The local vector (-10, 100, 500) becomes a world force that is mostly forward,
			// partly upward and slightly to the left.
			Vector3 direct= transform.TransformDirection(new Vector3(-10,100,500));

                if(rocketClone.rigidbody)
				{
					rocketClone.rigidbody.AddForce ( direct  )   ;
					model.animation.Stop(moveAnim.name)     ;
					(model.animation[attackAnim.name]).layer  =  2 ;
					model.animation.Play(attackAnim.name)     ;
					
					
					// HideRocket destroys whichever Rocket(Clone) it finds by name, which may not
					// be this clone.
					Invoke("HideRocket",2.0f);
	
					
					
				}
			else{
			
			
			Destroy(rocketClone.gameObject);
			
				}
			
			
				
		}
			// The template is moved to this fixed local position on every pass; clones use
			// rocketPostion, so they are not affected.
			childTran.gameObject.transform.localPosition=new Vector3(100,100.294334f ,100);
		 
			
				
		}
	
	
	}
	}
}



}

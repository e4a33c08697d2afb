/*
 * Drives one soldier dropped by the helicopter. It walks toward player until within attackDist,
 * then stops moving and enables SoldierAI1 while player2 is out of range. When player2 is within
 * runDistance, it fires at the object named Capsule. Update returns early while paused, and plays
 * idle once GameManager.MAX_HEALTH is zero or below. Attack spawns a short-lived flame at posGo,
 * plays the attack clip, and raycasts toward Capsule, taking 0.08 off the shared health on a
 * Player hit.
 */
using UnityEngine;
[System.Serializable]
public class HeliSoldierAI : MonoBehaviour {
	
	public float attackDist;
	public float runDistance;
	public Transform player;
	public Transform player2;
	public Transform target;
	public Transform checkHitByEnemy;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	public AnimationClip runAnim;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public Transform model;
	private float tempspeed;
	public float localSpeed;
	public GameManager pauseCheck;
	public GameManager gameManager_var;
	public bool jump;
	public GameObject flame ;
	public GameObject rocketPostion;
	public Transform posGo;
	public SoldierAI1 AIScriptInvoke;
	
	/// <summary>
	/// attackDist and runDistance both default to 0.1, so the walk stops at the same range the
	/// shooting check uses unless the Inspector sets them otherwise. jump starts true, so the
	/// soldier walks first.
	/// </summary>
	public HeliSoldierAI(){
		this.attackDist = 0.1f;
		this.runDistance = 0.1f;
		this.localSpeed = 0.8f;
		this.jump = true;
	}
	// Use this for initialization
	public virtual void  Start (){
		tempspeed = localSpeed;
		// The move clip loops so it plays continuously while walking. The attack clip is set to
		// play once per Play call.
		model.animation[moveAnim.name].wrapMode =  WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode =  WrapMode.Once;
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(GameManager.isPause){
			model.animation.Stop();
			return;
		}
		
		if( ! (GameManager.MAX_HEALTH > 0) ){
		       model.animation.Play(idleAnim.name);
		   return;
		}
		Vector3 dir;
				
		// jump turns false on the first arrival at player and nothing here sets it true again, so
		// walking happens only before that first arrival.
		if(!(Vector3.Distance(model.position,player.position)<=attackDist) && jump)
		{
			// While a dying clip plays, the soldier neither turns nor moves, so a dead body stays
			// in place.
			if(model.animation.IsPlaying("Daying_on_belt") || 
			   model.animation.IsPlaying("Daying_squat") || 
			   model.animation.IsPlaying("Daying_on_back"))
			{	
				model.animation.Stop(moveAnim.name);
				return;
			}
			else
			{
				model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position-model.position),Time.deltaTime*9);
				// Keeping only the y angle after the Slerp stops the soldier tilting toward a
				// player above or below it.
				model.eulerAngles=new Vector3(0,model.eulerAngles.y,0);
				
				// localSpeed becomes a world-space forward vector. MovePosition by dir times
				// deltaTime then moves the soldier localSpeed units per second, 0.8 by default.
				dir = model.TransformDirection(0,0,localSpeed);
				rigidbody.MovePosition(new Vector3(rigidbody.position.x,rigidbody.position.y,rigidbody.position.z) + dir * Time.deltaTime);
				model.animation.Play(moveAnim.name);
			}
		}
		if(Vector3.Distance(model.position,player.position)<=attackDist)
		{
			jump = false;
			model.animation.Stop(moveAnim.name);
			model.animation.Play(runAnim.name);
			// The second assignment replaces the first, leaving y position and all rotations
			// frozen once the soldier arrives.
			rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
  			rigidbody.constraints = RigidbodyConstraints.FreezePositionY|RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezeRotationY;

			// AIScriptInvoke is enabled on each frame that player2 is beyond attackDist. It is not
			// disabled here when player2 comes closer.
			if(!(Vector3.Distance(model.position,player2.position)<=attackDist))
			{
				AIScriptInvoke.enabled = true;
				
			}				
			if(Vector3.Distance(model.position,player2.position)<=runDistance)
			{
				target = GameObject.Find("Player").transform;			
				Vector3 dest = target.position - transform.position;
				Quaternion rotation = Quaternion.LookRotation(dest*2);
				checkHitByEnemy = GameObject.Find("Capsule").transform;
				// Zeroing x and z of the look rotation keeps only its turn about y.
				rotation.x=0;
				rotation.z=0;
				transform.rotation = rotation;
				// localSpeed stays at 0 afterwards, and nothing in this class restores it.
				localSpeed = 0;
				model.animation.Stop(runAnim.name);
				Attack();
				// Position freezing is lifted after the attack, leaving only rotation frozen.
				rigidbody.constraints = RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationY|RigidbodyConstraints.FreezeRotationZ;
			}	
		}
	}
	public virtual void  Attack (){
		
			GameObject flameCloneInstantiate = null;
		
			// A flame spawns only when no attack or dying clip is playing. Otherwise
			// flameCloneInstantiate stays null.
			if(!model.animation.IsPlaying(attackAnim.name) && !model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("MRG_Daying_squat") && !model.animation.IsPlaying("Daying_squat"))
			{	
				flameCloneInstantiate = (GameObject) Instantiate(flame, posGo.transform.position, posGo.transform.rotation);
			}
			
				model.animation[attackAnim.name].layer = 1;
			
				model.animation.Play(attackAnim.name);
			
				// The flame clone lasts 0.07 seconds.
				Destroy(flameCloneInstantiate,0.07f);
				
				animation.CrossFade(idleAnim.name,0.2f);
			
				model.animation.Stop(idleAnim.name);
				
				Vector3 direction =  checkHitByEnemy.transform.position - transform.position;
				RaycastHit raycastHit;
				raycastHit = new RaycastHit();		
				
				// The ray goes from this soldier toward Capsule and stops at the first collider,
				// so anything in between blocks the hit. Attack runs every frame in range, and the
				// raycast does not wait for the clip, so damage is 0.08 per frame. For example, 10
				// frames take 0.8 off MAX_HEALTH.
				if(Physics.Raycast(transform.position,direction,out raycastHit))
				{
					if(raycastHit.collider.tag=="Player")
					{	
						GameManager.MAX_HEALTH -= 0.08f;
						
						// The reflected ray is drawn only in the Scene view for debugging and
						// changes no game state.
						Vector3 relflection = raycastHit.point - transform.position;
						Vector3 newVector = Vector3.Reflect(relflection,raycastHit.normal);
						
						Debug.DrawLine(transform.position,raycastHit.point,Color.red);
						Debug.DrawRay(raycastHit.point,newVector,Color.green);
					}
				}
	}	
	public virtual void Main(){}
	
}

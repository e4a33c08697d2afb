using UnityEngine;
using System.Collections;
[System.Serializable]
[RequireComponent(typeof (CharacterController))]
public class GameManager : MonoBehaviour
{
	private int enemiesLeft;
	private bool allEnemiesDead;
	public Texture levelClear;
	public Texture pausee;
	public Texture gameOver;
	public GameObject levela;
	public Texture scoree;
	public Texture bestt;
	public GameObject prefebFireEffect;
	public GameObject prefebTerrain;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlame;
	public GameObject GunMachine;
	GameObject fireEffect,enemyRegdoll;
	public GameObject heliAudio;
	public GameObject explosion;
	public GameObject waterEffect;
	public GameObject metalEffect;
	public GameObject concreteEffect;
	public GameObject dirtyEffect;
	public GameObject drumExplosionEffect;
	public GameObject drumFireEffect;
	public GameObject smoke;
	public GameObject enemyHeliSmoke;
	public GameObject destroyHeli;
	public GameObject enemyModel;
	Vector2 touchDeltaPosition;
	int playerGunBurst = 30;
	float timeReload;
	int DFireTime;
	int countReload = 90;
	int INITIAL_HEALTH = 1000;
	public int[] enemyPower;
	public RaycastHit hit;
	public AnimationClip DieAnim;
	public AnimationClip DieAnimSquat;
	public AnimationClip DieAnimRG;
	public AudioClip waterSound;
	public AudioClip buttonClick;
	public bool isAnimPlaying1,isAnimPlaying2,isAnimPlayingRG;
	public bool enemyHit;
	public static float MAX_HEALTH = 1000.0f;
	public static bool isSnipper;
	public static bool isPause;
	bool isReloadSec;
	bool istexFire = true;
	public bool playerDead = false;
	public GameObject benzemablack;
	public AudioClip ReloadSound, FireSound, playerBurstSound;
	public AudioClip metalSound,woodSound,concreteSound,dirtySound,shellSound,heliHitSound;
	public AudioClip playerGotHit,circleBackSound,ctAffirmSound,allQuietSound,anyoneSeeAnythingSound,
	nothingHappeningOverHereSound,ctEnemysSound,theresTooManyOfThemSound,ctInposSound,
	hit1EnemyDownSound,hit2GoodShotCommanderSound,hit3WellDoneSound,hit4TheActionsHereSound,hit5TheyWontGetAwaySound;
	public AudioClip powerThirtydownOhManSound,powerDownFityFireassisSound,powerDownSeventySound,powerDownNintyblowSound;
	
	float SW = Screen.width;
	float SH = Screen.height;
	public GUISkin guiSkin;
	//textures
	Texture texsnipperPointer, texPause;
	public Texture texFire;
	Texture texSnipper, targetPointer, clockBG, clockFG;
	Texture texResume, texRestart, texMenu, nextlevel;
	Texture texBG;
	public Texture Blood_Texture;
	float clockFGMaxWidth;
	float currentHealth = 100;
	int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;
	public int WEAPON_GUN = 1;
	public int SelWeapon = 1;
	Rect rectFire;
	int score;
	int bestScore;
	public int heliEnemyHealth;
	public GameObject Player_Gun;
	//stats
	public CharacterController character;
	
	//camera shaking
	private float cameraShakeFactor = 0.2f;
	public Renderer muzzleFlash;
	int m_LastFrameShot = -10;
	
	//javascript
	public MouseLock Script;
	public CameraRotation rotationScript;
	public Transform cameraPos;
	public AudioClip explosionSound,enemyDeathSound;
	
	bool isFireButtonTexture;
	public  bool showVideoAd = true ;
	
	//sensitivity
	public float Sensitivity = 1;
	
	public RadarScript RadarCode;
	
	bool isDeathAds=true;
	bool isAdsPause;
	bool isHealthFirstSoundPlay,isHealthSecondSoundPlay,isHealthThirdSoundPlay,isHealthForthSoundPlay;
	public Rigidbody GOPos;
	public virtual void Start ()
	{
		PlayerPrefs.SetInt ("Pause", 0);
		
		PlayerPrefs.SetInt ("GameOver", 0);
		
		PlayerPrefs.SetInt ("LevelClear", 0);
		
		benzemablack.SetActive (false);
		
		RadarCode.enabled = true;

		muzzleFlash.enabled = false;

		audio.enabled = true;

	
		rectFire = new Rect (SW - SH * 0.237f, SH - SH * 0.9f, SH * 0.216f, SH * 0.216f);
		
		loadResources ();
		
		clockFGMaxWidth = clockFG.width;
		currentHealth=100;
		
		btnHealthWidth = (int)(SH * 0.4f);
		btnHealthHeight = (int)(SH * 0.08f);
		btnHealthX = (int)(SH * 0.02f);
		btnHealthY = (int)(SH * 0.01f);

		
		guiSkin.customStyles [0].fontSize = (int)(SH * 0.032f);
		guiSkin.customStyles [1].fontSize = (int)(SH * 0.052f);
		guiSkin.customStyles [2].fontSize = (int)(SW * 0.02f);//kills
		
		isPause = false;

		bestScore = PlayerPrefs.GetInt ("bestScore");
		MAX_HEALTH = INITIAL_HEALTH;
		if (PlayerPrefs.GetString ("SoundOn") == "False")
			AudioListener.volume = 0f;
		else 
		{
			PlayerPrefs.SetString("SoundOn","True");
			AudioListener.volume = 1.0f;
		}
		heliAudio.SetActive (PlayerPrefs.GetString ("SoundOn") == "True");
	}
	
	public virtual void loadResources ()
	{
		texFire = (Texture)Resources.Load ("shot", typeof(Texture));
		texSnipper = (Texture)Resources.Load ("zoom", typeof(Texture));
		targetPointer = (Texture)Resources.Load ("point", typeof(Texture));
		clockBG = (Texture)Resources.Load ("bckHealth", typeof(Texture));
		clockFG = (Texture)Resources.Load ("healthbarr", typeof(Texture));
		texBG = (Texture)Resources.Load ("texBG", typeof(Texture));
		texsnipperPointer = (Texture)Resources.Load ("zooom", typeof(Texture));
	}
	
	public virtual void LateUpdate () {
		
		if (m_LastFrameShot == Time.frameCount - 1) {
			muzzleFlash.enabled = true;
		} else {
			muzzleFlash.enabled = false;
			
		}
	}
	
	public virtual void Update ()
	{
		PlayerPrefs.SetFloat ("Sens", Sensitivity);
		if(Application.loadedLevel==1 && levela.GetComponentsInChildren(typeof(BoxCollider)).Length==0)
		{
			allEnemiesDead=true;
			Debug.Log("All enemies dead");
		}
		HeliDestroy();
		
		if(MAX_HEALTH<=300)
		smoke.SetActive(true);

		if (RocketSoldierAI.isRocketFire)
		{
			explosion.gameObject.SetActive (true);
			explosion.gameObject.particleSystem.Play();
			RocketSoldierAI.isRocketFire = false;
			AudioSource.PlayClipAtPoint (explosionSound, transform.position);
			InvokeRepeating("Shake",0f, 0.1f);
			Invoke("StopShake",0.7f);
		}

		if (playerDead)
		{
			GameObject.Find ("heliInterier").transform.localPosition=new Vector3(100,100,100);
			rotationScript.enabled = false;
			if(cameraPos.localPosition.y> 0.15f )
			{
				transform.Translate(new Vector3(0.000f,-0.2f,0.000f)* Time.deltaTime* 0.3f);
			}
		}
	}
	
	
	public virtual void OnDeath()
	{
		if(score>bestScore)
		{
			bestScore =score;
			PlayerPrefs.SetInt("bestScore",bestScore);
			PlayerPrefs.Save();
		}

		RadarCode.enabled = false;
		
		heliAudio.SetActive (false);
		Script.enabled = false;
		
		Player_Gun.SetActive (false);
		
		GUI.DrawTexture (new Rect (0, 0, SW, SH), texBG);
		GUI.DrawTexture (new Rect (SW * 0.34f, SH * 0.12f, SW * 0.35f, SH * 0.8f), gameOver);
		audio.enabled = false;
		
		if (GUI.Button (new Rect (SW * 0.46f, SH * 0.57f, SH * 0.18f, SH * 0.18f), texMenu, guiSkin.customStyles [14])) {
			if(PlayerPrefs.GetString ("SoundOn") == "True")
			audio.PlayOneShot (buttonClick, 2);
			StartCoroutine (Load());
			Application.LoadLevel (0);
		}
		
		if (GUI.Button (new Rect (SW * 0.46f, SH * 0.35f, SH * 0.18f, SH * 0.18f), texRestart, guiSkin.customStyles [16])) {
			if(PlayerPrefs.GetString ("SoundOn") == "True")
			audio.PlayOneShot (buttonClick, 2);
			StartCoroutine (Load());
			Application.LoadLevel (Application.loadedLevel);
		}

		

	}
	
	public virtual void OnGUI ()
	{
		if(allEnemiesDead==true)
		{
			PlayerPrefs.SetInt ("LevelClear", 1);
			Debug.Log("Level Clear Ads");
			
			RadarCode.enabled = false;
			GUI.DrawTexture (new Rect (0, 0, SW, SH), texBG);
			GUI.DrawTexture (new Rect (SW * 0.33f, SH * 0.12f, SW * 0.35f, SH * 0.8f), levelClear);
			audio.enabled = false;

			if (GUI.Button (new Rect (SW * 0.46f, SH * 0.32f, SH * 0.17f, SH * 0.17f), nextlevel, guiSkin.customStyles [17])) {
				StartCoroutine (Load());
				Application.LoadLevel (2);
				audio.enabled = true;
			}

			
			if (GUI.Button (new Rect (SW * 0.46f, SH * 0.48f, SH * 0.17f, SH * 0.17f), texRestart, guiSkin.customStyles [16])) {
				
				AudioListener.volume = 1f;
				if(PlayerPrefs.GetString ("SoundOn") == "True")
				audio.PlayOneShot (buttonClick, 2);
				StartCoroutine (Load());
				Application.LoadLevel (Application.loadedLevel);
			}

			if (GUI.Button (new Rect (SW * 0.46f, SH * 0.64f, SH * 0.17f, SH * 0.17f), texMenu, guiSkin.customStyles [14])) {
				StartCoroutine (Load());
				Application.LoadLevel (0);
			}
		}
		else
		{
			BreathSound ();
			
			GUI.skin = guiSkin;
			GUI.DrawTexture (new Rect (Screen.width * 0.003f, Screen.height * 0.15f, Screen.width * 0.2f, Screen.height * 0.07f), scoree);
			
			GUI.DrawTexture (new Rect (Screen.width * 0.003f, Screen.height * 0.22f, Screen.width * 0.2f, Screen.height * 0.07f), bestt);

			guiSkin.customStyles[0].fontSize  =  Screen.width / 23;
			
			GUI.Label (new Rect((Screen.width *0.003f+ Screen.width * 0.21f)*0.58f,Screen.height*0.15f,SH*0.1f,SH*0.05f), string.Empty+score, guiSkin.customStyles[0]);
			GUI.Label (new Rect((Screen.width *0.003f+ Screen.width * 0.21f)*0.58f,Screen.height*0.22f,SH*0.2f,SH*0.05f),string.Empty+PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[0]);
			
			if (currentHealth > 0 && !isSnipper)
				GUI.DrawTexture (new Rect (SW / 2 - targetPointer.width / 3.7f, SH / 2 - targetPointer.height / 3.4f, targetPointer.width / 2, targetPointer.height /2), targetPointer);
			
			if (!isPause && currentHealth > 0)
				DrawGamePlayGUI ();
			if (isPause && currentHealth > 0) {
				
				heliAudio.SetActive (false);
				
				DrawPauseDialog ();
				isAdsPause=true;
				if (isAdsPause)
				{
				PlayerPrefs.SetInt ("Pause", 1);
					isAdsPause=false;
				}
			} 
			
			else if (currentHealth <= 0)
			{
				playerDead=true;
				if(isDeathAds)
				{
				PlayerPrefs.SetInt ("GameOver", 1);
				Debug.Log("Level failed Ads");
					isDeathAds=false;
				}
				OnDeath ();
			}
			
		}
		if (SoldierAI1.Blood_Draw) 
		{
				GUI.DrawTexture (new Rect (0, 0, SW, SH), Blood_Texture);
		}
	}
	
	public virtual void  DrawPauseDialog ()
	{
		GUI.DrawTexture (new Rect (0, 0, SW, SH), texBG);
		GUI.DrawTexture (new Rect (SW * 0.33f, SH * 0.12f, SW * 0.35f, SH * 0.8f), pausee);
		
		Sensitivity = GUI.VerticalSlider (new Rect(SW*0.415f, SH * 0.4f, SW*0.04f, SH*0.37f), Sensitivity, 5, -5) ;
		GUI.Label (new Rect(SW*0.425f, SH * 0.35f, SW*0.265f, SH ), Mathf.Round(Sensitivity).ToString());
		
		if (GUI.Button (new Rect (SW * 0.46f, SH * 0.64f, SH * 0.17f, SH * 0.17f), texMenu, guiSkin.customStyles [14])) {
			
			AudioListener.volume = 1f;
			if(PlayerPrefs.GetString ("SoundOn") == "True")
			audio.PlayOneShot (buttonClick, 2);
			StartCoroutine (Load());
			Application.LoadLevel (0);
		}
		if (GUI.Button (new Rect (SW * 0.46f, SH * 0.32f, SH * 0.17f, SH * 0.17f), texResume, guiSkin.customStyles [15])) {
			if(PlayerPrefs.GetString ("SoundOn") == "True")
			audio.PlayOneShot (buttonClick, 2);
			isPause = false;
			
			if (PlayerPrefs.GetString ("SoundOn") == "True")
				heliAudio.SetActive (true);
			AudioListener.volume = 1f;
		}
		
		if (GUI.Button (new Rect (SW * 0.46f, SH * 0.48f, SH * 0.17f, SH * 0.17f), texRestart, guiSkin.customStyles [16])) {
			
			AudioListener.volume = 1f;
			if(PlayerPrefs.GetString ("SoundOn") == "True")
			audio.PlayOneShot (buttonClick, 2);
			StartCoroutine (Load());
			Application.LoadLevel (Application.loadedLevel);
		}
		
		
	}
	
	public virtual void  BreathSound ()
	{
	}
	
	public virtual void  DrawGamePlayGUI ()
	{
		float healthW;
		if(MAX_HEALTH==INITIAL_HEALTH)
		healthW = ((currentHealth/100) * btnHealthWidth)*0.81f;
		else
		{
			currentHealth=MAX_HEALTH;
			healthW = ((currentHealth/INITIAL_HEALTH) * btnHealthWidth)*0.81f;
		}
		
		GUI.DrawTexture (new Rect (btnHealthX, btnHealthY, btnHealthWidth * 1.45f, btnHealthHeight * 1.3f), clockBG);
		
		GUI.DrawTexture (new Rect (SH*0.217f, btnHealthY + btnHealthY * 3.96f, healthW, btnHealthHeight * 0.38f), clockFG);
		
		
		if (GUI.Button (new Rect (SW - SH * 0.18f, SH * 0.51f, SH * 0.19f, SH * 0.19f), texSnipper, guiSkin.customStyles [0]) && !(Time.time <= timeReload))
			isSnipper = !isSnipper;
		
		if (isPause || currentHealth <= 0)
			return;
		
		if (isSnipper) {
			camera.fieldOfView = 10;
			GUI.DrawTexture (new Rect (0, 0, SW, SH), texsnipperPointer, ScaleMode.ScaleAndCrop);
			GUI.DrawTexture (new Rect (SW - SH * 0.146f, SH * 0.515f, SH * 0.145f, SH * 0.145f), texSnipper);
		} else
			camera.fieldOfView = 40;
		
		
		if(Application.platform==RuntimePlatform.WindowsEditor)
		{
		if(rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0))
		{
			GUI.DrawTexture (new Rect (SW - SH * 0.386f, SH - SH * 0.386f, SH * 0.386f, SH * 0.386f), texFire);
			BulletFire ();
		}
		else
		{
			GUI.DrawTexture (new Rect (SW - SH * 0.316f, SH - SH * 0.316f, SH * 0.316f, SH * 0.316f), texFire);
		}
		}
		else
		{
			for (int i = 0; i < Input.touchCount; i++) {
			if (rectFire.Contains (Input.GetTouch (i).position) && Input.touchCount > 0)
					BulletFire ();
			}
			if(!isFireButtonTexture)
			{
				isFireButtonTexture=true;
				GUI.DrawTexture (new Rect (SW-SH*0.386f, SH-SH*0.386f, SH*0.386f, SH*0.386f), texFire);
			}
			else
				GUI.DrawTexture (new Rect (SW - SH * 0.316f, SH - SH * 0.316f, SH * 0.316f, SH * 0.316f), texFire);
		}
		if (GUI.Button (new Rect (SH*0.0039f,SH*0.007f, SH *0.13f, SH*0.13f), texPause, guiSkin.customStyles[8]) || Input.GetKeyDown(KeyCode.Escape)) {
			
			if(PlayerPrefs.GetString ("SoundOn") == "True")
			audio.PlayOneShot (buttonClick, 2);
			
			isPause = true;
			AudioListener.volume = 0f;
			if(Application.platform!=RuntimePlatform.WindowsEditor)
			AdmobIntestritial_JavaScript.showInterstitial ();
			
		}
	}
	
	public virtual void  BulletFire ()
	{
		if (!(Time.time <= timeReload) && countReload >= 0 && playerGunBurst > 0 &&  !GunMachine.animation.isPlaying) {
			
			m_LastFrameShot = Time.frameCount;
			
			AudioSource.PlayClipAtPoint (FireSound, transform.position);
			
			audio.PlayOneShot (shellSound, 1);
			GunMachine.animation.Play ("Fire");
			
			if (playerGunBurst > 0)
				playerGunBurst--;
			if (!(Time.time <= timeReload) && playerGunBurst <= 0 && countReload > 0) {
				
				
				ReloadWeapon ();
			}
			OnColliderHit ();
			
		}
		if (playerGunBurst <= 0 && !(Time.time <= DFireTime)) {
			
			
			DFireTime = (int)(Time.time + 1);
			AudioSource.PlayClipAtPoint (playerBurstSound, transform.position);
		}
	}
	
	
	public virtual void  ReloadWeapon ()
	{
		AudioSource.PlayClipAtPoint (ReloadSound, transform.position);
		GunMachine.animation.Play ("Reload");
		timeReload = Time.time + 4;
		isReloadSec = true;
		countReload -= 0;
		playerGunBurst = 30;
	}
	
	public virtual void  OnColliderHit ()
	{
		Ray ray = Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
		if (Physics.Raycast (ray, out hit)) {
			
			print (hit.collider.tag);
			
			
			switch (hit.collider.tag) {
			case "Enemy1":
				HitEnemy1 ();
				break;
			case "Enemy2":
				HitEnemy2 ();
				break;
			case "Enemy3":
				HitEnemy3 ();
				break;
			case "TopEnemy":
				HitTopEnemy ();
				break;
			case "HeliStandingEnemy":
				HeliStandingEnemy ();
				break;
			case "HeliSittingEnemy":
				HeliSittingEnemy ();
				break;
			case "Metal":
				GameObject gm1;
				gm1 = (GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
				Destroy (gm1, 1);
				audio.PlayOneShot (metalSound, 2);
				break;
			case "Concrete":
				GameObject gm2;
				gm2 = (GameObject)Instantiate (concreteEffect, hit.point, transform.rotation);
				Destroy (gm2, 1);
				audio.PlayOneShot (concreteSound, 2);
				break;
			case "completedirt":
				GameObject gm3;
				gm3 = (GameObject)Instantiate (dirtyEffect, hit.point, transform.rotation);
				Destroy (gm3, 1);
				audio.PlayOneShot (dirtySound, 2);
				break;
			case "Water":
				GameObject gm4;
				gm4 = (GameObject)Instantiate (waterEffect, hit.point, transform.rotation);
				Destroy (gm4, 1);
				audio.PlayOneShot (waterSound, 5);
				break;
			case "Drum":
				GameObject gm5a;
				gm5a = (GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
				Destroy (gm5a, 0.5f);
				GameObject gm5;
				gm5 = (GameObject)Instantiate (drumExplosionEffect, hit.point, transform.rotation);
				Destroy (gm5, 0.5f);
				Destroy (hit.collider.gameObject, 0.5f);
				benzemablack.SetActive (true);
				AudioSource.PlayClipAtPoint (explosionSound, transform.position);
				break;
			case "EnemyHeli":
				GameObject gm6;
				gm6 = (GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
				Destroy (gm6, 1);
				enemyHeliSmoke.SetActive (true);
				audio.PlayOneShot (metalSound, 2);
				break;
			default:
				print ("Nothing");
				break;
			}
			
			
		}
	}
	
	
	public virtual IEnumerator Load()
	{
		#if UNITY_ANDROID
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		#endif
		yield return new WaitForSeconds(0);
	}
	
	public virtual void  HitEnemy1 ()
	{
		
		fireEffect = (GameObject)Instantiate (prefebFireEffect, hit.point, transform.rotation);
		Destroy (fireEffect, 0.25f);
		if (!hit.collider.animation.IsPlaying ("Daying_on_belt")) {
			score += 10;
			
			PlayeHitSound ();
			
		}
		
		hit.collider.gameObject.animation ["Daying_on_belt"].layer = 2;
		hit.collider.gameObject.animation.Play ("Daying_on_belt");
		Destroy (hit.collider.gameObject, 2.5f);
	}
	
	public virtual void  HitEnemy2 ()
	{
		fireEffect = (GameObject)Instantiate (prefebFireEffect, hit.point, transform.rotation);
		Destroy (fireEffect, 0.25f);
		if (!hit.collider.animation.IsPlaying ("Daying_squat")) {
			PlayeHitSound ();
			score += 10;
		}
		
		hit.collider.gameObject.animation ["Daying_squat"].speed = 0.7f;
		hit.collider.gameObject.animation ["Daying_squat"].layer = 3;
		hit.collider.gameObject.animation.Play ("Daying_squat");
		Destroy (hit.collider.gameObject, 1.5f);
	}
	
	public virtual void  HitEnemy3 ()
	{
		fireEffect = (GameObject)Instantiate (prefebFireEffect, hit.point, transform.rotation);
		Destroy (fireEffect, 0.25f);
		if (!hit.collider.animation.IsPlaying ("MRG_Daying_squat")) {
			PlayeHitSound ();
			score += 10;
		}
		
		hit.collider.gameObject.animation ["MRG_Daying_squat"].speed = 0.7f;
		hit.collider.gameObject.animation ["MRG_Daying_squat"].layer = 4;
		hit.collider.gameObject.animation.Play ("MRG_Daying_squat");
		Destroy (hit.collider.gameObject, 1.5f);
	}
	
	public virtual void  HitTopEnemy ()
	{
		fireEffect = (GameObject)Instantiate (prefebFireEffect, hit.point, transform.rotation);
		Destroy (fireEffect, 0.25f);
		if (!hit.collider.animation.IsPlaying ("Daying_on_back")) {
			PlayeHitSound ();
			score += 10;
		}
		
		hit.collider.gameObject.animation ["Daying_on_back"].speed = 0.7f;
		hit.collider.gameObject.animation ["Daying_on_back"].layer = 3;
		hit.collider.gameObject.animation.Play ("Daying_on_back");
		Destroy (hit.collider.gameObject, 1.5f);
	}
	
	public virtual void  HeliStandingEnemy ()
	{
		fireEffect = (GameObject)Instantiate (prefebFireEffect, hit.point, transform.rotation);
		Destroy (fireEffect, 0.25f);
		
		heliEnemyHealth++;
		
		if (heliEnemyHealth == 5) {
			if (!hit.collider.animation.IsPlaying ("Daying_on_belt")) {
				score += 30;
				PlayeHitSound ();
				
			}
			
			hit.collider.gameObject.animation ["Daying_on_belt"].layer = 2;
			hit.collider.gameObject.animation.Play ("Daying_on_belt");
			Destroy (hit.collider.gameObject, 2.5f);
			heliEnemyHealth = 0;
		}
	}
	
	public virtual void  HeliSittingEnemy ()
	{
		fireEffect = (GameObject)Instantiate (prefebFireEffect, hit.point, transform.rotation);
		Destroy (fireEffect, 0.25f);
		heliEnemyHealth++;
		
		if (heliEnemyHealth == 5) {
			if (!hit.collider.animation.IsPlaying ("Daying_squat")) {
				PlayeHitSound ();
				score += 30;
				
			}
			
			hit.collider.gameObject.animation ["Daying_squat"].speed = 0.7f;
			hit.collider.gameObject.animation ["Daying_squat"].layer = 3;
			hit.collider.gameObject.animation.Play ("Daying_squat");
			Destroy (hit.collider.gameObject, 1.5f);
			heliEnemyHealth = 0;
		}
	}
	
	public virtual void  PlayeHitSound ()
	{
		
		audio.PlayOneShot (enemyDeathSound, 20);
	}
	
	public virtual void Shake () 
	{
		float playerY = GameObject.Find("Player").transform.localPosition.y +0.08f;
		
		Vector3 playerPos = GameObject.Find("Player").transform.localPosition;
		playerPos.y = playerY;
		GameObject.Find("Player").transform.localPosition = playerPos;
	}
	
	public virtual void CameraRepositioning () 
	{
		print ("Back to orignal position");
		GameObject.Find("Main Camera").transform.localPosition = new Vector3(0.000f,0.9070835f,0.000f);
		
		GameObject.Find ("heliInterier").transform.localPosition = new Vector3(-0.0170173f, 1.294332f, -0.1130926f);
	}
	
	public virtual void StopShake () 
	{
		CancelInvoke("Shake");
		float playerY  = 0.392745f;
		Vector3 playerPos = GameObject.Find("Player").transform.localPosition;
		playerPos.y = playerY;
		GameObject.Find("Player").transform.localPosition = playerPos;
	}
	
	public virtual void  PlayerGotHit ()
	{
		audio.PlayOneShot (playerGotHit, 5);
	}
	
	public virtual void  DrumFire ()
	{
		
		GameObject gm5a;
		gm5a = (GameObject)Instantiate (drumFireEffect, hit.point, transform.rotation);
		Destroy (gm5a, 1.3f);
	}
	
	public virtual void  HeliDestroy ()
	{
		Destroy (destroyHeli, 7.5f);
	}
}

/*
 * Raises three PlayerPrefs flags, Pause, GameOver and LevelClear. Start writes 0 to each. The
 * first Update then writes 1 to each and clears its own bool, so later frames write nothing.
 */
using UnityEngine;

[System.Serializable]
public class GameControllerAdPackage : MonoBehaviour {
	// Use this for initialization
	bool pauseAd,gameOverAd,levelClearAd;

	public GameControllerAdPackage()
	{
		this.pauseAd = true;
		this.gameOverAd = true;
		this.levelClearAd = true;
	}
	
	public virtual void  Start (){
		PlayerPrefs.SetInt("Pause",0);
		PlayerPrefs.SetInt("GameOver",0);
		PlayerPrefs.SetInt("LevelClear",0);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(pauseAd){
			PlayerPrefs.SetInt("Pause",1);
			pauseAd = false;
		}
		if(gameOverAd){
			PlayerPrefs.SetInt("GameOver",1);
			gameOverAd = false;
		}
		if(levelClearAd){
			PlayerPrefs.SetInt("LevelClear",1);
			levelClearAd = false;
		}
	}
	
	public virtual void Main(){}
}

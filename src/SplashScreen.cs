/*
 * Shows a full-screen texture and, after five seconds, loads scene index 1.
 */
using System;
using UnityEngine;

[Serializable]
public class SplashScreen: MonoBehaviour
{
    public Texture splashTexture; 
            public SplashScreen()
        {
        }

            public virtual void Start()
        {
        }

            public virtual void OnGUI()
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), splashTexture);
            // OnGUI runs at least once per frame, so each call queues another delayed call. The
            // earliest one fires five seconds after the first draw and loads the scene.
            Invoke("LoadMenueScene", 5);
        }

            public virtual void LoadMenueScene()
        {
            Application.LoadLevel(1);
        }

        		public virtual void Main()
{
}
}

/*
 * Draws an immediate-mode main menu every frame and switches between a main panel, a settings
 * panel, a help overlay and a quit dialog, using the flags Play, SettingBool, HelpTextureBool and
 * the static isQuit. Start rewrites the "MusicOn" and "SoundOn" preferences so each holds either
 * "True" or "False". Update then reads MusicOn to set the global listener volume. OnGUI checks
 * SoundOn before each click sound and flips both preferences from the settings panel, saving at
 * once. Pressing Escape sets isQuit, which hides every other panel until the quit dialog is
 * dismissed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class Menu : MonoBehaviour
{
    private Texture2D mainMenuBtnBG;
    private Texture missionBtn;
    private Texture helpBtn;
    private Texture helpText;
    private Texture startBtn;
    private Texture instructionBG;
    private Texture backText;
    private Texture musicOnText;
    private Texture musicOffText;
    private Texture texShare;
    private Texture texApp;

    private Texture texSoundOn;
    private Texture texSoundOff;
    private Texture texTitle;
    private Texture texBG;
    public Texture texQuit;
    private Texture sett;

    public Texture SettingBG;
    private Texture Close_Btn;

    public Texture hlp;

    public Texture Logo_text;
    public Texture uper;
    public Texture neche;
    public Texture bckGrnd;

    public bool q;
    private bool SettingBool;
    private bool HelpTextureBool;
    private Texture texTryMe;
    public bool Play;
    public AudioClip buttonClick;
    /// <summary>
    /// Static, so the quit-dialog state is shared by every Menu instance rather than held per
    /// component.
    /// </summary>
    [NonSerialized]
    public static bool isQuit;

    /// <summary>
    /// The assigned skin needs at least 13 custom styles, because OnGUI indexes customStyles from 0
    /// up to 12 and a shorter array throws while drawing.
    /// </summary>
    public GUISkin mySkin;

    /// <summary>
    /// SW and SH hold the screen size read once at construction. Button and panel rects built from
    /// them keep that size, while the top and bottom bars use the live Screen values.
    /// </summary>
    private float SW;
    private float SH;
    private Rect rectTryMe;
    private bool istexTryMe;

    public GameObject MenuAudio;


    public Menu()
    {
        // Play starts true so the main panel appears on the first OnGUI pass.
        Play = true;
        SW = Screen.width;
        SH = Screen.height;

        // A square whose side is 25.6% of the screen height, placed at the bottom-left corner; at
        // a height of 1080 it is 276.48 wide at y = 803.52.
        rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
        istexTryMe = true;
    }

    public virtual void Start()
    {
        texBG = (Texture)Resources.Load("texBG", typeof(Texture));

        // Any stored value other than exactly "False", including an absent key or "false", is
        // rewritten as "True". Later reads then only need to compare against these two strings.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();

        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }


        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }

    public virtual void onModuleFailedEvent() { loadDisplayAd(); }
    public virtual void loadDisplayAd()
    {
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isQuit = true;
        }

        // Because Start normalised the key, exactly one of these two checks matches each frame.
        // AudioListener.volume is global, so muting here also silences the click sounds.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            AudioListener.volume = 1;
        }
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            AudioListener.volume = 0;
        }
    }

    public virtual void OnGUI()
    {

        GUI.skin = mySkin;

        // The top bar covers the first 10.5% of the height. The bottom bar starts at 90% with a
        // height of 15%, so it runs past the bottom edge. Both are drawn before the isQuit test,
        // so they sit behind every panel.
        GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height * 0.105F), uper);
        GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.9F, Screen.width, Screen.height * 0.15F), neche);

        if (!isQuit)
        {
            if (Play)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.4F, Screen.height * 0.35f, Screen.width * 0.53F, Screen.height * 0.42F), Logo_text);
                GUI.DrawTexture(new Rect(Screen.width * 0.08f, Screen.height * 0.09F, Screen.width * 0.33F, Screen.height * 0.8F), bckGrnd);

                // The main buttons are 20% wide and 12% high at SW*0.15, stacked 10% apart from
                // 0.27 (missions) to 0.67 (help). Each gated click plays at volume scale 2 and
                // needs an AudioSource on this object.
                if (GUI.Button(new Rect(SW * 0.15f, SH * 0.67f, SW * 0.2f, SH * 0.12f), helpBtn, mySkin.customStyles[5]))
                {
                    HelpTextureBool = true;
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }

                }

                // Clearing Play hides the main buttons and the help overlay. The settings block
                // below sits outside the Play check, so it still draws.
                if (GUI.Button(new Rect(SW * 0.15f, SH * 0.37f, SW * 0.2f, SH * 0.12f), sett, mySkin.customStyles[2]))
                {
                    SettingBool = true;
                    Play = false;

                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }

                }

                if (GUI.Button(new Rect(SW * 0.15f, SH * 0.27f, SW * 0.2f, SH * 0.12f), missionBtn, mySkin.customStyles[1]))
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                    // The coroutine starts the device activity indicator, and LoadLevel(1) then
                    // switches to scene index 1.
                    StartCoroutine(Load());
                    Application.LoadLevel(1);
                    print("Load Level");
                }

                if (GUI.Button(new Rect(SW * 0.15f, SH * 0.47f, SW * 0.2f, SH * 0.12f), texApp, mySkin.customStyles[3]))
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                    // The store and share pages open only when not running in the Windows editor.
                    if (Application.platform != RuntimePlatform.WindowsEditor)
                    {
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=QualeTec%20Studios&hl=en");
                    }
                }


                if (GUI.Button(new Rect(SW * 0.15f, SH * 0.57f, SW * 0.2f, SH * 0.12f), texShare, mySkin.customStyles[4]))
                {
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                    print("Print aya hai");
                    if (Application.platform != RuntimePlatform.WindowsEditor)
                    {
                        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.qualetec.gunshipinvinciblebattler");
                    }


                }


                // Drawn after the buttons, so it covers them. It stays until Input.anyKeyDown
                // reports a key or mouse press, which clears it with a click sound.
                if (HelpTextureBool)
                {
                    GUI.DrawTexture(new Rect(SW * 0.01F, SH * 0.05F, SW * 0.98F, SH * 0.9F), hlp);

                    if (Input.anyKeyDown)
                    {
                        HelpTextureBool = false;
                        if (PlayerPrefs.GetString("SoundOn") == "True")
                        {
                            audio.PlayOneShot(buttonClick, 2);
                        }
                    }

                }


            }


            // Drawn whenever SettingBool is set, independent of Play; the settings button sets
            // both flags together.
            if (SettingBool)
            {
                GUI.DrawTexture(new Rect(SW * 0.34f, SH * 0.17f, SW * 0.35F, SH * 0.7F), SettingBG);

                // Each toggle shows the texture and style of its current state, and a click flips
                // the preference and saves it; Update applies a music change to the volume on the
                // next frame. Width and height both use SH so the toggles stay square: at
                // 1920x1080 the music toggle is a 172.8 square at (892.8, 658.8).
                if (PlayerPrefs.GetString("MusicOn") == "True")
                {
                    if (GUI.Button(new Rect(SW * 0.465f, SH * 0.61f, SH * 0.16f, SH * 0.16f), musicOnText, mySkin.customStyles[9]))
                    {
                        PlayerPrefs.SetString("MusicOn", "False");
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(SW * 0.465f, SH * 0.61f, SH * 0.16f, SH * 0.16f), musicOffText, mySkin.customStyles[10]))
                    {
                        PlayerPrefs.SetString("MusicOn", "True");
                        PlayerPrefs.Save();
                    }
                }


                if (PlayerPrefs.GetString("SoundOn") == "True")
                {
                    if (GUI.Button(new Rect(SW * 0.465f, SH * 0.41f, SH * 0.16f, SH * 0.16f), texSoundOn, mySkin.customStyles[11]))
                    {
                        PlayerPrefs.SetString("SoundOn", "False");
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(SW * 0.465f, SH * 0.41f, SH * 0.16f, SH * 0.16f), texSoundOff, mySkin.customStyles[12]))
                    {
                        PlayerPrefs.SetString("SoundOn", "True");
                        PlayerPrefs.Save();
                    }
                }


                // Close sets Play again, so the main panel returns in the same state it was left
                // in.
                if (GUI.Button(new Rect(SW * 0.335f, SH * 0.18f, SH * 0.065f, SH * 0.06f), Close_Btn, mySkin.customStyles[0]))
                {
                    SettingBool = false;
                    Play = true;
                    if (PlayerPrefs.GetString("SoundOn") == "True")
                    {
                        audio.PlayOneShot(buttonClick, 2);
                    }
                }

            }

        }



        // texBG, loaded from Resources in Start, fills the screen behind the dialog. The left
        // button quits the application. The right button clears isQuit, which brings back
        // whichever panel the other flags still select. Both buttons have empty labels, so their
        // look comes from style 0 and the dialog texture.
        if (isQuit)
        {

            GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
            GUI.DrawTexture(new Rect(SW * 0.33f, SH * 0.17f, SW * 0.35F, SH * 0.7F), texQuit);


            if (GUI.Button(new Rect(SW * 0.40F, SH * 0.6f, SH * 0.1F, SH * 0.1F), string.Empty, mySkin.customStyles[0]))
            {
                Application.Quit();
            }

            if (GUI.Button(new Rect(SW * 0.57F, SH * 0.6f, SH * 0.1F, SH * 0.1F), string.Empty, mySkin.customStyles[0]))
            {
                isQuit = false;
            }
        }

    }


    /// <summary>
    /// Sets the large indicator style, starts the indicator, then yields a single zero-length wait.
    /// </summary>
    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }

    public virtual void Main()
    {
    }
}

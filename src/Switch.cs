using UnityEngine;
using System;

[Serializable]
public class Switch : MonoBehaviour
{
    public GameObject CameraPlayer;
    public GameObject CameraParachute;
    public GameObject Parachute;

    public virtual void Start()
    {
        Parachute.SetActive(false);
        CameraPlayer.SetActive(true);
        // Invoke looks the method up by its name string, so renaming Parachute_Active stops this
        // call without a compile error.
        Invoke("Parachute_Active", 3.9f);
    }

    public virtual void Update()
    {
    }

    public virtual void Parachute_Active()
    {
        Parachute.SetActive(true);
        CameraParachute.SetActive(false);
        CameraPlayer.SetActive(false);
        // CameraParachute stays off until StopSecondCamera switches it on 10 seconds later, about
        // 13.9 seconds after Start.
        Invoke("StopSecondCamera", 10);
    }

    public virtual void StopSecondCamera()
    {
        CameraParachute.SetActive(true);
    }
}

[Serializable]
public enum Alignment
{
    None,
    LeftTop,
    RightTop,
    LeftBot,
    RightBot
}

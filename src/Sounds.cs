using UnityEngine;

/// <summary>
/// The salon's clips, serializable like Vocals so they show in the Inspector.
/// </summary>
[System.Serializable]
public class Sounds
{
    public AudioClip titleSound;

    public AudioClip shampoo;

    public AudioClip shampooApply;

    public AudioClip shower;

    public AudioClip hairDryer;

    public AudioClip scissor;

    public AudioClip brush;

    public AudioClip objectPanelTap;

    public AudioClip extraBG;

    public AudioClip mainBG;
}

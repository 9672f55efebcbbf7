/*
 * Groups the audio clips for spoken lines; each public field is a clip that can be set in the
 * Unity inspector when a serialized component holds this class.
 */
using UnityEngine;

[System.Serializable]
public class Vocals
{
    public AudioClip applyShampoo;

    public AudioClip timeToVisitSalon;

    public AudioClip dryMyHair;

    public AudioClip loveTheAccessories;

    public AudioClip needNewHairStyle;

    public AudioClip rubItWell;

    public AudioClip timeForShower;

    public AudioClip timeToCleanFeet;

    public AudioClip letMeTakeThatSeat;

    public AudioClip illTakeMyPlaceHere;
}

using UnityEngine;

public class Config : MonoBehaviour
{
    public static bool EnableSave = true;       //Enable Triggering the Save_Data
    public static bool EnableBGMusic = true;    //Enable Background Game Music 
    public static bool EnableEffectSound = true;//Enable Game Co-Sound
    /// <summary>
    /// Chooses InputHelper's source: touches when true, mouse buttons otherwise.
    /// </summary>
    public static bool TouchEnable;	//Enable Touch Input
}

using UnityEngine;

public class buttonsManage : MonoBehaviour
{
    // EffectMusicController plays effects only while this is true.
    public static bool musicisON = true;
}

/*
 * On start, stops this object's AudioSource when the sound manager reports sound effects switched
 * off; objects without one are skipped.
 */
using UnityEngine;
using Core.Sound;

public class SoundControl : BaseMonoBehaviour
{
    void Start()
    {
        AudioSource audio = GetComponent<AudioSource>();
        if (audio != null)
        {
            if (!SoundManager.GetInstance().V_OpenSoundEff)
            {
                audio.Stop();
            }
        }
    }
}

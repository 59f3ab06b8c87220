/*
 * Models hearing loss with two ear flags whose setters re-apply the audio state. When both ears
 * are lost the AudioListener is muted. When one is lost every AudioSource is panned fully to the
 * other side, and with both working the pan is centred. Start applies the initial state.
 */
using UnityEngine;

public class SimpleEarDamageSystem : MonoBehaviour
{
    private bool _leftEarWorking = true;
    private bool _rightEarWorking = true;

    public bool LeftEarWorking 
    {
        get => _leftEarWorking;
        set { _leftEarWorking = value; UpdateAudio(); }
    }

    public bool RightEarWorking 
    {
        get => _rightEarWorking;
        set { _rightEarWorking = value; UpdateAudio(); }
    }

    void Start() => UpdateAudio();

    void UpdateAudio()
    {
        if (!LeftEarWorking && !RightEarWorking)
        {
            // Muting leaves each source's pan as it was.
            AudioListener.volume = 0f;
            Debug.Log("Both ears deaf - SILENCE");
        }
        else if (!LeftEarWorking)
        {
            // A pan of 1 is full right and -1 is full left.
            SetAllAudioPan(1f);
            AudioListener.volume = 1f;
            Debug.Log("Left ear deaf - audio in right ear");
        }
        else if (!RightEarWorking)
        {
            SetAllAudioPan(-1f);
            AudioListener.volume = 1f;
            Debug.Log("Right ear deaf - audio in left ear");
        }
        else
        {
            SetAllAudioPan(0f);
            AudioListener.volume = 1f;
            Debug.Log("Normal hearing");
        }
    }

    /// <summary>
    /// Only sources that exist when this runs are panned. Sources created later keep their own pan
    /// until the next update.
    /// </summary>
    void SetAllAudioPan(float panValue)
    {
        // Находим все AudioSource на сцене
        AudioSource[] allSources = FindObjectsOfType<AudioSource>();
        
        foreach (AudioSource source in allSources)
        {
            source.panStereo = panValue;
        }
    }

    // Методы для вызова другими скриптами при получении урона
    public void LoseLeftEar()
    {
        LeftEarWorking = false;
    }

    public void LoseRightEar()
    {
        RightEarWorking = false;
    }

    public void HealEars()
    {
        // Each setter runs UpdateAudio, so healing applies the state twice. After the first
        // assignment only the left ear works and the audio is briefly panned left.
        LeftEarWorking = true;
        RightEarWorking = true;
    }
}

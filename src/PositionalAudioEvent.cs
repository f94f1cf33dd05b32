using UnityEngine;

// Should be attached to an empty game object with the appropriate audio event as a parameter
public class PositionalAudioEvent : MonoBehaviour
{
    public string AudioEvent;
    public bool guaranteed;

    private bool triggered;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
    }

    // Posts the audio event the first time something enters the collider placed in the scene
    void OnTriggerEnter()
    {
        // Fires once per object lifetime, for any collider, with no tag check.
        if (!triggered)
        {
            AkSoundEngine.PostEvent(AudioEvent, gameObject);
            triggered = true;
        }
    }
}

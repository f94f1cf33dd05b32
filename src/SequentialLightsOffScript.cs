using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// After the player enters, lights switch off in list order, one every lightsOffDelay seconds,
/// starting after the first delay.
/// </summary>
public class SequentialLightsOffScript : MonoBehaviour
{
    public float lightsOffDelay;
    public List<GameObject> lights;
    public string audio;
    private float timer;
    private int index;
    private bool started;

    // Start is called before the first frame update
    void Start()
    {
        index = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (started && index < lights.Count)
        {
            if (timer > 0)
            {
                timer -= Time.deltaTime;
                return;
            }

            else
            {
                AkSoundEngine.PostEvent("LampOff", lights[index]);

                // Each light needs at least two children, since GetChild fails otherwise.
                lights[index].transform.GetChild(0).gameObject.SetActive(false);
                lights[index].transform.GetChild(1).gameObject.SetActive(false);
                index++;
                timer = lightsOffDelay;

                // Stopping here, and the index check above once a later entry sets started again,
                // keep lights[index] from reading past the end.
                if (index >= lights.Count)
                {
                    started = false;
                }
            }
        }
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.CompareTag("Player"))
        {
            // Every player entry adds 20 stress.
            GameManager.Instance.playerStressLevel += 20;
            AkSoundEngine.PostEvent(audio, gameObject);
            timer = lightsOffDelay;
            started = true;
        }
    }
}

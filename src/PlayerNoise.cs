using System.Collections.Generic;
using UnityEngine;

public class PlayerNoise : MonoBehaviour
{
    private List<Transform> positions;

    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        // Adds this object and all its child objects to the positions list
        positions = new List<Transform>();
        // The result includes this object's own transform, so the list is never empty.
        positions.AddRange(GetComponentsInChildren<Transform>());
        // The first noise comes once Time.time passes 20.
        timer = 20;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.GameStarted && timer < Time.time)
        {
            PlayAudio();
            // The integer overload excludes the maximum, so the gap is 30 to 39 seconds.
            timer = Time.time + Random.Range(30, 40); 
        }
    }

    public void PlayAudio()
    {
        Transform playPosition = positions[Random.Range(0, positions.Count)];
        // The event plays from a separate object placed at the chosen point.
        GameObject spawnObject = new GameObject();
        spawnObject.transform.position = playPosition.position;
        AkSoundEngine.PostEvent("PlayerNoiseEvents", spawnObject);
    }
}

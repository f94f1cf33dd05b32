/*
 * When the player enters this trigger, adds 20 to the shared stress level and switches both lights
 * off. Update then counts timer down and turns both lights back on after offDuration seconds.
 */
using UnityEngine;

public class ShadyLight : MonoBehaviour
{
    public GameObject Light1;
    public GameObject Light2;
    public float offDuration;
    private float timer;
    private void Start()
    {
    }
    private void Update()
    {
        // The countdown runs only while Light1 is off.
        if (!Light1.activeSelf)
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                Light1.SetActive(true);
                Light2.SetActive(true);
            }
        }
    }
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.CompareTag("Player"))
        {
            GameManager.Instance.playerStressLevel += 20f;
            timer = offDuration;
            Light1.SetActive(false);
            Light2.SetActive(false);
        }
    }
}

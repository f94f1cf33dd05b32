/*
 * Changes the shared stress level by stressAmount once, subtracting on player entry or adding on
 * player exit, depending on which flags are set.
 */
using UnityEngine;

public class StressLevel : MonoBehaviour {
    public float stressAmount;
    public bool onTriggerEnter;
    public bool onTriggerExit;
    bool triggered;

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.CompareTag("Player"))
        {
            if (onTriggerEnter && !triggered)
            {
                GameManager.Instance.playerStressLevel -= stressAmount;
                // triggered is shared by both handlers, so only the first one to fire has any
                // effect.
                triggered = true;
            }
        }
    }

    private void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.CompareTag("Player"))
        {
            if (onTriggerExit && !triggered)
            {
                GameManager.Instance.playerStressLevel += stressAmount;
                triggered = true;
            }
        }
    }
}

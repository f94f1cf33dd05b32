/*
 * On player entry, adds 20 stress and enables anim when startAnim is set, or otherwise activates
 * the start object. Every entry repeats the action.
 */
using UnityEngine;

public class TriggerStarts : MonoBehaviour
{
    public GameObject start;
    public bool startAnim;
    public Animator anim;
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (startAnim)
            {
                GameManager.Instance.playerStressLevel += 20;
                anim.enabled = true;
            }
            else
            {
                start.SetActive(true);
            }

        }
    }
}

/*
 * Speeds up the player when an object tagged Player enters this trigger, setting the controller's
 * walk speed to runSpeed and adding 30 to the shared stress level.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class RunTriggerScript : MonoBehaviour
{
    public float runSpeed = 10;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.CompareTag("Player"))
        {
            ModifiedFirstPersonController playerController = collision.gameObject.GetComponent<ModifiedFirstPersonController>();

            playerController.m_WalkSpeed = runSpeed;

            GameManager.Instance.playerStressLevel += 30;
        }
    }
}

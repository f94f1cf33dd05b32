using UnityEngine;

public class RunTriggerScript : MonoBehaviour
{
    public float runSpeed = 10;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.CompareTag("Player"))
        {
            // The player must carry ModifiedFirstPersonController.
            UnityStandardAssets.Characters.FirstPerson.ModifiedFirstPersonController PlayerSpeed = collision.gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.ModifiedFirstPersonController>();

            // Walk speed stays at runSpeed afterwards, and each entry adds 30 stress.
            PlayerSpeed.m_WalkSpeed = runSpeed;

            GameManager.Instance.playerStressLevel += 30;
        }
    }
}

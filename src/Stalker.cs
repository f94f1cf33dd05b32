/*
 * Keeps this character at a set distance from the player by picking a point on the line from the
 * player through itself, turning toward that point, and setting the Walking, Running and Idle
 * animator flags. The script only rotates and never moves the transform itself. Arriving within
 * 0.5 units switches to idle, and after idleInterval idle seconds a new point is chosen. Coming
 * within 15 units of the player forces an immediate, farther point.
 */
using UnityEngine;
public class Stalker : MonoBehaviour
{
    public GameObject player;
    public Vector3 lastPlayerPos;
    public float timer;
    public float idleInterval = 3;
    public float distanceMaintained = 20;
    public bool idle;
    public Animator animController;
    // Use this for initialization
    void Start()
    {
        GetNewDestination();
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(player.transform.position, transform.position) < 15f)
        {
            animController.StopPlayback();
            GetNewDestination(20f);
        }
        if (timer > 0)
        {
            // timer only falls while idle, so the idleInterval wait starts on arrival rather than
            // when the point was chosen.
            if (idle)
            {
                timer -= Time.deltaTime;
            }
            else
            {
                if (Vector3.Distance(transform.position, lastPlayerPos) < 0.5f)
                {
                    animController.SetBool("Walking", false);
                    animController.SetBool("Running", false);
                    idle = true;
                    animController.SetBool("Idle", true);
                    animController.speed = 1;

                }
                else
                {
                    transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(transform.forward, lastPlayerPos - transform.position, (5 * Time.deltaTime), 0.0f));


                }
            }
    	}
        else
        {
            GetNewDestination();

        }
    }

    void GetNewDestination(float addition = 0)
    {
        animController.SetBool("Idle", true);
        animController.SetBool("Idle", false);

        // same vector, but length=1
        Vector3 vectorFromPlayer = (transform.position - player.transform.position).normalized;
        // Example: distanceMaintained 20 plus addition 20 gives a point 40 units from the player,
        // on the stalker's side.
        lastPlayerPos = player.transform.position + 
            vectorFromPlayer * (distanceMaintained + addition);
        lastPlayerPos.y = .5f;
        float dis = Vector3.Distance(lastPlayerPos, transform.position);
        if (dis < 10)
        {
            animController.SetBool("Walking", true);
            animController.SetBool("Running", false);
            animController.speed = 1;
        }
        else
        {
            animController.SetBool("Running", true);
            animController.SetBool("Walking", false);
            // Running speed scales with distance, so a point 30 units away gives a speed of 1.5.
            animController.speed = dis / 20;
            Debug.Log(animController.speed);
        }
        timer = idleInterval;
        idle = false;
    }

}

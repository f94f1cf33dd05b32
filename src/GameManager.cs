using UnityEngine;

/// <summary>
/// Game-wide state the scripts share: whether the game has started, the player's stress, and the
/// layout cursor that every text message zone stacks its message at.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public bool GameStarted;
    public float playerStressLevel;

    // The cursor starts where TextMessageController's own one does.
    public float xStart = -.7f;
    public float yCurrent = 16;
    public float yInterval = 17;

    void Awake()
    {
        Instance = this;
    }

    public void StartGame()
    {
        GameStarted = true;
    }
}

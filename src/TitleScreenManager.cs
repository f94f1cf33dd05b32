/*
 * Runs the title menu as a small state machine moving through Title, Main, Options, Controls and
 * finally Game. Each screen is shown by setting its Cinemachine ClearShot camera priority to 20
 * and the others to 10. Return or Interact moves forward, Back moves up one level, and up and down
 * step index through mainMenuItems, whose focused entry UpdateText wraps in dashes every frame.
 * Ambient light and the Invert setting are kept in PlayerPrefs, and choosing the first item hands
 * over to the game after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TitleScreenManager : MonoBehaviour
{
    public Cinemachine.CinemachineClearShot titleCam;
    public Cinemachine.CinemachineClearShot mainCam;
    public Cinemachine.CinemachineClearShot controlCam;
    public Cinemachine.CinemachineClearShot optionsCam;
    public Cinemachine.CinemachineClearShot playerCam;
    public List<GameObject> mainMenuItems;
    enum State
    {
        Title,
        Main,
        Options,
        Controls,
        Game
    };
    /// <summary>
    /// Only Update changes this, and once the state is Game no input branch reacts.
    /// </summary>
    State CurrentSTATE;

    int index;

    public GameObject TitleItems;
    public GameObject Player;

    /// <summary>
    /// Becomes false after a menu step and stays false until the vertical axis reads zero, so one
    /// push moves one item.
    /// </summary>
    bool resetAxis = true;

    public Slider lightSlide;
    public Image checkmark;

    public Color darkest;
    public Color lightest;


    // Use this for initialization
    void Start()
    {
        CurrentSTATE = State.Title;
        index = 0;

        // A missing Light key reads as 0, which gives the darkest colour.
        RenderSettings.ambientLight = Color.Lerp(darkest, lightest, PlayerPrefs.GetFloat("Light"));
        lightSlide.value = PlayerPrefs.GetFloat("Light");

        Debug.Log(PlayerPrefs.GetInt("Invert"));

        checkmark.enabled = (PlayerPrefs.GetInt("Invert", 0) == 1);
        // The highest-priority camera is live, so the title view shows first.
        titleCam.Priority = 20;
        mainCam.Priority = 10;
        controlCam.Priority = 10;
        optionsCam.Priority = 10;
    }

    // Update is called once per frame
    void Update()
    {

        EditorHack();
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetButtonDown("Interact"))
        {
            // The checks run Controls, then Main, then Title, so a press that moves Title to Main
            // does not also select a Main item in the same frame.
            if (CurrentSTATE == State.Controls)
            {
                // Any stored value other than 1 flips to 1.
                int val = PlayerPrefs.GetInt("Invert");
                if(val == 1)
                {
                    val = 0;
                }
                else
                {
                    val = 1;
                }
                PlayerPrefs.SetInt("Invert", val);
                checkmark.enabled = (val == 1);
            }
            if (CurrentSTATE == State.Main)
            {
                // index follows the order of mainMenuItems: 0 starts the game, 1 opens options, 2
                // opens controls and 3 quits.
                if (index == 0)
                {
                    AkSoundEngine.PostEvent("Validate", this.gameObject);
                    CurrentSTATE = State.Game;
                    playerCam.Priority = 20;
                    titleCam.Priority = 10;
                    mainCam.Priority = 10;
                    optionsCam.Priority = 10;
                    controlCam.Priority = 10;

                    // The state is already Game, so menu input stops during the coroutine's delay.
                    StartCoroutine(StartGame());
                }
                else if (index == 1)
                {
                    CurrentSTATE = State.Options;
                    optionsCam.Priority = 20;
                    // Only the main camera is lowered when entering a sub-view. Back lowers
                    // the sub-view's camera again.
                    mainCam.Priority = 10;
                }
                else if (index == 2)
                {
                    CurrentSTATE = State.Controls;
                    controlCam.Priority = 20;
                    mainCam.Priority = 10;
                }
                else if (index == 3)
                {
                    Application.Quit();
                }
            }
            if (CurrentSTATE == State.Title)
            {
                CurrentSTATE = State.Main;
                mainCam.Priority = 20;
                titleCam.Priority = 10;
            }
        } // If return
        if (Input.GetButtonDown("Back")) //JOYPAD
        {
            // Main is checked first so that a sub-view returning to Main does not fall through to
            // Title on the same press.
            if(CurrentSTATE == State.Main)
            {
                CurrentSTATE = State.Title;
                titleCam.Priority = 20;
                mainCam.Priority = 10;
            }
            if(CurrentSTATE == State.Controls || CurrentSTATE == State.Options)
            {
                CurrentSTATE = State.Main;
                mainCam.Priority = 20;
                controlCam.Priority = 10;
                optionsCam.Priority = 10;
            }
        }
        if(Input.GetAxis("Horizontal") != 0)
        {
            if(CurrentSTATE == State.Options)
            {
                // Holding the stick fully for one second moves the slider by 1.
                lightSlide.value += Input.GetAxis("Horizontal") * Time.deltaTime;
            }
        }

        if (Input.GetAxis("Vertical") == 0)
        {
            resetAxis = true;
        }

        if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow) || (Input.GetAxis("Vertical") < -.5f))
        {
            if (CurrentSTATE == State.Main)
            {
                // index stops at the last item and does not wrap around.
                if (index < mainMenuItems.Count - 1 && resetAxis)
                {
                    index++;
                    AkSoundEngine.PostEvent("Select", this.gameObject);
                    resetAxis = false;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || (Input.GetAxis("Vertical") > .5f))
        {
            if (CurrentSTATE == State.Main)
            {
                if (index > 0 && resetAxis)
                {
                    index--;
                    AkSoundEngine.PostEvent("Select", this.gameObject);
                    resetAxis = false;
                }

            }
        }
        UpdateText();
    }
    IEnumerator StartGame()
    {
        // Waits 1.9 seconds before starting the game, fading the music, enabling the player and
        // hiding the title objects.
        yield return new WaitForSeconds(1.9f);
        GameManager.Instance.StartGame();
        AkSoundEngine.PostEvent("MainMusicFade", this.gameObject);
        Player.SetActive(true);
        TitleItems.SetActive(false);
    }

    void UpdateText()
    {
        GameObject focused = mainMenuItems[index];
        foreach (GameObject obj in mainMenuItems)
        {
            if (obj == focused)
            {
                Text t = obj.GetComponent<Text>();
                // Dashes are added only when the text has none, so repeated frames do not stack
                // them.
                if (!t.text.Contains("-"))
                {
                    t.text = "-" + t.text + "-";
                }

            }
            else
            {
                Text t = obj.GetComponent<Text>();
                if (t.text[0] == '-')
                {
                    // Strips the outer dashes: for "-Play-", a start of 1 and a length of 4 give
                    // "Play".
                    t.text = t.text.Substring(t.text.IndexOf('-')+1, t.text.LastIndexOf('-') - 1);
                }
            }
        }
    }

    void EditorHack()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Cursor.visible = true;
        }
    }

    public void AdjustLight(float fl)
    {
        // fl is the lerp weight, where 0 gives darkest, 1 gives lightest and 0.5 gives halfway. It
        // is also saved so the next Start uses it.
        RenderSettings.ambientLight = Color.Lerp(darkest, lightest, fl);
        PlayerPrefs.SetFloat("Light", fl);
    }
}

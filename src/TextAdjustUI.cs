/*
 * At start, the attached Text shows keyboardText when no joystick is listed or the first name is
 * empty, and controllerText otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextAdjustUI : MonoBehaviour {
    public string controllerText;
    public string keyboardText;


    // Use this for initialization
    void Start () {
        Text target = GetComponent<Text>();
        if (Input.GetJoystickNames().Length == 0 || (Input.GetJoystickNames().Length != 0 && Input.GetJoystickNames()[0] == string.Empty))
        {
            target.text = keyboardText;
        }
        else
        {
            target.text = controllerText;
        }
	}

}

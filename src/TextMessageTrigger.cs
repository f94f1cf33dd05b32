/*
 * A one-shot trigger: the first player entry adds 20 stress and posts message into messageBox.
 * Sound and vibration play only while the phone's battery is above zero, but the message is always
 * added. Placement reads and advances GameManager's xStart, yCurrent and yInterval, so messages
 * from every trigger stack in one shared column.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;

public class TextMessageTrigger : MonoBehaviour {
    public GameObject notification;
    public GameObject textMessagePrefab;
    public GameObject messageBox;
    WorldPhoneScript phoneScript;
    public string message;
    bool triggered;
    // Use this for initialization
    void Start () {
        triggered = false;
	}

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.CompareTag("Player") && !triggered)
        {
            GameManager.Instance.playerStressLevel += 20f;

            ReceiveText(message);
            triggered = true;
        }
    }

    void ReceiveText(string message)
    {
        // The phone is looked up by its Phone tag on each delivery, so an object with that tag
        // must exist.
        phoneScript = GameObject.FindGameObjectWithTag("Phone").GetComponent<WorldPhoneScript>();
        if (phoneScript.batteryLife > 0)
        {
            AkSoundEngine.PostEvent("MessageReceived", this.gameObject);
            StartCoroutine(ControllerVibration());
        }
        notification.SetActive(true);
        GameObject newMessage = Instantiate(textMessagePrefab, Vector3.zero, messageBox.transform.rotation, messageBox.transform);
        newMessage.GetComponentInChildren<Text>().text = message;
        newMessage.GetComponent<RectTransform>().localPosition = new Vector3(GameManager.Instance.xStart, GameManager.Instance.yCurrent);
        GameManager.Instance.yCurrent -= GameManager.Instance.yInterval;
    }

    IEnumerator ControllerVibration()
    {
        // Vibrates at full strength for one second, then stops.
        GamePad.SetVibration(PlayerIndex.One, 1f, 1f);
        yield return new WaitForSeconds(1);
        GamePad.SetVibration(PlayerIndex.One, 0f, 0f);
    }

}

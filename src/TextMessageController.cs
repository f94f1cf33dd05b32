/*
 * Delivers scripted texts on a timer once the game has started. Each entry of textTiming counts
 * down, and when it drops below zero the message at the same index is posted into messageBox with
 * a sound, a one-second vibration and the notification shown. The two lists are paired by index,
 * and a size mismatch is only logged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;
public class TextMessageController : MonoBehaviour {
    public List<string> textMessages;
    public List<float> textTiming;

    public GameObject notification;
    public GameObject textMessagePrefab;
    public GameObject messageBox;
    float xStart = -.7f;
    float yCurrent = 16;
    float yInterval = 17;

    // Use this for initialization
    void Start () {
        if (textMessages.Count != textTiming.Count)
        {
            Debug.Log("The text messages and timings do not match!");
        }
        messageBox.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        if (GameManager.Instance.GameStarted)
        {
            for (int i = 0; i < textTiming.Count; i++)
            {
                textTiming[i] -= Time.deltaTime;
                if (textTiming[i] < 0) //less than 0
                {
                    ReceiveText(textMessages[i]);
                    textMessages.RemoveAt(i);
                    textTiming.RemoveAt(i);
                    // Removing entry i shifts the next entry into slot i, so i steps back to avoid
                    // skipping it.
                    i--;
                }

            }
        }
	}

    void ReceiveText(string message)
    {
        AkSoundEngine.PostEvent("MessageReceived", this.gameObject);
        StartCoroutine(ControllerVibration());
        notification.SetActive(true);
        GameObject newMessage = Instantiate(textMessagePrefab, Vector3.zero, messageBox.transform.rotation, messageBox.transform);
        newMessage.GetComponentInChildren<Text>().text = message;
        newMessage.GetComponent<RectTransform>().localPosition = new Vector3(xStart, yCurrent);
        // Each message sits 17 units below the previous one: y is 16, then -1, then -18.
        yCurrent -= yInterval;
    }

    IEnumerator ControllerVibration()
    {
        GamePad.SetVibration(PlayerIndex.One, 1f, 1f);
        yield return new WaitForSeconds(1);
        GamePad.SetVibration(PlayerIndex.One, 0f, 0f);
    }
}

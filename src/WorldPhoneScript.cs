/*
 * Drives a hand-held phone: while the Phone axis is positive it slides up from one unit below its
 * placed position, shows the app screen and lowers the shared stress level by one per second. The
 * Flashlight and Messages buttons toggle screens while the phone is up. The battery drains while
 * the flashlight or text screen is on, and at zero every screen is forced off and the dead screen
 * is shown. The readout turns red at lowBattery, with a one-time sound and vibration, and
 * TextMessageTrigger reads batteryLife.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;


public class WorldPhoneScript : MonoBehaviour
{
    public Vector3 activatePosition;
    public Vector3 idlePosition;

    public bool phoneActive;
    public GameObject batteryDead;
    public GameObject phoneApps;
    public GameObject messages;
    public GameObject flashLight;

    public float batteryLife;
    public float lowBattery;
    public Image battery;
    public Text batteryText;

    public GameObject notification;
    public GameObject textMessageScreen;
    float NavBattery = 0.25f;
    /// <summary>
    /// Drain rates are per second, so at 0.25 a full battery of 100 lasts 400 seconds.
    /// </summary>
    float flashlightUsageMod = 0.25f;
    float textBattery = 0.15f;
    /// <summary>
    /// Set once when the battery first reaches lowBattery and never cleared here, so the warning
    /// fires only once.
    /// </summary>
    bool batteryNotified;
    bool pressing;

    void Start()
    {
        phoneActive = false;
        phoneApps.SetActive(false);
        notification.SetActive(false);
        textMessageScreen.SetActive(false);
        pressing = false;
        // The position placed in the scene is the raised one, and the phone starts one unit lower.
        activatePosition = this.transform.localPosition;
        idlePosition = activatePosition + Vector3.down * 1f;
        this.transform.localPosition = idlePosition;

    }

    void Update()
    {

        if (Input.GetAxis("Phone") > 0 && !phoneActive) //If phone button on
        {
            phoneActive = true;
            phoneApps.SetActive(true);
            if (batteryLife > 0)
            {
                AkSoundEngine.PostEvent("PhoneUnlock", this.gameObject);
            }
        }
        // Releasing the axis to exactly zero lowers the phone and turns off the flashlight and
        // text screen.
        if (Input.GetAxis("Phone") == 0 && phoneActive)
        {
            phoneActive = false;
            phoneApps.SetActive(false);
            flashLight.SetActive(false);
            textMessageScreen.SetActive(false);

        }
        // This runs after the open step, so on a dead battery the app screen enabled above is
        // switched off in the same frame.
        if(batteryLife <= 0)
        {
            phoneApps.SetActive(false);
            flashLight.SetActive(false);
            notification.SetActive(false);
            textMessageScreen.SetActive(false);

            batteryDead.SetActive(true);
        }
        // lerping
        if (phoneActive)
        {
            // The phone moves at 2 units per second, so the one-unit slide takes half a second.
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, activatePosition, 2f * Time.deltaTime);
            GameManager.Instance.playerStressLevel -= (Time.deltaTime * 1);
        }
        else
        {
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, idlePosition, 2f * Time.deltaTime);

        }

        if(Input.GetButtonDown("Flashlight"))
        {
            if(phoneActive)
            {
                // The flashlight toggles only from the app screen or when it is already lit.
                if(phoneApps.activeSelf || flashLight.activeSelf)
                {
                    if(flashLight.activeSelf)
                    {
                        flashLight.SetActive(false);
                    }
                    else
                    {
                        flashLight.SetActive(true);
                    }
                }
            }
        }

        if (Input.GetButtonDown("Messages"))
        {
            if (phoneActive)
            {
                if (phoneApps.activeSelf || messages.activeSelf)
                {
                    // Leaving messages returns to the app screen and clears the notification.
                    if (messages.activeSelf)
                    {
                        phoneApps.SetActive(true);
                        messages.SetActive(false);
                        notification.SetActive(false);
                    }
                    else
                    {
                        phoneApps.SetActive(false);
                        messages.SetActive(true);
                    }
                }
            }
        }

        if(flashLight.activeSelf)
        {
            batteryLife -= (Time.deltaTime * flashlightUsageMod);
        }
        if(textMessageScreen.activeSelf)
        {
            batteryLife -= (Time.deltaTime * textBattery);
        }
        // The value is rounded up, so 42.1 shows as 43%.
        batteryText.text = Mathf.Ceil(batteryLife).ToString() + "%";
        if (batteryLife > lowBattery)
        {
            battery.color = Color.white;
        }
        else
        {
            if (!batteryNotified)
            {
                StartCoroutine(ControllerVibration());
                AkSoundEngine.PostEvent("MessageReceived", this.gameObject);
                batteryNotified = true;
            }

            battery.color = Color.red;
        }

        battery.fillAmount = batteryLife/100;
    }
    IEnumerator ControllerVibration()
    {
        GamePad.SetVibration(PlayerIndex.One, 1f, 1f);
        yield return new WaitForSeconds(2);
        GamePad.SetVibration(PlayerIndex.One, 0f, 0f);
    }
}

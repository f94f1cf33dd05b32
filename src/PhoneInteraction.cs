/*
 * Runs a handheld phone UI with three app icons, a flashlight and a battery. Each frame, Update
 * reads keyboard keys and the DpadX, Phone and Interact inputs to open or close the phone, move
 * the highlight between apps and act on the highlighted one. phoneActive, appArrayIndex and
 * currentApp are shared state: togglePhone resets them, the nav methods move them, and Selection
 * branches on the index. The battery drains only while the flashlight is on, and at zero or below
 * every part is switched off each frame and input is ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PhoneInteraction : MonoBehaviour
{
    // Basic State
    public bool phoneActive;
    /// <summary>
    /// Index of the highlighted app, kept between 0 and 2 by the nav methods; Selection treats 0 as
    /// the flashlight, 1 as the app that costs NavBattery and closes the phone, and 2 as text
    /// messages.
    /// </summary>
    public int appArrayIndex;
    /// <summary>
    /// Must hold the three icons in the order app1, app2, app3, because togglePhone pairs index 1
    /// with app2 and the nav methods read this list by index.
    /// </summary>
    public List<GameObject> phoneApps;
    public GameObject currentApp;

    // Objects
    public GameObject phoneSprite;
    public GameObject app1;
    public GameObject app2;
    public GameObject app3;

    // Input
    public KeyCode phoneToggle;
    public KeyCode phoneNavLeft;
    public KeyCode phoneNavRight;
    public KeyCode select;

    // Flashlight
    public GameObject flashLight;
    public bool flashlightOn;

    // Battery
    public float batteryLife;

    /// <summary>
    /// Battery cost subtracted once each time the index 1 app is selected.
    /// </summary>
    public float NavBattery;

    /// <summary>
    /// Battery units drained per second while the flashlight is on; with 0.5, a full 100 lasts 200
    /// seconds.
    /// </summary>
    public float flashlightUsageMod;

    public Image battery;
    public Text batteryText;

    // Notification
    public GameObject notification;

    // Text Messages
    public GameObject textMessageScreen;

    /// <summary>
    /// Set after a navigation step so a held D-pad moves the highlight only once; cleared when
    /// DpadX returns to zero.
    /// </summary>
    private bool pressing;

    private void Start()
    {
        phoneActive = false;

        phoneSprite.SetActive(false);
        app1.SetActive(false);
        app2.SetActive(false);
        app3.SetActive(false);

        notification.SetActive(false);
        textMessageScreen.SetActive(false);

        pressing = false;
    }

    private void Update()
    {
        if (batteryLife <= 0)
        {
            phoneSprite.SetActive(false);
            app1.SetActive(false);
            app2.SetActive(false);
            app3.SetActive(false);

            phoneActive = false;
            flashlightOn = false;
            flashLight.SetActive(false);

            notification.SetActive(false);
            textMessageScreen.SetActive(false);
        }

        else
        {

            // Runs before the nav checks, so a keyboard nav press, which also sets pressing, is
            // released on the next frame while the D-pad is centred.
            if (Input.GetAxis("DpadX") == 0) {
                pressing = false;
            }

            if (Input.GetKeyDown(phoneToggle) || Input.GetButtonDown("Phone"))
            {
                togglePhone();
            }

            if (phoneActive)
            {
                if ((Input.GetKeyDown(phoneNavLeft) || Input.GetAxis("DpadX") < 0) && !pressing)
                {
                    navPhoneLeft();
                    pressing = true;
                }
            }

            if (phoneActive)
            {
                if ((Input.GetKeyDown(phoneNavRight) || Input.GetAxis("DpadX") > 0) && !pressing)
                {
                    navPhoneRight();
                    pressing = true;
                }
            }

            if (phoneActive)
            {
                if (Input.GetKeyDown(select) || Input.GetAxis("Interact") > 0)
                {
                    Selection();
                }
            }

            if (flashlightOn)
            {
                batteryLife -= Time.deltaTime * flashlightUsageMod;
            }

            // Battery is read on a 0 to 100 scale and shown rounded up, so 42.3 displays "43%" and
            // fills 0.423 of the image.
            batteryText.text = Mathf.Ceil(batteryLife).ToString() + "%";
            battery.fillAmount = batteryLife / 100;
        }

    }

    private void togglePhone()
    {
        if (phoneActive)
        {
            phoneSprite.SetActive(false);
            app1.SetActive(false);
            app2.SetActive(false);
            app3.SetActive(false);
            phoneActive = false;

            notification.SetActive(false);
            textMessageScreen.SetActive(false);
        }

        else if (!phoneActive)
        {
            // Opening always starts on the middle app and dims the other two to half alpha.
            currentApp = app2;
            app1.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
            app2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            app3.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);

            phoneSprite.SetActive(true);
            app1.SetActive(true);
            app2.SetActive(true);
            app3.SetActive(true);
            appArrayIndex = 1;
            phoneActive = true;
        }
    }

    private void navPhoneLeft()
    {
        if (appArrayIndex > 0)
        {
            appArrayIndex--;
            currentApp.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
            currentApp = phoneApps[appArrayIndex];
            currentApp.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    private void navPhoneRight()
    {
        if (appArrayIndex < 2)
        {
            appArrayIndex++;
            currentApp.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
            currentApp = phoneApps[appArrayIndex];
            currentApp.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    private void Selection()
    {
        if (appArrayIndex == 0)
        {
            if (flashlightOn)
            {
                flashLight.SetActive(false);
                flashlightOn = false;
                phoneSprite.SetActive(false);
                app1.SetActive(false);
                app2.SetActive(false);
                app3.SetActive(false);
                phoneActive = false;

                notification.SetActive(false);
                textMessageScreen.SetActive(false);
            }
            else
            {
                flashlightOn = true;
                flashLight.SetActive(true);
                phoneSprite.SetActive(false);
                app1.SetActive(false);
                app2.SetActive(false);
                app3.SetActive(false);
                phoneActive = false;

                notification.SetActive(false);
                textMessageScreen.SetActive(false);
            }
        }

        else if (appArrayIndex == 1)
        {
            // togglePhone then closes the phone, because phoneActive is true whenever Selection
            // runs.
            batteryLife -= NavBattery;
            togglePhone();
        }

        else if (appArrayIndex == 2)
        {
            // The phone stays active and the index stays 2, so the text screen shows over the
            // phone sprite until the phone is toggled closed.
            app1.SetActive(false);
            app2.SetActive(false);
            app3.SetActive(false);

            notification.SetActive(false);
            textMessageScreen.SetActive(true);
        }
    }
}

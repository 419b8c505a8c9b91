/*
 * Shows the splash screen, reveals the tap button once more than six seconds have passed, and
 * loads scene index 1 shortly after the button is pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class SplashScreen_DL : MonoBehaviour
{
    public GameObject TapButton;
    private float timer = 0f;

    // Start is called before the first frame update
    void Start()
    {
        // This resets the time scale so that the timer and WaitForSeconds still advance if an
        // earlier scene paused time.
        Time.timeScale = 1f;
        TapButton.SetActive(false);
    }

    void FixedUpdate()
    {

        this.timer +=  Time.deltaTime;

        if (this.timer > 6f)
        {

            TapButton.SetActive(true);
        }
    }

    public IEnumerator Countdown()
    {

        yield return new WaitForSeconds(0.01f);
        this.timer = 0;
        SceneManager.LoadScene(1);

    }

    public void PressedButton()
    {
       
        StartCoroutine(Countdown());

    }

}

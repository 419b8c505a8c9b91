using UnityEngine;
using UnityEngine.UI;

public class UI_TiltSettings_AT : MonoBehaviour {

    public GameObject tiltIcon;
    /// <summary>
    /// Shared with other scripts through the class; loaded from the "playerSettings" preference
    /// (default 3) in Start and updated by the slider.
    /// </summary>
    public static float sensitivity;
    public static float playerMoveSpeed;
    public Slider sliderSens;
    public float safeZone;
    public static bool isTouch;
    public Button tiltBtn;
    public Button touchBtn;

    // Use this for initialization
    void Start () {
        loadSens();

        playerMoveSpeed = 25;
        safeZone = .2f;
        Time.timeScale = 1;

        // Stored control type: 1 (the default when unset), 2 and 3 select touch, 4 selects tilt;
        // any other value leaves isTouch and both buttons as they were.
        int controlType = PlayerPrefs.GetInt("controlStatus", 1);
        
        if (controlType == 1) {
            isTouch = true;
            touchBtn.interactable = true;
            tiltBtn.interactable = false;
        }

        if (controlType == 3 || controlType == 2) {
            isTouch = true;
            touchBtn.interactable = true;
            tiltBtn.interactable = false;
        }

        if (controlType == 4) {
            isTouch = false;
            touchBtn.interactable = false;
            tiltBtn.interactable = true;
        }

    }

    // Update is called once per frame
    void Update () {
        if (!isTouch) {
            // Tilt is scaled by sensitivity, then clamped to ±1.1. For example, acceleration.x 0.1
            // with sensitivity 3 gives 0.3.
            float TiltAroundX = Mathf.Clamp(Input.acceleration.y * sensitivity, -1.1f, 1.1f);
            float TiltAroundY = Mathf.Clamp(Input.acceleration.x * sensitivity, -1.1f, 1.1f);
            Vector3 direction = new Vector3(TiltAroundY, 0, TiltAroundX);
            // Only the sideways component moves the icon; values inside ±safeZone (0.2) are a dead
            // zone. The 0.3 example exceeds 0.2, so the icon moves right by playerMoveSpeed per
            // second.
            if (direction.x >= safeZone) {
                tiltIcon.GetComponent<RectTransform>().Translate(Vector3.right * playerMoveSpeed * Time.deltaTime);
            } else if (direction.x <= -safeZone) {
                tiltIcon.GetComponent<RectTransform>().Translate(Vector3.left * playerMoveSpeed * Time.deltaTime);
            }

            // The position is clamped after the translation, keeping the icon within ±157 local
            // units.
            float x = Mathf.Clamp(tiltIcon.transform.localPosition.x, -157, 157);

            tiltIcon.transform.localPosition = new Vector3(x,
            tiltIcon.transform.localPosition.y,
            tiltIcon.transform.localPosition.z);
        }
    }

    public void onSliderChanged() {
        // Each slider change is saved at once, so the value survives the next load.
        sensitivity = sliderSens.value;
        saveSens();
    }

    void loadSens() {
        sensitivity = PlayerPrefs.GetFloat("playerSettings", 3);
        sliderSens.value = sensitivity;
    }

    void saveSens() {
        PlayerPrefs.SetFloat("playerSettings", sensitivity);
    }

    public void toggleControls() {
        int controlType = PlayerPrefs.GetInt("controlStatus", 1);
        if (controlType == 1) controlType = 2;
        // Flips the mode and saves 3 for touch or 4 for tilt, which Start reads back.
        isTouch = !isTouch;
        if (isTouch) {
            touchBtn.interactable = true;
            tiltBtn.interactable = false;
            controlType = 3;
        }
        else {
            touchBtn.interactable = false;
            tiltBtn.interactable = true;
            controlType = 4;
        }
        PlayerPrefs.SetInt("controlStatus", controlType);
    }
}

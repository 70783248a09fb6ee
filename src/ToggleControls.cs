/*
 * Shows and stores the player's control type (0, 1 or 2) through three toggles, saving it in
 * PlayerPrefs and passing it to the object tagged MAIN when confirmed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleControls : MonoBehaviour {
    
    public GameObject toggleGSensor;
    public GameObject toggleArrows;
    public GameObject toggleWheel;
    
    private int controlType;
    private bool isInit = false;
    
    void Awake()
    {
        if (PlayerPrefs.HasKey("ControlType")) controlType = PlayerPrefs.GetInt("ControlType");
        // A missing key leaves 0, and any saved value outside 0..2 falls back to 0, selecting the
        // first toggle.
        if (controlType > 2 || controlType < 0) controlType = 0;
        switch (controlType)
        {
            case 0:
                toggleGSensor.GetComponent<Toggle>().isOn = true;
                break;
            case 1:
                toggleArrows.GetComponent<Toggle>().isOn = true;
                break;
            case 2:
                toggleWheel.GetComponent<Toggle>().isOn = true;
                break;
            default:
                break;
        }
        // Set only after the toggle is switched on, so calls to OnSelectControls made before then
        // are ignored.
        isInit = true;
    }
	
	// зберегти вибраний тип керування
    public void OnSelectControls(int type)
    {
        if (isInit)
        {
            if (type > 2 || type < 0) type = 0;
            PlayerPrefs.SetInt("ControlType", type);
            controlType = type;
        }
    }

    public void OnBtnOkSelectedControls() {
        GameObject main = GameObject.FindGameObjectWithTag("MAIN");
        // DontRequireReceiver means no error if nothing on MAIN handles SetControlType.
        main.SendMessage("SetControlType", controlType, SendMessageOptions.DontRequireReceiver);
    }
}

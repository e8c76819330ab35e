/*
 * Lets a directional axis drag a UI slider's handle button. Start sets the range to 0.3–10 and
 * places the button where defaultValue falls. Update moves the button only while the EventSystem
 * has it selected, then turns its position back into a value. XSpeed returns the slider value, and
 * the static controllerNumber holds it truncated.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Animations;
using UnityEngine.EventSystems;

public class SliderMover : MonoBehaviour
{
    public Slider slider; 
    public Button sliderButton; 
    private RectTransform buttonRectTransform; 
    private float moveSpeed = 150f;
    public float defaultValue = 0.8f;

    public static int controllerNumber;

    void Start()
    {
        buttonRectTransform = sliderButton.GetComponent<RectTransform>();

        
        slider.minValue = 0.3f;
        slider.maxValue = 10f;
        slider.value = defaultValue; 

        float sliderWidth = slider.GetComponent<RectTransform>().sizeDelta.x;
        Vector3 buttonPos = buttonRectTransform.localPosition;
        // Maps value/maxValue across a width centred on zero: with a width of 200 and a value of
        // 0.8, x = 0.04 × 200 − 100 = −84.
        buttonPos.x = (slider.value / slider.maxValue) * sliderWidth - (sliderWidth / 2);
        buttonRectTransform.localPosition = buttonPos;
    }

    void Update()
    {
        float moveInput = Input.GetAxis("Horizontal");

        if(EventSystem.current.currentSelectedGameObject == sliderButton.gameObject && moveInput != 0)
        {
            Vector3 buttonPos = buttonRectTransform.localPosition;
            buttonPos.x += moveInput * moveSpeed * Time.deltaTime;

            float sliderWidth = slider.GetComponent<RectTransform>().sizeDelta.x;
            buttonPos.x = Mathf.Clamp(buttonPos.x, -sliderWidth / 2, sliderWidth / 2);

            buttonRectTransform.localPosition = buttonPos;

            float buttonNormalizedX = (buttonPos.x + sliderWidth / 2) / sliderWidth;
            // This inverse mapping ignores minValue, and the Slider clamps the result, so the left
            // end reads 0.3.
            slider.value = buttonNormalizedX * slider.maxValue;

            // The cast truncates, so 7.9 gives 7.
            controllerNumber = (int)slider.value;
        }
        
    }

    public float XSpeed()
    {
        return slider.value;

    }

}

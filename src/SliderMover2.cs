/*
 * Turns horizontal axis input into movement of a UI slider's handle button. Start sets the range
 * to 0.2–10 and positions the button from defaultValue. Update moves the button at 200 units per
 * second only while the EventSystem has it selected, clamps it to the slider's width, and converts
 * its position back into a value. YSpeed returns that value; the static controllerNumber keeps its
 * whole-number part.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Animations;
using UnityEngine.EventSystems;

public class SliderMover2 : MonoBehaviour
{
    public Slider slider; 
    public Button sliderButton; 
    private RectTransform buttonRectTransform; 
    private float moveSpeed = 200f; 
    public float defaultValue = 0.8f; 

    public static int controllerNumber;

    void Start()
    {
        buttonRectTransform = sliderButton.GetComponent<RectTransform>();
        slider.minValue = 0.2f;
        slider.maxValue = 10f;
        slider.value = defaultValue;

        float sliderWidth = slider.GetComponent<RectTransform>().sizeDelta.x;
        Vector3 buttonPos = buttonRectTransform.localPosition;
        // With a width of 300 and a value of 0.8, x = 0.08 × 300 − 150 = −126.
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
            // minValue is not part of this mapping; the Slider's own clamp holds the left end at
            // 0.2.
            slider.value = buttonNormalizedX * slider.maxValue;

            // Truncation means any value from 0.2 to just under 1 gives 0.
            controllerNumber = (int)slider.value;
        }        
    }

    public float YSpeed()
    {
        return slider.value;

    }

    

    
}

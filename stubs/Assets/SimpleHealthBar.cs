// Replacement for the Simple Health Bar asset: UpdateBar keeps the bar's fill (0 to 1).
using UnityEngine;

public class SimpleHealthBar : MonoBehaviour
{
    public float Fill { get; private set; } = 1f;

    public void UpdateBar(float currentValue, float maxValue)
    {
        Fill = maxValue > 0f ? Mathf.Clamp(currentValue / maxValue, 0f, 1f) : 0f;
    }
}

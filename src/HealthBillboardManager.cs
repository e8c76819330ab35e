using UnityEngine;

/// <summary>
/// On an enemy's health HUD (the prefab EnemyHealth places on the enemy). The child "Bar" is hidden
/// until SetVisible is called on a hit, and hides again visibleTime seconds after the last hit.
/// The HUD faces the same way as the main camera, so it is seen face on.
/// </summary>
public class HealthBillboardManager : MonoBehaviour
{
    // Seconds the bar stays shown after the last hit.
    float visibleTime = 3.0f;
    // Time left before the bar hides; 0 while hidden.
    float visibleTimer;
    GameObject bar;
    GameObject mainCamera;

    // Runs at once when EnemyHealth instantiates the HUD, so the bar starts hidden.
    void Awake()
    {
        bar = transform.Find("Bar").gameObject;
        bar.SetActive(false);
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
    }

    /// <summary>
    /// Shows the bar; each call restarts the visibleTime countdown.
    /// </summary>
    public void SetVisible()
    {
        bar.SetActive(true);
        visibleTimer = visibleTime;
    }

    void Update()
    {
        if (visibleTimer > 0)
        {
            visibleTimer -= Time.deltaTime;
            if (visibleTimer <= 0)
            {
                visibleTimer = 0;
                bar.SetActive(false);
            }
        }
    }

    void LateUpdate()
    {
        if (mainCamera != null)
        {
            transform.rotation = mainCamera.transform.rotation;
        }
    }
}

using UnityEngine;

public class ObjectShaker : MonoBehaviour
{

    private GameObject mainC;

    // Start is called before the first frame update
    void Start()
    {
        mainC = GameObject.FindWithTag("MainCamera");
    }
    public void Shake(GameObject shakeObj)
    {
        // Shakes only vertically, by 0.3 units, for 0.2 seconds.
        iTween.ShakePosition(shakeObj, iTween.Hash("y", 0.3f, "time", 0.2f));
    }
}

using UnityEngine;

/// <summary>
/// Counts the checkpoint gates the player's car passes, the same way CarCheckPoint counts them on
/// the AI cars, so RankManager can compare the two. CarSoundControl switches it off in time attack.
/// </summary>
public class TrackPoint : MonoBehaviour
{
    public int carcheck = 0;
    bool enterCheck;

    void OnTriggerEnter(Collider other)
    {
        // Any of CP1 to CP4 adds one, then all are ignored for 5 s, as on the AI cars.
        string gateTag = other.gameObject.tag;
        if ((gateTag == "CP1" || gateTag == "CP2" || gateTag == "CP3" || gateTag == "CP4") && !enterCheck)
        {
            enterCheck = true;
            carcheck = carcheck + 1;
            this.Invoke("EnterCheckReset", 5f);
        }
    }

    private void EnterCheckReset()
    {
        enterCheck = false;
    }
}

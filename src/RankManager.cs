using UnityEngine;
using TMPro;

/// <summary>
/// The career race's rank display, on the GameManager object. GameManager switches it off outside
/// career mode. The place is 1 + the number of this race's AI cars that have passed more gates than
/// the player; an AI car that has been destroyed (finished or wrecked) no longer counts.
/// </summary>
public class RankManager : MonoBehaviour
{
    /// <summary>
    /// The text under GameManager.rankMaster that shows the place.
    /// </summary>
    public TextMeshProUGUI rankText;

    TrackPoint trackP;
    CarCheckPoint[] aiCheck;

    /// <summary>
    /// GameManager.Awake has switched on the chosen car and this race's AI cars, so the active
    /// objects found here are the ones in the race.
    /// </summary>
    void Start()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player1");
        if (player == null) player = GameObject.FindGameObjectWithTag("Player2");
        if (player == null) player = GameObject.FindGameObjectWithTag("Player3");
        if (player == null) player = GameObject.FindGameObjectWithTag("Player4");
        if (player == null) player = GameObject.FindGameObjectWithTag("Player5");
        trackP = player.GetComponent<TrackPoint>();

        GameObject[] aiCars = GameObject.FindGameObjectsWithTag("AICar");
        aiCheck = new CarCheckPoint[aiCars.Length];
        for (int i = 0; i < aiCars.Length; i++)
        {
            aiCheck[i] = aiCars[i].GetComponent<CarCheckPoint>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        int place = 1;
        for (int i = 0; i < aiCheck.Length; i++)
        {
            if (aiCheck[i] != null && aiCheck[i].carcheck > trackP.carcheck)
            {
                place++;
            }
        }
        // Shown as place / cars in the race, e.g. "2/6".
        rankText.text = place + "/" + (aiCheck.Length + 1);
    }
}

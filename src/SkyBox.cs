using UnityEngine;

/// <summary>
/// Picks the race's sky at random. This runs in Awake, so GameManager.Start, CarSoundControl.Start
/// and FireWorks.Start all read the sky already chosen. Skies 0 and 1 are the rainy ones.
/// </summary>
public class SkyBox : MonoBehaviour {

    /// <summary>
    /// The sky materials, one for each sky number: 17 entries, 0 to 16.
    /// </summary>
    public Material[] skies;

    public int rnd;

    void Awake()
    {
        // The int overload of Random.Range excludes the upper bound, so every entry can be drawn.
        rnd = Random.Range(0, skies.Length);
        RenderSettings.skybox = skies[rnd];
    }

    public int SkyBoxNumber()
    {
        return rnd;
    }
}

using UnityEngine;

/// <summary>
/// Race sound effects on the object named SoundManager. The brake sound is the AudioSource's own
/// clip, so Stop ends it; the other sounds are one-shots.
/// </summary>
public class SoundManager : MonoBehaviour {

    public AudioClip brakeSound;
    public AudioClip damageSound;
    public AudioClip itemGetSound;
    public AudioClip asteroidDestroySound;

    AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        // Requires an AudioSource on this GameObject.
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Called every frame the car brakes: the brake sound starts again only when it is not playing,
    /// so holding the brake keeps one sound going.
    /// </summary>
    public void Brake()
    {
        if (!audioSource.isPlaying)
        {
            audioSource.clip = brakeSound;
            audioSource.Play();
        }
    }

    /// <summary>
    /// Ends the brake sound once the car has stopped.
    /// </summary>
    public void Stop()
    {
        audioSource.Stop();
    }

    public void Damage()
    {
        audioSource.PlayOneShot(damageSound);
    }

    public void ItemGet()
    {
        audioSource.PlayOneShot(itemGetSound);
    }

    public void AsteroidDestroy()
    {
        audioSource.PlayOneShot(asteroidDestroySound);
    }
}

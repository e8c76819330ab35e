using UnityEngine;

public class SoundManager2 : MonoBehaviour {

    public AudioClip carDamage;
    public AudioClip carShake;

    AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        // Requires an AudioSource on this GameObject.
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CarDamage()
    {
        // PlayOneShot overlaps repeated calls rather than restarting the clip.
        audioSource.PlayOneShot(carDamage);
    }

    public void CarShake()
    {
        audioSource.PlayOneShot(carShake);
    }

}

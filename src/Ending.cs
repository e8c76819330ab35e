using UnityEngine;
using UnityEngine.SceneManagement;

public class Ending : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The ending plays for 20 seconds before returning to the Title scene.
        Invoke("End", 20f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void End()
    {
        SceneManager.LoadScene("Title");
    }
}

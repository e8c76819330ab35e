using UnityEngine;
using UnityEngine.SceneManagement;
public class FireWorks : MonoBehaviour
{   // 불꽃을 가지고 있는 오브젝트
    GameObject fire;

    GameObject skybox;
    SkyBox skyB;
    int skyBoxNum;

    void Start()
    {   
        // Only the "Main" scene reads the sky number and finds the fire object.
        if (SceneManager.GetActiveScene().name != "Main")
        {
            return;
        }

        skybox = GameObject.Find("SkyBox");
        if (skybox != null)
        {
            skyB = skybox.GetComponent<SkyBox>();
        }
        skyBoxNum = skyB.SkyBoxNumber();

        fire = transform.Find("Fire").gameObject;
        // Hidden until a player car enters.
        fire.SetActive(false);
    }

    void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        // Sky numbers 0, 1, 4 and 6 suppress the effect. Outside "Main", Start returns early and
        // skyBoxNum stays 0, so entering never shows it.
        if (skyBoxNum == 0 || skyBoxNum == 1 || skyBoxNum == 4 || skyBoxNum == 6 )
        {
            return;
        }
        if (other.gameObject.tag == "Player1" || other.gameObject.tag == "Player2"|| other.gameObject.tag == "Player3")
        {
            fire.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Any one car leaving hides the effect, even while another car is still inside. Outside
        // "Main" Start returned before finding the fire, so there is nothing to hide.
        if ((other.gameObject.tag == "Player1" || other.gameObject.tag == "Player2" || other.gameObject.tag == "Player3") && fire != null)
        {
            fire.SetActive(false);
        }
    }
}

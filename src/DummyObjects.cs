using UnityEngine;

/// <summary>
/// Every method is empty, so calling any of them by name does nothing.
/// </summary>
public class DummyObjects: MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AttackDelay()
    {

    }

    public void FireDelay()
    {

    }

    public void Dodge1()
    {

    }

    public void Dodge2()
    {

    }

    public void Dodge3()
    {

    }

    public void Dodge4()
    {

    }

    public void ShieldE()
    {

    }

    public void DamageDelay()
    {

    }



    
    

}

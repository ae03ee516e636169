/*
 * Switches the skybox seen through OrbitCam by assigning one of eight inspector-set materials to
 * its Skybox component. Each Apply method replaces the current material, so the most recent call
 * decides what is shown.
 */
using UnityEngine;

public class SkyBoxChange : MonoBehaviour
{
    public Material Fourk;
    public Material EightK;
    public Material FourkP;
    public Material EightKP;
    public Material FiveKp;
    public Material SixKp;
    public Material RGB24;
    public Material Vellerex;
    /// <summary>
    /// Must carry a Skybox component, because every Apply method looks it up with GetComponent on
    /// each call and sets its material directly.
    /// </summary>
    public GameObject  OrbitCam;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Apply4K()
    {
        OrbitCam.GetComponent<Skybox>().material = Fourk;
    }
    public void Apply8K()
    {
        OrbitCam.GetComponent<Skybox>().material = EightK;
    }
    public void Apply4KP()
    {
        OrbitCam.GetComponent<Skybox>().material = FourkP;
    }
    public void Apply8KP()
    {
        OrbitCam.GetComponent<Skybox>().material = EightKP;
    }
    public void Apply5kp()
    {
        OrbitCam.GetComponent<Skybox>().material = FiveKp;
    }
    public void Apply6KP()
    {
        OrbitCam.GetComponent<Skybox>().material = SixKp;
    }
    public void Apply24P()
    {
        OrbitCam.GetComponent<Skybox>().material = RGB24;
    }

    /// <summary>
    /// Works the same way as the methods above, using the Vellerex material.
    /// </summary>
    public void ApplyVellerex()
    {
        OrbitCam.GetComponent<Skybox>().material = Vellerex;
    }
}

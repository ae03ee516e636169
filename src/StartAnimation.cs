using UnityEngine;

/// <summary>
/// Any collider entering this object's trigger replays the ButterFly state from the start.
/// </summary>
public class StartAnimation : MonoBehaviour
{
    public Animator ButterFly;
    // Start is called before the first frame update
    void Start()
    {
        ButterFly.GetComponent<Animator>();
    }

    private void OnTriggerEnter(Collider other) {
        Debug.Log("collider");
        ButterFly.Play("ButterFly");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

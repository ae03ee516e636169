/*
 * Pulses this hotspot's uniform scale between scale and zoom at 1/factor per second, and hides its
 * renderer and collider while the Player-tagged object is within 2 units. ScaleUp and ScaleDown
 * each wait one frame and then start the other when done, so the pulse repeats until the object is
 * disabled.
 */
using UnityEngine;
using System.Collections;

public class ScaleWalkHotspots : MonoBehaviour 
{
    public float scale;
    public float zoom;
    public float factor;
    private float dist;
    private GameObject player;
    private bool isVisible;

    private bool temp;
	void OnEnable () 
	{
        // Looked up on every enable; Update needs a Player-tagged object to exist.
        player = GameObject.FindGameObjectWithTag("Player");
        transform.localScale = new Vector3(scale, scale, scale);
        StartCoroutine(ScaleUp());
	}

	void Update () 
	{
        // Checked every frame, so the hotspot shows again once the player is 2 or more units away.
        dist = Vector3.Distance(player.transform.position, transform.position);

        if(dist < 2)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.GetComponent<MeshCollider>().enabled = false;
        }

        else
        {
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            gameObject.GetComponent<MeshCollider>().enabled = true;    

        }
    }

	IEnumerator ScaleUp()
    {
        float s = scale;
        yield return null;
        // The loop stops on the first value above zoom; e.g. scale 1, zoom 1.2 and factor 2 give
        // about 0.4 s per leg.
        while(s <= zoom)
        {
            s +=  Time.deltaTime/factor;
            transform.localScale = new Vector3(s, s, s);
            yield return 0;
        }
        StartCoroutine(ScaleDown());
    }

    IEnumerator ScaleDown()
    {
        float s = zoom;
        yield return null;
        while(s >= scale)
        {
            s -=  Time.deltaTime/factor;
            transform.localScale = new Vector3(s, s, s);
            yield return 0;
        }
        StartCoroutine(ScaleUp());
    }

}

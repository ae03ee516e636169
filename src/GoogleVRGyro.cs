/*
 * Empty MonoBehaviour: its constructor, Awake and Start do nothing.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class GoogleVRGyro : MonoBehaviour
{
    public GoogleVRGyro()
    {
    }

    void Awake()
    {

    }

    void Start()
    {
    }
}

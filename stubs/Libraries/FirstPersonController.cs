// Stand-in for FirstPersonController of Unity's Standard Assets: only its walking speed.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>
    /// The first-person walker; m_WalkSpeed is its walking speed in units per second.
    /// </summary>
    public class FirstPersonController : MonoBehaviour
    {
        public float m_WalkSpeed = 5f;
    }
}

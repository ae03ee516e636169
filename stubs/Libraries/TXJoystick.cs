// Stand-in for TXJoystick, an on-screen touch joystick asset: only the speed of its vertical axis.
using UnityEngine;

/// <summary>
/// An on-screen joystick; axisY.speed scales how fast the vertical axis moves the player.
/// </summary>
public class TXJoystick : MonoBehaviour
{
    public class Axis
    {
        public float speed = 1f;
    }

    public Axis axisY = new Axis();
}

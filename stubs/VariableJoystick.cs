// Replacement for the joystick asset: while held, the drag from the press over the handle's range, clamped to 1.
using UnityEngine;

public class VariableJoystick : MonoBehaviour
{
    public float handleRange = 100f;
    Vector3 pressPosition;

    public float Horizontal => Drag().x;
    public float Vertical => Drag().y;

    Vector3 Drag()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressPosition = Input.mousePosition;
        }
        return Input.GetMouseButton(0) ? Vector3.ClampMagnitude((Input.mousePosition - pressPosition) * (1 / handleRange), 1) : Vector3.zero;
    }
}

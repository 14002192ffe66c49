/*
 * Holds a joystick's name and axis, and turns that axis into a movement direction on the ground
 * plane.
 */
namespace MU.UI
{
    using UnityEngine;

    /// <summary>
    /// 虚拟摇杆偏离的状态
    /// </summary>
    public class JoystickMoving
    {
        public string joystickName;

        public Vector2 joystickAxis;

        public JoystickMoving(string name, Vector2 axis)
        {
            this.joystickName = name;
            this.joystickAxis = axis;
        }

        public Vector3 GetDirection()
        {
            float h = this.joystickAxis.x;
            float v = this.joystickAxis.y;

            // Axis x maps to world X and axis y to Z; normalizing drops how far the knob moved.
            Vector3 moveDirection = new Vector3(h, 0, v).normalized;

            return moveDirection;
        }
    }
}

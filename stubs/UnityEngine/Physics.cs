// Stand-in for the Unity engine's 2D physics types (not Unity's code). Nothing is simulated:
// bodies keep the velocity the scripts give them, and the host delivers collisions and triggers.
namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1, mass = 1;
        public bool fixedAngle;

        // A force acts for the frame's time; an impulse at once.
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float k = (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass;
            velocity = new Vector2(velocity.x + force.x * k, velocity.y + force.y * k);
        }
    }

    public struct JointMotor2D
    {
        public float motorSpeed, maxMotorTorque;
    }

    public class SliderJoint2D : Component
    {
        public JointMotor2D motor;
        public Vector2 connectedAnchor;
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}

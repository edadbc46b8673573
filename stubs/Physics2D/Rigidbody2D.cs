// Stand-in for UnityEngine's Rigidbody2D and RigidbodyType2D. Each physics step (FrameHooks.Physics)
// moves a simulated body on an active object: Dynamic by velocity after adding
// Physics2D.gravity * gravityScale * dt, Kinematic by velocity; Static does not move (its velocity
// is kept at zero). There is no collision response and no rotation: bodies pass through each other
// and only trigger messages are raised (see Physics2D). Defaults as in the editor: Dynamic, gravity
// scale 1, mass 1, simulated.
namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public class Rigidbody2D : Component
    {
        [SerializeField] private RigidbodyType2D m_BodyType = RigidbodyType2D.Dynamic;
        private Vector2 m_Velocity; // runtime state: a clone starts at rest
        public float gravityScale = 1f;
        public bool simulated = true;

        public Rigidbody2D()
        {
            Physics2D.EnsureHooked();
        }

        public RigidbodyType2D bodyType
        {
            get { return m_BodyType; }
            set
            {
                m_BodyType = value;
                if (value == RigidbodyType2D.Static) m_Velocity = Vector2.zero;
            }
        }

        /// <summary>World units per second. A Static body keeps zero.</summary>
        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = m_BodyType == RigidbodyType2D.Static ? Vector2.zero : value; }
        }

        /// <summary>The body's world position (its transform's x, y).</summary>
        public Vector2 position
        {
            get { Vector3 p = transform.position; return new Vector2(p.x, p.y); }
            set { Vector3 p = transform.position; transform.position = new Vector3(value.x, value.y, p.z); }
        }

        internal void Integrate(float dt)
        {
            if (m_BodyType == RigidbodyType2D.Static) return;
            if (m_BodyType == RigidbodyType2D.Dynamic)
                m_Velocity += Physics2D.gravity * gravityScale * dt;
            if (m_Velocity.x == 0f && m_Velocity.y == 0f) return;
            Vector3 p = transform.position;
            transform.position = new Vector3(p.x + m_Velocity.x * dt, p.y + m_Velocity.y * dt, p.z);
        }
    }
}

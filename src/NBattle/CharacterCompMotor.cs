using UnityEngine;

namespace NBattle
{
    /// <summary>
    /// Moves a character through its CharacterController once a fixed update: the wanted
    /// horizontal speed up to its limit, gravity up to the fall limit, and jumps (shaped after
    /// Standard Assets' CharacterMotor).
    /// </summary>
    public class CharacterCompMotor
    {
        public class Movement
        {
            public float maxHorizontalSpeed = 10f;
            public float maxFallSpeed = 20f;
            public float gravity = 10f;
            public Vector3 velocity;
        }

        public class Jumping
        {
            public bool enabled = true;
            public float baseHeight = 1f;
            public float extraHeight;
            public bool jumping;
        }

        public Movement movement = new Movement();
        public Jumping jumping = new Jumping();
        public bool grounded;
        /// <summary>Jump at the next update, if on the ground.</summary>
        public bool inputJump;

        CharacterController m_Controller;
        Transform m_Transform;

        public CharacterCompMotor(SceneObjectCharacter owner, CharacterController controller, Transform transform)
        {
            m_Controller = controller;
            m_Transform = transform;
        }

        public bool IsGrounded()
        {
            return grounded;
        }

        /// <summary>The next update's fall reaches the scene below.</summary>
        public bool WillOnGround()
        {
            float fall = Mathf.Max(-movement.velocity.y, 0f) * Time.fixedDeltaTime;
            return Physics.Raycast(m_Transform.position, Vector3.down, out Helper.RaycastHit, fall, Helper.LayerMaskScene);
        }

        /// <summary>The local character: speed is the wanted velocity; only its horizontal part is used.</summary>
        public void UpdateWithMoveSpeedVectorFactor(Vector3 speed, float deltaTime)
        {
            Vector3 horizontal = Vector3.ClampMagnitude(new Vector3(speed.x, 0f, speed.z), movement.maxHorizontalSpeed);
            horizontal.y = FallSpeed(movement.velocity.y, deltaTime);
            Move(horizontal, deltaTime);
        }

        /// <summary>A synced character replays its velocity; with gravity the fall is its own.</summary>
        public void UpdateWithVelocity(Vector3 velocity, float deltaTime, bool gravity)
        {
            if (gravity)
            {
                velocity.y = FallSpeed(movement.velocity.y, deltaTime);
            }
            Move(velocity, deltaTime);
        }

        float FallSpeed(float speed, float deltaTime)
        {
            bool jump = inputJump && grounded && jumping.enabled;
            inputJump = false;
            if (jump)
            {
                jumping.jumping = true;
                return Mathf.Sqrt(2f * movement.gravity * (jumping.baseHeight + jumping.extraHeight));
            }
            return Mathf.Max(speed - movement.gravity * deltaTime, -movement.maxFallSpeed);
        }

        void Move(Vector3 velocity, float deltaTime)
        {
            grounded = false;
            if ((m_Controller.Move(velocity * deltaTime) & CollisionFlags.Below) != 0)
            {
                grounded = true;
            }
            if (grounded && velocity.y < 0f)
            {
                velocity.y = 0f;
                jumping.jumping = false;
            }
            movement.velocity = velocity;
        }

        /// <summary>A collider met on the way down is ground to stand on.</summary>
        public void OnControllerColliderHit(ControllerColliderHit hit)
        {
            if (movement.velocity.y <= 0f)
            {
                grounded = true;
            }
        }
    }
}

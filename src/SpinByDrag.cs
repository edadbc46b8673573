/*
 * Spins the object around its z axis in two ways. Dragging the first touch rotates it by the
 * touch's horizontal movement in world space. AddForce starts a spin that slows down linearly
 * until it stops. Touches over UI are ignored, and pressing L starts a full-force spin in a random
 * direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SpinByDrag : MonoBehaviour
{
    private bool isClicked;
    private Vector3 mouseReference;
    private Vector3 mousePosition;
    private Vector3 rotation;
    public float sensittivity;

    /// <summary>
    /// Use for spin;
    /// </summary>

    private const float MAX_TIME_SPIN = 2f;
    private const float MIN_AMOUNT_SPIN = 0.05f;
    private float velocity;
    private float startTime;
    public enum Direction { NONE, LEFT, RIGHT }
    public Direction direction = Direction.NONE;

    private float acceleration;
    private const float MAX_FORCE = 10f;

    private float mouseOffsetX;
    private float deltaTime { get { return Time.time - startTime; } }
    private Camera cam;
    private Touch toucher;
    void Awake()
    {
        UpdateCam();
        rotation = transform.localEulerAngles;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            // Integer Random.Range excludes its maximum, so this yields 1 or 2, which is LEFT or
            // RIGHT and never NONE.
            int random = Random.Range(1, 3);
            AddForce((Direction)random, MAX_FORCE);
        }
        ProcessForce();
        if (Input.touchCount == 0)
        {
            return;
        }

        if (EventSystem.current.IsPointerOverGameObject(0))
        {
            return;
        }

        toucher = Input.GetTouch(0);

        switch (toucher.phase)
        {
            case TouchPhase.Began:
                if (EventSystem.current.IsPointerOverGameObject(0))
                {
                    return;
                }
                isClicked = true;
                mouseReference = cam.ScreenToWorldPoint(Input.mousePosition);
                break;

            case TouchPhase.Ended:
                isClicked = false;
                break;
        }

        MovingFollownMouse();
    }

    private void AddForce(Direction direc, float forceAmount)
    {
        if (direc == Direction.NONE)
        {
            return;
        }
        direction = direc;
        acceleration = forceAmount;
        startTime = Time.time;
    }

    private void ProcessForce()
    {
        if (direction == Direction.NONE)
        {
            return;
        }

        // Speed starts at MAX_FORCE and drops by acceleration each second. With a force of 10,
        // half a second in gives 5 degrees per frame, and the spin ends about a second after it
        // began.
        velocity = MAX_FORCE - (acceleration * deltaTime);
        transform.Rotate(new Vector3(0f, 0f, direction != Direction.LEFT ? velocity : -velocity));
        // Stops once speed falls under 0.05, also when a frame takes it past zero.
        if (velocity < MIN_AMOUNT_SPIN)
        {
            velocity = 0f;
            direction = Direction.NONE;
            return;
        }
    }

    private void MovingFollownMouse()
    {
        if (!isClicked)
        {
            return;
        }

        mousePosition = cam.ScreenToWorldPoint(toucher.position);
        mouseOffsetX = mousePosition.x - mouseReference.x;
        // Uses the offset since the last frame, negated and scaled. Resetting mouseReference below
        // makes each frame rotate only by the new movement.
        rotation.z = -mouseOffsetX * sensittivity;
        transform.Rotate(new Vector3(0f, 0f, rotation.z));
        mouseReference = mousePosition;
    }

    public void UpdateCam()
    {
        // Takes whichever camera FindObjectOfType returns; call this again if the camera in use
        // changes.
        cam = FindObjectOfType<Camera>();
    }
}

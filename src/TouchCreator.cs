/*
 * Plays a particle effect at the world position of a new touch.
 */
using UnityEngine;

public class TouchCreator : MonoBehaviour
{

    [SerializeField] private Transform fxTransform;
    private bool isTouched;
    [SerializeField] private ParticleSystem fx;
    // Update is called once per frame
    void Update ()
    { 
        // Any touch that began this frame sets the flag, so several new touches still give one
        // effect.
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                isTouched = true;
            }
        }

        if (isTouched == false) return;
        
        Touched();
    }

    private void Touched()
    {
        isTouched = false;
        // The position comes from Input.mousePosition through the first camera FindObjectOfType
        // returns. z is zeroed to keep the effect on the 2D plane.
        Vector3 pos = FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition);
        pos.z = 0;
        fx.Play();
        fxTransform.position = pos;
    }
}

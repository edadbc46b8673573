/*
 * Keeps a particle system animating while the game is paused by advancing it with real frame time.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour
{
    ParticleSystem partSystem;
    void Awake()
    {
        partSystem = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // When timeScale is above zero the system runs normally, so manual stepping only happens
        // at zero or below.
        if (Time.timeScale > 0)
            return;
        // Advances the system and its children by the unscaled delta without restarting it.
        partSystem.Simulate(Time.unscaledDeltaTime, true, false);
    }
}

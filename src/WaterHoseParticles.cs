/*
 * Forwards a particle system's collisions with an object as "Extinguish" messages to that object
 * and its children. The event buffer grows to the system's safe size when needed, and
 * lastSoundTime, shared by all instances, moves forward at most once per 0.2 seconds.
 */
using UnityEngine;

public class WaterHoseParticles : MonoBehaviour
{
    public static float lastSoundTime;
    public float force = 1f;
    /// <summary>
    /// Starts with 16 slots, only grows, and is reused across collisions.
    /// </summary>
    private ParticleCollisionEvent[] collisionEvents = new ParticleCollisionEvent[16];

    private void OnParticleCollision(GameObject other)
    {
        int safeCollisionEventSize = GetComponent<ParticleSystem>().GetSafeCollisionEventSize();
        if (collisionEvents.Length < safeCollisionEventSize)
        {
            collisionEvents = new ParticleCollisionEvent[safeCollisionEventSize];
        }
        int collisionCount = GetComponent<ParticleSystem>().GetCollisionEvents(other, collisionEvents);
        // Sends one broadcast per collision event, so a receiver may get several in one call;
        // DontRequireReceiver lets objects without an Extinguish method ignore it.
        for (int i = 0; i < collisionCount; i++)
        {
            // Example: with lastSoundTime at 1.0, a time of 1.1 changes nothing and a time of 1.25
            // sets it to 1.25.
            if (Time.time > (lastSoundTime + 0.2f))
            {
                lastSoundTime = Time.time;
            }
            other.BroadcastMessage("Extinguish", SendMessageOptions.DontRequireReceiver);
        }
    }
}

using UnityEngine;

public class PlayerManagerCamel : MonoBehaviour
{
    /// <summary>
    /// The car's damage, from 0 up.
    /// </summary>
    public float DamagePercent;

    /// <summary>
    /// Called by CamelSpawner.Blink when play resumes after the rewarded video.
    /// </summary>
    public void ResetDamagePercent()
    {
        DamagePercent = 0;
    }
}

using UnityEngine;

/// <summary>
/// Static shake is shared by every instance. Any script can set CameraShake.shake to start a shake.
/// </summary>
public class CameraShake : MonoBehaviour
{
   // Transform of the camera to shake. Grabs the gameObject's transform
    // if null.
    public Transform camTransform;

    // How long the object should shake for.
    public static float shake = 0;

    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        // Rest position is captured on enable and restored whenever shake runs out.
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shake > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // With decreaseFactor 1, shake = 0.5 lasts about 0.5 s. A factor of 2 halves that.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            // Clears any negative remainder. Resets the position every idle frame, which overrides
            // other local moves of camTransform.
            shake = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}

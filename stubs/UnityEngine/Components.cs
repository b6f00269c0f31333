// Stand-in for the Unity engine (not the engine itself): the built-in components the scripts use, as plain holders.
using System;

namespace UnityEngine
{
    // Orthographic, on the fixed Screen; the rect does not change what it maps.
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        Vector3 HalfView => new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 1);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position, h = HalfView;
            return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * h.x, c.y + (position.y / Screen.height * 2 - 1) * h.y, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position, h = HalfView;
            return new Vector3(((position.x - c.x) / h.x + 1) / 2 * Screen.width, ((position.y - c.y) / h.y + 1) / 2 * Screen.height, position.z - c.z);
        }
    }

    public class AudioSource : Component
    {
        public bool mute;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Sprite : Object
    {
    }

    /// <summary>Keeps the last trigger set.</summary>
    public class Animator : Component
    {
        public string trigger;

        public void SetTrigger(string name) => trigger = name;
    }

    /// <summary>A box of this size around the object's position.</summary>
    public class Collider2D : Component
    {
        public bool enabled = true;
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        /// <summary>
        /// These are only held values: nothing falls or moves here, while Unity simulates a body
        /// with a gravityScale of 1 falling.
        /// </summary>
        public bool isKinematic;
    }

    public class Collision2D
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so adding the script adds nothing else; Unity also adds the
        /// required component.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}

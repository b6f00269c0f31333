// Stand-in for NGUI's widgets (nothing is drawn): the label's text and the sprite's name, which the example's show prints.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

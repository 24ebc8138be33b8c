// Replacement of the NGUI kit's widgets for running the game's scripts here: the text, sprite and fill they show, and the UI camera.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera;
}

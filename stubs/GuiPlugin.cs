// Stand-in for the GUI plugin: a text sprite and a progress bar keep what the scripts set; the engine's
// renderer stand-in shows nothing.

public class SpriteText : UnityEngine.MonoBehaviour
{
	public string Text = "";
}

public class UIProgressBar : UnityEngine.MonoBehaviour
{
	public float Value;
}

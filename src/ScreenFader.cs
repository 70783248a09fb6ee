/*
 * Splash fader. The Image starts transparent and moves toward opaque. showLogoDelay seconds later
 * ShowLogo switches it to fading out. Once alpha is at or below 0.01, nextLevelName is loaded if
 * it is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFader : MonoBehaviour
{
	public float fadeSpeed = 1.5f;
	public string nextLevelName;
	public float showLogoDelay = 5f;
	
	private Image image;
	/// <summary>
	/// White at alpha 0 and at alpha 255.
	/// </summary>
	private Color32 colorClear = new Color32(255,255,255,0);
	private Color32 colorOpaque = new Color32(255,255,255,255);
	private bool up = true;
	private float fadeOutStart;
	
	void Awake()
	{
		image = GetComponent<Image>();
		image.color = colorClear;
		
		Invoke("ShowLogo", showLogoDelay);
	}

	void ShowLogo()
	{
		up = false;
		fadeOutStart = Time.time;
	}

	void Update()
	{
		if(up)
		{
			// The lerp factor grows with Time.time and is clamped at 1. At fadeSpeed 1.5 the image
			// is fully opaque once Time.time reaches about 0.67.
			image.color = Color32.Lerp(image.color, colorOpaque, fadeSpeed * Time.time);
		}
		else
		{
			// The fade-out counts its time from its own start in the same way.
			image.color = Color32.Lerp(image.color, colorClear, fadeSpeed * (Time.time - fadeOutStart));
			
			if(image.color.a <= 0.01f)
			   if(nextLevelName != null && !nextLevelName.Equals(string.Empty))
			      Application.LoadLevel(nextLevelName);
		}
	}
}

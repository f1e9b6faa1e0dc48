/*
 * Fades the screen to a texture or a solid color, loads a level, then fades back in. Both static
 * entry points create a temporary Fade object that holds a full-screen GUITexture and this
 * component, and DoFade runs on it as a coroutine. DontDestroyOnLoad keeps that object alive
 * across the load. The level may be a build index (int) or a scene name.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelLoadFade : MonoBehaviour
{
	public static void FadeAndLoadLevel(object level, Texture2D fadeTexture, float fadeLength)
	{
		// A null texture falls back to a solid white fade.
		if (fadeTexture == null) { FadeAndLoadLevel(level, Color.white, fadeLength); return; }

		GameObject fadeObj = new GameObject("Fade");
		fadeObj.AddComponent(typeof(LevelLoadFade));
		fadeObj.AddComponent(typeof(GUITexture));
		// GUITexture positions are in viewport space, so (0.5, 0.5) centers it; the large z draws
		// it in front of other GUI elements.
		fadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000);
		fadeObj.guiTexture.texture = fadeTexture;
		LevelLoadFade fade = (LevelLoadFade)fadeObj.GetComponent(typeof(LevelLoadFade));
		fade.StartCoroutine(fade.DoFade(level, fadeLength, false));
	}

	public static void FadeAndLoadLevel(object level, Color color, float fadeLength)
	{
		// A 1×1 texture in the given color fills the screen; passing true below lets DoFade
		// destroy it afterward.
		Texture2D fadeTexture = new Texture2D(1, 1);
		fadeTexture.SetPixel(0, 0, color);
		fadeTexture.Apply();
		GameObject fadeObj = new GameObject("Fade");
		fadeObj.AddComponent(typeof(LevelLoadFade));
		fadeObj.AddComponent(typeof(GUITexture));
		fadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000);
		fadeObj.guiTexture.texture = fadeTexture;
		UnityEngine.Object.DontDestroyOnLoad(fadeTexture);
		LevelLoadFade fade = (LevelLoadFade)fadeObj.GetComponent(typeof(LevelLoadFade));
		fade.StartCoroutine(fade.DoFade(level, fadeLength, true));
	}

	public virtual IEnumerator DoFade(object level, float fadeLength, bool destroyTexture)
	{
        DontDestroyOnLoad(gameObject);

        Color color = guiTexture.color;
        color.a = 0;
        guiTexture.color = color;
        float timer = 0.0f;
        while (timer < fadeLength)
        {
            timer += Time.deltaTime;
            color = guiTexture.color;
            // Alpha rises linearly with elapsed time; e.g. fadeLength 2 and timer 0.5 give alpha
            // 0.25.
            color.a = Mathf.InverseLerp(0, fadeLength, timer);
            guiTexture.color = color;
            yield return null;
        }

        color = guiTexture.color;
        color.a = 1;
        guiTexture.color = color;
        yield return null;

		// Any value that isn't an int is cast to string.
		if (level is int) Application.LoadLevel((int)level); else Application.LoadLevel((string)level);

        timer = 0.0f;
        while (timer < fadeLength)
        {
            timer += Time.deltaTime;
            color = guiTexture.color;
            color.a = Mathf.InverseLerp(fadeLength, 0, timer);
            guiTexture.color = color;
            yield return null;
        }
        color = guiTexture.color;
        color.a = 0;
        guiTexture.color = color;
        yield return null;

        Destroy(gameObject);
        if (destroyTexture) Destroy(guiTexture.texture);

        yield break;
	}

	public virtual void Main()
	{
	}
}

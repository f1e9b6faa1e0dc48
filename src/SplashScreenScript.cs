using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SplashScreenScript : MonoBehaviour
{
	public int delay;

	public bool delayOver;

	public SplashScreenScript()
	{
		delay = 2;
		delayOver = false;
	}

	public virtual void Update()
	{
		// A new coroutine starts each frame; after the first wait of delay seconds, later ones
		// check keys at once.
		StartCoroutine(WaitThenTryLoad());
	}

	public virtual IEnumerator WaitThenTryLoad()
	{
		if (!delayOver) yield return new WaitForSeconds(delay);
		delayOver = true;
		if (Input.anyKey) Application.LoadLevel("white cubes");
		yield break;
	}

	public virtual void Main()
	{
	}
}

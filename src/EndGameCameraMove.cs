/*
 * Runs the end-game camera sequence and its music. OnEndGame, run as a coroutine, first waits,
 * then sets gameEnding so Update drifts and rotates the camera each frame. After a second wait it
 * starts the music fade and has LevelLoadFade fade to black and load the next level. Update also
 * restarts stopped music after 1.25 seconds unless musicLock is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EndGameCameraMove : MonoBehaviour
{
	public Transform world;

	public string transToLevelName;

	public float transTime;

	public float waitTimeTillMove;

	public float waitTimeTillFade;

	public float xVel;

	public float yVel;

	public float zVel;

	public Vector3 rotateAmount;

	[NonSerialized]
    public bool gameEnding = false;

    /// <summary>
    /// StartMusic sets this so only one restart coroutine is queued; nothing in this class clears
    /// it, so the music is restarted at most once.
    /// </summary>
    public bool musicLock = false;

	public AudioSource musicSource;

	public float fadeRate;

	[NonSerialized]
    public bool isFadingOut = false;

	public virtual IEnumerator OnEndGame()
	{
		yield return new WaitForSeconds(waitTimeTillMove);
		gameEnding = true;
		yield return new WaitForSeconds(waitTimeTillFade);
		isFadingOut = true;
		FadeToTransition();
		yield break;
	}

	public virtual void Update()
	{
		if (!musicSource.isPlaying && !musicLock) StartCoroutine(StartMusic());

		if (gameEnding)
		{
			// Velocities are per frame, scaled by the world's x scale; e.g. xVel 0.1 with world
			// scale 0.5 moves 0.05 per frame.
			float worldScale = world.localScale.x;
            transform.position = new Vector3(transform.position.x + xVel * worldScale, transform.position.y, transform.position.z);
			transform.position = new Vector3(transform.position.x, transform.position.y + yVel * worldScale, transform.position.z);
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + zVel * worldScale);
			transform.Rotate(rotateAmount);

            if (isFadingOut)
            {
                print("fading out");
                // Volume drops by fadeRate each frame until it falls below 0.1, then playback
                // stops.
                musicSource.volume = musicSource.volume - fadeRate;
                if (musicSource.volume < 0.1f)
                {
                    isFadingOut = false;
                    musicSource.Stop();
                }
            }
		}
	}

	public virtual void FadeToTransition()
	{
		LevelLoadFade.FadeAndLoadLevel(transToLevelName, Color.black, transTime);
	}

	public virtual IEnumerator StartMusic()
	{
        musicLock = true;
        yield return new WaitForSeconds(1.25f);
        musicSource.Play();
		yield break;
	}

	public virtual void Main()
	{
	}
}

/*
 * Each frame, scales a legacy particle emitter's size and lifetime by the world's x scale,
 * relative to the values it had on Awake. An OnScale message clears the live particles.
 */
using System;
using UnityEngine;

[Serializable]
public class SnowMaker : MonoBehaviour
{
	public Transform world;

	[NonSerialized] public float startingParticleSize;

	[NonSerialized] public float startingEnergy;

	public virtual void Awake()
	{
		startingParticleSize = particleEmitter.maxSize;
		startingEnergy = particleEmitter.maxEnergy;
	}

	public virtual void Update()
	{
		float worldScale = world.localScale.x;
		// Min and max are set equal, so every new particle gets the same size and energy.
		particleEmitter.maxSize = startingParticleSize * worldScale;
		particleEmitter.minSize = startingParticleSize * worldScale;
		particleEmitter.maxEnergy = startingEnergy * worldScale;
		particleEmitter.minEnergy = startingEnergy * worldScale;
	}

	public virtual void OnScale(float[] args)
	{
		particleEmitter.ClearParticles();
	}

	public virtual void Main()
	{
	}
}

// Stand-in for Unity's built-in components and assets that the scripts use: they hold their
// values, and the few methods they have do their plain work.
namespace UnityEngine
{
	public class Renderer : Behaviour { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		// A clip never ends by itself here.
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class ParticleEmitter : Behaviour
	{
		public float minSize, maxSize, minEnergy, maxEnergy;
		public int particleCount { get; private set; }
		public void Emit() => particleCount++;
		public void ClearParticles() => particleCount = 0;
	}

	public class Animation : Behaviour
	{
		string playing;
		public void Play(string animation) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		readonly int width;
		readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
		public Color GetPixel(int x, int y) => pixels[y * width + x];
		public void Apply() { }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Projects with a field of view of 60 and an aspect of 4:3: (0, 0) is the bottom left of
		/// the view, (1, 1) the top right, z the distance in front of the camera.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfHeight = p.z * (float)System.Math.Tan(30 * Mathf.Deg2Rad), halfWidth = halfHeight * 4 / 3;
			return new Vector3(0.5f + p.x / (2 * halfWidth), 0.5f + p.y / (2 * halfHeight), p.z);
		}
	}
}

// Stand-in for Unity's built-in components and assets (not Unity's code). There is no renderer, physics engine,
// sound or animation player: components hold what is set on them; Rigidbody2D velocity and BoxCollider2D triggers
// are run by Engine's frame; Texture2D reads a black screen and writes a real PNG.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine {
	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		// Orthographic: the view spans 2 x orthographicSize in height, centred on the camera.
		public Vector3 WorldToScreenPoint(Vector3 p) {
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			var c = transform.position;
			return new Vector3((p.x - c.x + w) / (2 * w) * Screen.width, (p.y - c.y + h) / (2 * h) * Screen.height, p.z - c.z);
		}
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}
	public class ParticleRenderer : Renderer { }
	public class Sprite : Object { }

	public class ParticleSystem : Component {
		public float emissionRate = 10;
		public Color startColor = new Color(1, 1, 1);
	}
	public class Animator : Component {
		/// <summary>
		/// Does nothing here; Unity switches the animator to the named state.
		/// </summary>
		public void Play(string stateName) { }
	}
	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true once Play is called; Unity clears it when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Collider2D : Component { }
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal bool Overlaps(BoxCollider2D o) {
			Vector3 a = transform.position, b = o.transform.position;
			// Ignores the transform's scale and rotation, which Unity applies to a collider's
			// size.
			return Math.Abs(a.x - b.x) < (size.x + o.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + o.size.y) / 2;
		}
	}
	public class Rigidbody2D : Component {
		/// <summary>
		/// Only velocity: Engine moves the body by it each frame, with none of the gravity or
		/// collision response that Unity's physics adds.
		/// </summary>
		public Vector2 velocity;
	}

	public static class Resources {
		public static Object Load(string path) => Engine.Load(path);
	}

	public class Texture2D : Object {
		readonly byte[] rgb;
		public int width { get; }
		public int height { get; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
			rgb = new byte[width * height * 3];
		}
		// No renderer: the screen reads black.
		public void ReadPixels(Rect source, int destX, int destY) => Array.Clear(rgb);
		public void Apply() { }
		public byte[] EncodeToPNG() {
			var pixels = new MemoryStream();
			using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
				for (int y = height - 1; y >= 0; y--) {
					z.WriteByte(0);
					z.Write(rgb, y * width * 3, width * 3);
				}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			BigEndian(header, 0, (uint)width);
			BigEndian(header, 4, (uint)height);
			header[8] = 8; header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void BigEndian(byte[] b, int at, uint v) {
			for (int i = 0; i < 4; i++) b[at + i] = (byte)(v >> (24 - 8 * i));
		}
		static void Chunk(Stream s, string type, byte[] data) {
			var body = new byte[4 + data.Length + 4];
			Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
			data.CopyTo(body, 4);
			uint crc = 0xFFFFFFFF;
			for (int i = 0; i < 4 + data.Length; i++) {
				crc ^= body[i];
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0u - (crc & 1)));
			}
			BigEndian(body, 4 + data.Length, ~crc);
			var length = new byte[4];
			BigEndian(length, 0, (uint)data.Length);
			s.Write(length);
			s.Write(body);
		}
	}
}

// Stands in for the Unity engine: its plain value types, physics, and the parts that stand for
// the device (vibration, sound, drawing), which print what happens.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude == 0 ? this : this * (1 / magnitude);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed here, where Unity reports the real screen.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	/// <summary>Draws nothing: keeps what the last frame's OnGUI drew, as text.</summary>
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();
		public static void Box(Rect position, string text) => drawn.Add("Box " + text);
		public static void Label(Rect position, string text) => drawn.Add("Label " + text);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Handheld
	{
		public static void Vibrate() => Debug.Log("Handheld: vibrate");
	}

	public class AudioSource : Behaviour
	{
		public void Play() => Debug.Log("AudioSource: " + gameObject.name + " plays");
	}

	public class AudioListener : Behaviour { }

	public class Sprite
	{
		public string name;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
	}

	public class ParticleSystem : Component
	{
		public float startRotation;
		/// <summary>The rotation of each particle emitted so far.</summary>
		public readonly List<float> emitted = new List<float>();
		public void Emit(int count) => emitted.AddRange(Enumerable.Repeat(startRotation, count));
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>Pushes the body away from the centre, moved down by upwardsModifier for lift, weaker with distance.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			var push = (transform.position - explosionPosition + new Vector3(0, upwardsModifier, 0)).normalized;
			// The velocity changes at once by the full amount, with no mass, where Unity's default
			// applies it as a force scaled by the body's mass.
			velocity = velocity + push * (explosionForce * (1 - distance / explosionRadius));
		}
	}

	/// <summary>
	/// OverlapSphere here tests each object's position against the radius, where Unity tests
	/// collider shapes, so a large collider whose centre lies outside the sphere is missed here.
	/// </summary>
	public static class Physics
	{
		/// <summary>The colliders of live objects within the radius of the centre.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Engine.objects.Where(o => o.activeInHierarchy && Vector3.Distance(o.transform.position, position) <= radius)
				.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
	}

	public class NavMeshAgent : Behaviour
	{
		public bool isStopped;
	}
}

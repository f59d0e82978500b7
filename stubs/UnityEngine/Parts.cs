// Stand-in for Unity's built-in components and assets: audio, animation, particles, physics bodies,
// colliders and joints, renderers and meshes.
using System;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Material : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animation : Behaviour
	{
		public string played;
		/// <summary>
		/// Always returns true and only records the name; Unity's Animation.Play returns false when
		/// no such animation can be played.
		/// </summary>
		public bool Play(string animation) { played = animation; return true; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Rigidbody : Component
	{
		public float mass = 1, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true;
		public Vector3 centerOfMass;
	}

	public class Collider : Component
	{
		public bool enabled = true;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t is not null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
				return null;
			}
		}
	}

	public class CapsuleCollider : Collider { }

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public float rpm { get; internal set; }
		internal float slip;

		public bool GetGroundHit(out WheelHit hit)
		{
			// Always reports ground contact at the wheel's own position, while Unity returns false
			// when the wheel touches nothing and gives the contact point.
			hit = new WheelHit { point = transform.position, sidewaysSlip = slip };
			return true;
		}

		// One physics step: rpm follows the motor torque, the brake pulls it toward 0.
		internal void Step(float dt)
		{
			if (attachedRigidbody is Rigidbody r && r.isKinematic) { rpm = 0; return; }
			rpm += (10 * motorTorque - rpm) * dt;
			var b = 10 * brakeTorque * dt;
			rpm = Math.Abs(rpm) <= b ? 0 : rpm - Math.Sign(rpm) * b;
		}
	}

	public struct SoftJointLimit
	{
		public float limit;
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
	}

	public class FixedJoint : Joint { }

	public class CharacterJoint : Joint
	{
		public SoftJointLimit swing1Limit, swing2Limit;
		public bool autoConfigureConnectedAnchor = true;
		public Vector3 connectedAnchor;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0], normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];

		// Each vertex gets the normalised sum of the normals of the triangles that use it.
		public void RecalculateNormals()
		{
			normals = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				var n = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
				normals[a] += n; normals[b] += n; normals[c] += n;
			}
			for (int i = 0; i < normals.Length; i++) normals[i] = normals[i].normalized;
		}
	}

	public struct RaycastHit { }
	public struct Ray { }
}

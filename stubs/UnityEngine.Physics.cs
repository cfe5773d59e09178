// Stand-in for the Unity engine's physics: rigidbodies integrate velocity (gravity, forces,
// constraints) each fixed step; box and sphere colliders have world bounds from their transform;
// overlaps with a rigidbody send the collision or trigger messages; Physics.Raycast finds the
// nearest collider a ray crosses. No collision response; joints are plain data.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;
		Vector3 force, torque;
		// Put to sleep (a body at rest on its support, as the scene saved it): it stays still, gravity
		// included, until a force or WakeUp wakes it, as in the engine.
		bool asleep;

		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (isKinematic) return;
			asleep = false;
			switch (mode)
			{
				case ForceMode.Force: force += f / mass; break;
				case ForceMode.Acceleration: force += f; break;
				case ForceMode.Impulse: velocity += f / mass; break;
				case ForceMode.VelocityChange: velocity += f; break;
			}
			Constrain();
		}
		public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f), ForceMode.Force); }
		public void AddTorque(Vector3 t) { AddTorque(t, ForceMode.Force); }
		public void AddTorque(Vector3 t, ForceMode mode)
		{
			if (isKinematic) return;
			asleep = false;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) torque += mode == ForceMode.Force ? t / mass : t;
			else angularVelocity += mode == ForceMode.Impulse ? t / mass : t;
			Constrain();
		}
		public bool IsSleeping() { return isKinematic || asleep || (velocity.sqrMagnitude < 1e-4f && angularVelocity.sqrMagnitude < 1e-4f && force.sqrMagnitude < 1e-6f); }
		public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; asleep = true; }
		public void WakeUp() { asleep = false; }

		internal void Integrate(float dt)
		{
			if (isKinematic || asleep) { force = torque = Vector3.zero; return; }
			// No joint simulation: a body on a joint to the world or to a live, active body hangs
			// where it is; the joint breaks (OnJointBreak, then it is gone) when the force holding
			// the body passes its breakForce.
			foreach (Joint j in gameObject.GetComponents<Joint>())
			{
				if (!ReferenceEquals(j.connectedBody, null) && !(j.connectedBody && j.connectedBody.gameObject.active)) continue;
				float load = ((force + (useGravity ? Physics.gravity : Vector3.zero)) * mass).magnitude;
				if (load <= j.breakForce) { velocity = angularVelocity = force = torque = Vector3.zero; return; }
				gameObject.SendMessage("OnJointBreak", load, SendMessageOptions.DontRequireReceiver);
				Engine.DestroyNow(j);
			}
			velocity += (force + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
			angularVelocity += torque * dt;
			force = torque = Vector3.zero;
			velocity *= 1f / (1f + drag * dt);
			angularVelocity *= 1f / (1f + angularDrag * dt);
			Constrain();
			transform.position += velocity * dt;
			if (angularVelocity.sqrMagnitude > 1e-10f)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}

		void Constrain()
		{
			RigidbodyConstraints c = constraints;
			if ((c & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((c & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((c & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			if ((c & RigidbodyConstraints.FreezeRotationX) != 0) angularVelocity.x = 0;
			if ((c & RigidbodyConstraints.FreezeRotationY) != 0) angularVelocity.y = 0;
			if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) angularVelocity.z = 0;
		}
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size / 2; }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody != null) return t.rigidbody; return null; }
		}
		public virtual Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		/// <summary>
		/// These bounds ignore the transform's rotation, so a box of size (2, 1, 1) turned 90°
		/// about y still spans 2 along x here, while Unity's bounds enclose the rotated box.
		/// </summary>
		public override Bounds bounds { get { return new Bounds(transform.position, Abs(Vector3.Scale(size, transform.lossyScale))); } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public float worldRadius { get { Vector3 s = Abs(transform.lossyScale); return radius * Math.Max(s.x, Math.Max(s.y, s.z)); } }
		public override Bounds bounds { get { float r = worldRadius; return new Bounds(transform.position, new Vector3(2 * r, 2 * r, 2 * r)); } }
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		// The object of the body the collider is attached to; the collider's own where it has none.
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit { public Collider collider; }

	public struct SoftJointLimit { public float limit; }

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public float breakForce = Mathf.Infinity;
	}
	public class HingeJoint : Joint { }
	public class CharacterJoint : Joint
	{
		public Vector3 swingAxis = Vector3.up;
		public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Reset() { touching = new HashSet<KeyValuePair<Collider, Collider>>(); }

		static IEnumerable<T> Live<T>() where T : Component
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.active)
					foreach (Component c in go.components.ToArray())
						if (c is T && !c.destroyed) yield return (T)c;
		}

		internal static void Simulate(float dt)
		{
			foreach (Rigidbody rb in Live<Rigidbody>().ToArray()) if (!rb.destroyed) rb.Integrate(dt);
			ParticleEmitter[] emitters = Live<ParticleEmitter>().ToArray();
			foreach (ParticleEmitter pe in emitters) pe.Simulate(dt);

			Collider[] colliders = Live<Collider>().Where(c => c.enabled).ToArray();
			// An object whose collider holds a live particle gets OnParticleCollision(the emitter's
			// object), and the emitter's object gets it with that object.
			foreach (ParticleEmitter pe in emitters)
				foreach (Collider c in colliders)
					if (pe && c && c.gameObject.active && c.gameObject != pe.gameObject && pe.particles.Any(p => Holds(c, p.position)))
					{
						c.gameObject.SendMessage("OnParticleCollision", pe.gameObject, SendMessageOptions.DontRequireReceiver);
						pe.gameObject.SendMessage("OnParticleCollision", c.gameObject, SendMessageOptions.DontRequireReceiver);
					}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !Overlap(a, b)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					Report(a, b, touching.Contains(pair) ? "Stay" : "Enter");
				}
			foreach (KeyValuePair<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && pair.Key && pair.Value) Report(pair.Key, pair.Value, "Exit");
			touching = now;
		}

		static void Report(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Send(a, "OnTrigger" + phase, b);
				Send(b, "OnTrigger" + phase, a);
				return;
			}
			// A sleeping body wakes when a moving body touches it.
			Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
			if (phase == "Enter" && ra != null && rb != null) { if (!ra.IsSleeping()) rb.WakeUp(); if (!rb.IsSleeping()) ra.WakeUp(); }
			// Collision messages go out here for any non-trigger pair that has a rigidbody,
			// including kinematic against static or kinematic against kinematic, while those pairs
			// send no collision messages in Unity.
			Vector3 va = a.attachedRigidbody != null ? a.attachedRigidbody.velocity : Vector3.zero;
			Vector3 vb = b.attachedRigidbody != null ? b.attachedRigidbody.velocity : Vector3.zero;
			// The single contact point is the midpoint of the two bounds' centers, not a point on
			// the touching surfaces as Unity gives.
			Vector3 point = (a.bounds.center + b.bounds.center) / 2;
			Send(a, "OnCollision" + phase, new Collision { collider = b, relativeVelocity = vb - va, contacts = new[] { new ContactPoint { point = point } } });
			Send(b, "OnCollision" + phase, new Collision { collider = a, relativeVelocity = va - vb, contacts = new[] { new ContactPoint { point = point } } });
		}

		// To the collider's object, and to its rigidbody's object when that is another one.
		static void Send(Collider to, string message, object arg)
		{
			if (!to) return;
			to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != to.gameObject) rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		static bool Holds(Collider c, Vector3 p)
		{
			SphereCollider s = c as SphereCollider;
			if (s != null) return Vector3.Distance(s.bounds.center, p) <= s.worldRadius;
			Bounds b = c.bounds;
			return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y && p.z >= b.min.z && p.z <= b.max.z;
		}

		static bool Overlap(Collider a, Collider b)
		{
			SphereCollider sa = a as SphereCollider, sb = b as SphereCollider;
			if (sa != null && sb != null) return Vector3.Distance(sa.bounds.center, sb.bounds.center) <= sa.worldRadius + sb.worldRadius;
			if (sa != null || sb != null)
			{
				SphereCollider s = sa ?? sb;
				Bounds box = (sa != null ? b : a).bounds;
				Vector3 c = s.bounds.center, min = box.min, max = box.max;
				Vector3 closest = new Vector3(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y), Mathf.Clamp(c.z, min.z, max.z));
				return Vector3.Distance(c, closest) <= s.worldRadius;
			}
			Bounds ba = a.bounds, bb = b.bounds;
			return ba.min.x <= bb.max.x && ba.max.x >= bb.min.x && ba.min.y <= bb.max.y && ba.max.y >= bb.min.y && ba.min.z <= bb.max.z && ba.max.z >= bb.min.z;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			direction = direction.normalized;
			float best = distance;
			// Every enabled collider on an active object is tested, because there are no layers
			// here, so none is skipped the way Unity's default mask skips the Ignore Raycast
			// layer.
			foreach (Collider c in Live<Collider>())
			{
				if (!c.enabled) continue;
				float t;
				if (!Cross(c, origin, direction, out t) || t > best) continue;
				best = t;
				hit = new RaycastHit { collider = c };
			}
			return hit.collider != null;
		}

		/// <summary>
		/// A ray that starts inside a collider hits it here, at 0 for a box and at its exit for a
		/// sphere, while Unity's raycasts do not detect colliders that contain the origin.
		/// </summary>
		static bool Cross(Collider c, Vector3 o, Vector3 d, out float t)
		{
			t = 0;
			SphereCollider s = c as SphereCollider;
			if (s != null)
			{
				Vector3 oc = o - s.bounds.center;
				float b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - s.worldRadius * s.worldRadius, disc = b * b - q;
				if (disc < 0) return false;
				t = -b - (float)Math.Sqrt(disc);
				if (t < 0) t = -b + (float)Math.Sqrt(disc);
				return t >= 0;
			}
			Bounds box = c.bounds;
			float tmin = 0, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < box.min[i] || o[i] > box.max[i]) return false; continue; }
				float t1 = (box.min[i] - o[i]) / d[i], t2 = (box.max[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return false;
			}
			t = tmin;
			return true;
		}
	}
}

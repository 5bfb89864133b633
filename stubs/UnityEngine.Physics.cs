// Stand-in for the Unity engine's physics (namespace UnityEngine): axis-aligned boxes that do not
// turn, gravity, landing on the top of a solid box, trigger entry and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Impulse }

	public struct RaycastHit { }

	public class Collider : Component {
		public Vector3 center, size;
		public bool isTrigger;

		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity;

		public void AddRelativeForce(Vector3 force, ForceMode mode) { velocity += transform.rotation * force / mass; }
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Boxes() { return GameObject.scene.SelectMany(g => g.components.OfType<Collider>()).ToList(); }

		internal static void Step() {
			var boxes = Boxes();
			foreach (var body in GameObject.scene.SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) {
				body.velocity.y -= 9.81f * Time.deltaTime;
				Vector3 from = body.transform.position, to = from + body.velocity * Time.deltaTime;
				foreach (var box in boxes.Where(b => !b.isTrigger && b.gameObject != body.gameObject)) {
					if (from.y >= box.max.y && to.y < box.max.y && to.x >= box.min.x && to.x <= box.max.x && to.z >= box.min.z && to.z <= box.max.z) {
						to.y = box.max.y;
						body.velocity.y = 0;
					}
				}
				body.transform.position = to;
			}
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in boxes)
				foreach (var b in boxes.Where(b => (a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b))) {
					if (now.Add((a, b)) && !touching.Contains((a, b)))
						a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Call("OnTriggerEnter", b));
				}
			touching = now;
		}

		static bool Overlap(Collider a, Collider b) {
			for (int i = 0; i < 3; i++)
				if (a.min[i] >= b.max[i] || b.min[i] >= a.max[i])
					return false;
			return true;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) {
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			// The hit carries no point, distance or collider, unlike Unity's.
			hitInfo = new RaycastHit();
			foreach (var box in Boxes()) {
				float near = 0, far = distance;
				for (int i = 0; i < 3; i++) {
					float a = (box.min[i] - origin[i]) / direction[i], b = (box.max[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (near <= far)
					return true;
			}
			return false;
		}
	}
}

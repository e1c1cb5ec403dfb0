// Stand-in for the Unity engine: 2D box physics. A BoxCollider2D covers its object's position
// plus or minus size / 2; queries hit triggers too, as in Unity 4.
using System;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal Vector2 min { get { return (Vector2)transform.position - size * 0.5f; } }
		internal Vector2 max { get { return (Vector2)transform.position + size * 0.5f; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider.transform; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) { return layerName == "Blocks" ? 8 : -1; }
	}

	public static class Physics2D
	{
		/// Where several boxes hold the point, the one nearest the camera (smallest z).
		public static Collider2D OverlapPoint(Vector2 point)
		{
			BoxCollider2D found = null;
			foreach (BoxCollider2D box in Engine.Colliders())
				if (point.x >= box.min.x && point.x <= box.max.x && point.y >= box.min.y && point.y <= box.max.y
					&& (found == null || box.transform.position.z < found.transform.position.z))
					found = box;
			return found;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			return Cast(origin, direction, distance, layerMask);
		}

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
		{
			Vector2 d = end - start;
			float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y);
			return Cast(start, d * (1 / length), length, ~0);
		}

		/// The nearest box on a masked layer that the ray meets within distance; a box holding the origin is met at 0.
		static RaycastHit2D Cast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			float nearest = distance;
			foreach (BoxCollider2D box in Engine.Colliders())
			{
				float enter = 0, exit = nearest;
				if ((layerMask & (1 << box.gameObject.layer)) != 0
					&& Slab(origin.x, direction.x, box.min.x, box.max.x, ref enter, ref exit)
					&& Slab(origin.y, direction.y, box.min.y, box.max.y, ref enter, ref exit))
				{
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit;
		}

		/// Narrows [enter, exit] to the part of the ray inside [min, max] on one axis; false when nothing is left.
		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
		{
			if (direction == 0)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}
	}
}

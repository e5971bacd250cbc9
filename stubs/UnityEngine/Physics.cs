// Stand-in for Unity's 2D physics: box colliders and rays against them, no simulation.
using System;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public float distance;
		public Collider2D collider;
	}

	public struct Ray2D
	{
	}

	public static class Physics2D
	{
		// The nearest enabled box of an active object; a ray that starts on or inside a box hits it at distance 0.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			direction = ((Vector3)direction).normalized;
			var hit = new RaycastHit2D { distance = float.MaxValue };
			foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
			{
				Vector2 center = (Vector2)box.transform.position + box.offset;
				float near = 0, far = float.MaxValue;
				if (box.enabled && Slab(origin.x, direction.x, center.x, box.size.x, ref near, ref far)
					&& Slab(origin.y, direction.y, center.y, box.size.y, ref near, ref far) && near < hit.distance)
					hit = new RaycastHit2D { point = origin + direction * near, distance = near, collider = box };
			}
			return hit;
		}

		static bool Slab(float origin, float direction, float center, float size, ref float near, ref float far)
		{
			float low = center - size / 2, high = center + size / 2;
			if (direction == 0)
				return origin >= low && origin <= high;
			float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}

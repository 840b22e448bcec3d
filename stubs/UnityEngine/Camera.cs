// Stand-in of the engine (Unity): the orthographic camera and picking by tap on 3D box colliders,
// of which only the x-y extent counts.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get {
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// world = camera position + (screen - half screen) x 2 x size / Screen.height
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			return new Ray { origin = ScreenToWorldPoint(p), direction = new Vector3(0f, 0f, 1f) };
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Holds (Vector2 p)
		{
			Vector3 s = transform.lossyScale, c = transform.position;
			return Mathf.Abs(p.x - c.x) <= Mathf.Abs(size.x * s.x) / 2f && Mathf.Abs(p.y - c.y) <= Mathf.Abs(size.y * s.y) / 2f;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest collider along the ray (smallest z) on an active object that holds the ray's
		/// x-y point.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject o in Host.objects) {
				BoxCollider c = o.activeInHierarchy ? o.GetComponent<BoxCollider>() : null;
				if (c != null && c.Holds(ray.origin) && (hit.collider == null || c.transform.position.z < hit.collider.transform.position.z))
					hit.collider = c;
			}
			return hit.collider != null;
		}
	}
}

// Stand-in for the Unity engine: the screen, the mouse, a camera looking straight down and the raycasts.
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		internal static bool clic;

		// Origin bottom left, as in Unity.
		public static Vector3 mousePosition;

		// True in the one frame of a click.
		public static bool GetMouseButtonDown(int button) { return button == 0 && clic; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin; this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	// Looks straight down from its position, screen up along +z, orthographicSize world units from the
	// middle of the screen to its top.
	public class Camera : Component
	{
		public float orthographicSize = 60;

		public static Camera main
		{
			get { return Moteur.objets.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		float pixels { get { return Screen.height / (2 * orthographicSize); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			var c = transform.position;
			var origine = new Vector3(c.x + (position.x - Screen.width / 2f) / pixels, c.y, c.z + (position.y - Screen.height / 2f) / pixels);
			return new Ray(origine, new Vector3(0, -1, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3(Screen.width / 2f + (position.x - c.x) * pixels, Screen.height / 2f + (position.z - c.z) * pixels, c.y - position.y);
		}
	}

	public static class Physics
	{
		// The nearest enabled collider, a sphere of its radius around its object, that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			var plusPres = float.MaxValue;
			foreach (var o in Moteur.objets)
			{
				var c = o.GetComponent<Collider>();
				if (c == null || !c.enabled)
					continue;
				var d = o.transform.position - ray.origin;
				var t = Vector3.Dot(d, ray.direction);
				if (t >= 0 && t < plusPres && Vector3.Dot(d, d) - t * t <= c.radius * c.radius)
				{
					plusPres = t;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}
}

// Stand-in for the Unity engine's vectors, camera and physics: a ray cast against box colliders and forces kept on rigidbodies.
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float iX, float iY) {
			x = iX;
			y = iY;
		}
	}

	public struct Vector3 {
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float x, y, z;

		public Vector3 (float iX, float iY, float iZ) {
			x = iX;
			y = iY;
			z = iZ;
		}

		public static implicit operator Vector3 (Vector2 iVector) {
			return new Vector3(iVector.x, iVector.y, 0);
		}

		public static Vector3 operator + (Vector3 iA, Vector3 iB) {
			return new Vector3(iA.x + iB.x, iA.y + iB.y, iA.z + iB.z);
		}

		public static Vector3 operator - (Vector3 iA, Vector3 iB) {
			return new Vector3(iA.x - iB.x, iA.y - iB.y, iA.z - iB.z);
		}

		public static Vector3 operator * (Vector3 iVector, float iScale) {
			return new Vector3(iVector.x * iScale, iVector.y * iScale, iVector.z * iScale);
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size;
	}

	public class Rigidbody : Component {
		// The sum of the forces added.
		public Vector3 force;

		public void AddForce (Vector3 iForce) {
			force = force + iForce;
		}
	}

	// Looks straight along +z; a screen point (x, y) is the world point (x, y).
	public class Camera : Component {
		public static Camera main;

		public Camera () {
			main = this;
		}

		public Ray ScreenPointToRay (Vector3 iPosition) {
			Ray tRay = new Ray();
			tRay.origin = new Vector3(iPosition.x, iPosition.y, transform.position.z);
			return tRay;
		}
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// Hits the nearest box collider that the ray, along +z, passes through.
		public static bool Raycast (Ray iRay, out RaycastHit oHit) {
			oHit = new RaycastHit();
			float tNearest = float.MaxValue;
			foreach (GameObject tGO in GameObject.sceneObjects) {
				BoxCollider tBox = tGO.GetComponent<BoxCollider>();
				if (tBox == null)
					continue;
				Vector3 tCenter = tGO.transform.position + tBox.center;
				float tNear = tCenter.z - tBox.size.z / 2 - iRay.origin.z;
				if (System.Math.Abs(iRay.origin.x - tCenter.x) <= tBox.size.x / 2 && System.Math.Abs(iRay.origin.y - tCenter.y) <= tBox.size.y / 2
						&& tNear + tBox.size.z >= 0 && tNear < tNearest) {
					tNearest = tNear;
					oHit.collider = tBox;
				}
			}
			return oHit.collider != null;
		}
	}
}

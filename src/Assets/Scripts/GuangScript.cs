/*
 * Declares private MeshRenderer and Collider fields and has no methods.
 */
using UnityEngine;

public class GuangScript : MonoBehaviour
{
	private MeshRenderer myRender;
	private Collider objCollider;
}

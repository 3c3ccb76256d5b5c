// Stand-in for the Unity engine: colliders (boxes of center and size around the transform's
// position), the character controller, and the renderers that only hold what they would draw.
namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class BoxCollider : Collider
    {
    }

    // Moves without collisions.
    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    // No animation plays here.
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value)
        {
        }
    }
}

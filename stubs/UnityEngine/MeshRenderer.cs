// Stand-in for the Unity engine: MeshRenderer, a Renderer for meshes.
namespace UnityEngine
{
    public class MeshRenderer : Renderer { }
}

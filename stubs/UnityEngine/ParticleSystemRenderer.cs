// Stand-in for the Unity engine: ParticleSystemRenderer, the renderer settings of a ParticleSystem.
namespace UnityEngine
{
    public class ParticleSystemRenderer : Renderer
    {
        public float lengthScale { get; set; } = 2f;
    }
}

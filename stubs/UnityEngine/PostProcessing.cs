// Stand-in for the profile side of Unity's Post Processing Stack v1 (PostProcessingProfile, its
// depth of field, GraphicsUtils); not the real stack: nothing is rendered.

namespace UnityEngine.PostProcessing
{
    public class PostProcessingProfile : ScriptableObject
    {
        public DepthOfFieldModel depthOfField = new DepthOfFieldModel();
    }

    public class DepthOfFieldModel
    {
        public struct Settings
        {
            public float focalLength;
        }

        Settings m_Settings;

        /// <summary>Returns a copy; setting stores the one given.</summary>
        public Settings settings
        {
            get { return m_Settings; }
            set { m_Settings = value; }
        }
    }

    public static class GraphicsUtils
    {
        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
    }
}

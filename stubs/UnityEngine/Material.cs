// Stand-in for the Unity engine (not rebuilt): Material, keeping the texture offset and scale.
namespace UnityEngine
{
    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale = Vector2.one;

        public void SetTextureOffset(string propertyName, Vector2 value)
        {
            if (propertyName == "_MainTex")
                mainTextureOffset = value;
        }
    }
}

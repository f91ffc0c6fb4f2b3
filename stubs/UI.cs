// Stand-in for Unity UI (RawImage, Image, InputField) and the standard assets' BlurOptimized image
// effect: each keeps the state the scripts set; nothing is drawn here.
namespace UnityEngine.UI
{
    public class RawImage : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        public Texture texture { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class InputField : MonoBehaviour
    {
    }
}

namespace UnityStandardAssets.ImageEffects
{
    /// <summary>Whether it is enabled is all the scripts use.</summary>
    public class BlurOptimized : UnityEngine.MonoBehaviour
    {
    }
}

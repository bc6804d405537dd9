// Stand-in for Unity's Post Processing package: a volume's profile and its bloom, with nothing rendered.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessVolume : MonoBehaviour
    {
        public PostProcessProfile profile = new PostProcessProfile();
    }

    public class PostProcessProfile
    {
        public readonly List<object> settings = new List<object>();

        /// <summary>
        /// The package restricts T to effect-settings types; this stub accepts any type.
        /// </summary>
        public bool TryGetSettings<T>(out T outSetting)
        {
            outSetting = settings.OfType<T>().FirstOrDefault();
            return outSetting != null;
        }
    }

    public class Bloom
    {
        public FloatParameter intensity = new FloatParameter();
    }

    public class FloatParameter
    {
        public float value;
        public static implicit operator float(FloatParameter parameter) => parameter.value;
    }
}

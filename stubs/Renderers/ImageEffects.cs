// Stand-in for the Standard Assets image effects and the game's metaball effect: renderer effects,
// so plain behaviours that keep the fields the scripts set and draw nothing. Not the real effects.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BloomOptimized : MonoBehaviour
    {
        public float intensity = 0.75f;
    }

    public class Grayscale : MonoBehaviour { }

    public class SunShafts : MonoBehaviour { }

    public class VignetteAndChromaticAberration : MonoBehaviour { }

    public class MetaballEffect : MonoBehaviour
    {
        public Material CutOutMaterial;
    }
}

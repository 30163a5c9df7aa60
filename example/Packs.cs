using System.Text.RegularExpressions;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>A companion level LP1L{n}: what every such level has.</summary>
        static void CompanionLevel(Match name)
        {
        }

        /// <summary>A reset level LP2L{n}: what every such level has.</summary>
        static void ResetLevel(Match name)
        {
        }
    }
}

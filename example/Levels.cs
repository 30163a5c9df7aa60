using System.Text.RegularExpressions;
using UnityEngine;
using static Host.Kit;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>A main-world level W{w}L{n}: what every such level has.</summary>
        static void WorldLevel(Match name)
        {
        }
    }
}

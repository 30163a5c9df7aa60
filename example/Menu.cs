using UnityEngine;
using static Host.Kit;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>"Main Menu": every object that its scripts find or hold.</summary>
        static void MainMenu()
        {
        }
    }
}

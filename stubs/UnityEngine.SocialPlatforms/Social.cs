// Stand-in for Unity's Social API and the platform's achievement service behind it, which is not
// rebuilt: sign-in succeeds, and the reported achievement ids are kept for the run and printed.
// Not Unity itself.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public void Authenticate(Action<bool> callback) { callback(true); }
        }

        static readonly LocalUser user = new LocalUser();
        /// <summary>The achievement ids reported in this run, in order.</summary>
        public static readonly List<string> reported = new List<string>();

        public static ILocalUser localUser { get { return user; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            reported.Add(achievementID);
            Console.WriteLine("Achievement reported: " + achievementID + " (" + progress + "%)");
            callback(true);
        }

        internal static void Reset() { reported.Clear(); }
    }
}

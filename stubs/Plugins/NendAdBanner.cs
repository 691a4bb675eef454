// Stand-in for the nend ad banner plugin (an ad service, not rebuilt): Pause and Hide only report.
using System;
using UnityEngine;

namespace NendUnityPlugin.AD
{
    public class NendAdBanner : MonoBehaviour
    {
        public void Pause() => Console.WriteLine("ad banner paused");

        public void Hide() => Console.WriteLine("ad banner hidden");
    }
}

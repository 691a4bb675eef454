// Stand-in for the SocialConnector plugin (the phone's share sheet): reports what would be shared.
using System;
using System.IO;

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl)
        {
            Console.WriteLine("share text: " + text);
            Console.WriteLine("share url: " + url);
            Console.WriteLine("share image: " + textureUrl + " (" + new FileInfo(textureUrl).Length + " bytes)");
        }
    }
}

// Stand-in for the MasterAudio plug-in (DarkTonic.MasterAudio) and the audio device: it prints what
// plays.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        public static void PlaySound(string soundGroupName)
        {
            Debug.Log("MasterAudio sound: " + soundGroupName);
        }

        public static void StartPlaylist(string playlistName)
        {
            Debug.Log("MasterAudio music: " + playlistName);
        }
    }
}

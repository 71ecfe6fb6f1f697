// Stand-in for Master Audio (DarkTonic.MasterAudio), audio: not rebuilt. A sound is printed as played.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
		public static void PlaySoundAndForget(string sType)
		{
			Debug.Log("[Master Audio] sound played: " + sType);
		}
	}
}

// Stand-in for MIVITO GameCenter's video player MIVITO.GameCenter.Scripts.Video.PlayerController: plays nothing, records state.
using UnityEngine;

namespace MIVITO.GameCenter.Scripts.Video
{
    public class PlayerController
    {
        public bool IsPlaying { get; private set; }

        public void Play()
        {
            IsPlaying = true;
            Debug.Log("PlayerController.Play");
        }

        public void StopPlay()
        {
            IsPlaying = false;
            Debug.Log("PlayerController.StopPlay");
        }
    }
}

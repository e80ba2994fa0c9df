// Stand-in for MIVITO GameCenter's video player MIVITO.GameCenter.Scripts.Video.PlayerController: plays nothing, logs the calls.
using UnityEngine;

namespace MIVITO.GameCenter.Scripts.Video
{
    public class PlayerController
    {
        public void Play()
        {
            Debug.Log("PlayerController.Play");
        }

        public void StopPlay()
        {
            Debug.Log("PlayerController.StopPlay");
        }
    }
}

// Stand-in for Cinemachine's ClearShot camera: the view shown is the camera with the highest Priority.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineClearShot : Behaviour
    {
        public int Priority = 10;
    }
}

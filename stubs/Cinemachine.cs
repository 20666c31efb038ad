// Stand-in for Cinemachine, not Cinemachine itself: the virtual camera keeps the target it follows.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform Follow;
    }
}

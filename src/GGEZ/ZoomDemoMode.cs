/*
 * Three named demo modes for zooming: bubbling, shimmering and marching.
 */
using UnityEngine;

namespace GGEZ
{
    public enum ZoomDemoMode
    {
        Bubbling,
        Shimmering,
        Marching
    }
}

/*
 * Declares the scene's trackable event handler type, adding nothing to its base.
 */
using UnityEngine;

namespace Vuforia
{
    public class DefaultTrackableEventHandler : WireframeTrackableEventHandler
    {
    }
}

/*
 * Gives the scene's image targets a concrete type, adding nothing to the base.
 */
using UnityEngine;

namespace Vuforia
{
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
    }
}

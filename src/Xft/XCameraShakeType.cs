/*
 * Two camera shake modes: a spring or a curve.
 */
using UnityEngine;


namespace Xft
{
    public enum XCameraShakeType
    {
        Spring = 0,
        Curve,
    }
}//end namespace

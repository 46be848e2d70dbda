// Stand-in for Dreamteck Splines: a SplineUser whose empty hooks its LateUpdate runs in order.
using UnityEngine;

namespace Dreamteck.Splines
{
    public class SplineUser : MonoBehaviour
    {
        protected virtual void Build()
        {
        }

        protected virtual void PostBuild()
        {
        }

        protected virtual void LateRun()
        {
        }

        void LateUpdate()
        {
            Build();
            PostBuild();
            LateRun();
        }
    }
}

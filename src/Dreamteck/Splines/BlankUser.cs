/*
 * A spline user whose lifecycle overrides only call the base class versions, so it behaves exactly
 * like its base.
 */
using UnityEngine;

namespace Dreamteck.Splines
{
    public class BlankUser : SplineUser
    {
        void Start()
        {

        }

        protected override void LateRun()
        {
            base.LateRun();
        }

        protected override void Build()
        {

            base.Build();
        }

        protected override void PostBuild()
        {
            base.PostBuild();
        }
    }
}

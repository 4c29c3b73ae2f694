// Stand-in for the Dreamteck Splines package, not the package: the follower that the game's scripts drive. While
// enabled it moves its object along a straight spline of a set length along +z from where the object started, at
// followSpeed units a second, motion.offset.x to the side, and stops at the spline's end.
using System;
using UnityEngine;

namespace Dreamteck.Splines
{
    public class SplineFollower : MonoBehaviour
    {
        public class Motion { public Vector3 offset; }

        public Motion motion = new Motion();
        public float followSpeed = 1, length = 10;
        float travelled;
        Vector3 start;

        void Awake() => start = transform.position;

        void Update()
        {
            travelled = Math.Min(travelled + followSpeed * Time.deltaTime, length);
            transform.position = start + new Vector3(motion.offset.x, 0, travelled);
        }
    }
}

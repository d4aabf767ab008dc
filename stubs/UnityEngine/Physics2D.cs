// Stand-in for Unity's engine API: box colliders and Physics2D.Raycast.
using System;
using System.Linq;

namespace UnityEngine
{
    // A box: its centre is the object's position plus offset (stand-in only: offset and size as Vector3).
    public class Collider2D : Behaviour
    {
        public Vector3 offset;
        public Vector3 size = new Vector3(1, 1, 0);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // The first collider, on an active object of a layer in the mask, whose box the segment crosses;
        // start and end included.
        public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
        {
            Vector3 unit = direction * (1 / direction.magnitude);
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (Collider2D collider in Behaviour.all.OfType<Collider2D>().Where(c => c.isLive && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector3 centre = collider.transform.position + collider.offset;
                float enter = 0;
                float exit = distance;
                if (Crosses(origin.x, unit.x, centre.x, collider.size.x, ref enter, ref exit)
                    && Crosses(origin.y, unit.y, centre.y, collider.size.y, ref enter, ref exit)
                    && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = collider;
                }
            }
            return hit;
        }

        // Narrows [enter, exit] to the part of the ray inside the box on one axis.
        static bool Crosses(float start, float step, float centre, float size, ref float enter, ref float exit)
        {
            float min = centre - size / 2;
            float max = centre + size / 2;
            if (step == 0)
            {
                return start >= min && start <= max;
            }
            float first = (min - start) / step;
            float second = (max - start) / step;
            enter = Math.Max(enter, Math.Min(first, second));
            exit = Math.Min(exit, Math.Max(first, second));
            return enter <= exit;
        }
    }
}

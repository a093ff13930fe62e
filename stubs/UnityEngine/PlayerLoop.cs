// Stand-in for the Unity engine: the frame loop and plain physics, with no gravity and no ground.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // One frame: Start once, then Update, on the scripts of active objects; then the bodies
        // move and colliders that start to overlap get OnTriggerEnter with each other's collider.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(script => !script.started))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (MonoBehaviour script in Active<MonoBehaviour>())
            {
                if (script.gameObject.activeSelf)
                {
                    script.Send("Update");
                }
            }
            foreach (Rigidbody body in Active<Rigidbody>())
            {
                Vector3 step = body.velocity * deltaTime;
                if ((body.constraints & RigidbodyConstraints.FreezePositionY) != 0)
                {
                    step.y = 0;
                }
                body.transform.position += step;
            }
            List<BoxCollider> boxes = Active<BoxCollider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    // Any two overlapping active boxes get the message, with no Rigidbody or
                    // trigger flag needed, unlike Unity, which sends OnTriggerEnter only when a
                    // trigger collider and a Rigidbody are involved.
                    if (Overlap(boxes[i], boxes[j]) && now.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j])))
                    {
                        boxes[i].gameObject.SendMessage("OnTriggerEnter", boxes[j]);
                        boxes[j].gameObject.SendMessage("OnTriggerEnter", boxes[i]);
                    }
                }
            }
            touching = now;
        }

        static List<T> Active<T>() where T : Component
        {
            return GameObject.all.Where(gameObject => gameObject.activeSelf).SelectMany(gameObject => gameObject.components.OfType<T>()).ToList();
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 distance = a.transform.position - b.transform.position;
            Vector3 reach = (a.size + b.size) * 0.5f;
            return Math.Abs(distance.x) < reach.x && Math.Abs(distance.y) < reach.y && Math.Abs(distance.z) < reach.z;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        /// <summary>
        /// These values differ from Unity's, where FreezePositionY is 4 and the rotation freezes
        /// are 16, 32 and 64; code that uses the names is unaffected.
        /// </summary>
        FreezePositionY = 1,
        FreezeRotationX = 2,
        FreezeRotationY = 4,
        FreezeRotationZ = 8
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        // The box around the transform's position.
        public Vector3 size = new Vector3(1, 1, 1);
    }
}

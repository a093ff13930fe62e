/*
 * Holds the ordered waypoint transforms that FollowPath walks. It draws a line between each pair
 * of neighboring points in the Scene view, so the route is visible while editing.
 */
using UnityEngine;

public class MovementPass : MonoBehaviour
{
    public Transform[] PathElements;

    public void OnDrawGizmos()
    {
        if (PathElements == null || PathElements.Length < 2)
        {
            return;
        }
        for (var i = 1; i < PathElements.Length; i++)
        {
            Gizmos.DrawLine(PathElements[i - 1].position, PathElements[i].position);
        }
        
    }
}

/*
 * Adds a rotation-reset flag to collidable objects and requires a BoxCollider.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ObstacleObject : CollidableObject
{
    public bool resetRotationOnActivation;
   
}

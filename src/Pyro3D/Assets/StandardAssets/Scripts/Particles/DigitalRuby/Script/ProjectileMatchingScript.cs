/*
 * Defines a contract for reacting to a Unity Collision that involves a given GameObject.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public interface ICollisionHandler
    {
        void HandleCollision(GameObject obj, Collision c);
    }
}

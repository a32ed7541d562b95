/*
 * Declares a callback type that receives a MeteorSwarmScript and a single meteor GameObject.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public delegate void MeteorSwarmCollisionDelegate(MeteorSwarmScript script, GameObject meteor);
}

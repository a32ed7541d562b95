/*
 * Defines min/max pairs of floats and integers, marked Serializable so Unity can store them as
 * fields.
 */
using System;

using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    [Serializable]
    public struct RangeOfFloats
    {
        public float Minimum;
        public float Maximum;
    }

    [Serializable]
    public struct RangeOfIntegers
    {
        public int Minimum;
        public int Maximum;
    }
}

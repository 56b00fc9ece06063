// Stand-in for the Unity engine (not rebuilt): HideInInspector, which changes nothing here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}

// Stand-in for Odin Inspector's attributes and SerializedMonoBehaviour; not the real Odin: these are
// inspector markers only.
using System;
using UnityEngine;

namespace Sirenix.OdinInspector
{
    public class SerializedMonoBehaviour : MonoBehaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HorizontalGroupAttribute : Attribute
    {
        public HorizontalGroupAttribute(float width = 0, int marginLeft = 0, int marginRight = 0, float order = 0)
        {
        }
    }
}

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class OdinSerializeAttribute : Attribute
    {
    }
}

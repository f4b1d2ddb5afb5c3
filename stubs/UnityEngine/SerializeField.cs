// Stand-in for Unity's SerializeField attribute (marks a private field that a scene sets).
using System;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }
}

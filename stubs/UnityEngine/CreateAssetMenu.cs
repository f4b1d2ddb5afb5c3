// Stand-in for Unity's CreateAssetMenu attribute (an editor menu entry; nothing here reads it).
using System;

namespace UnityEngine
{
    public class CreateAssetMenu : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}

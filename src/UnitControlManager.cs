/*
 * Holds a flag that only this class can set, a list of selected unit marks and a transform for the
 * selection mark.
 */
using System.Collections.Generic;
using UnityEngine;
#region

#endregion

public class UnitControlManager : MonoBehaviour
{
        public bool AllowSelection { get; private set; }

        private readonly List<UnitMark> _selectedUnits = new List<UnitMark>();

        public Transform UnitSelectionMark;
}

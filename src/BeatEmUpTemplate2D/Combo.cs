/*
 * A serializable named combo: an ordered list of AttackData entries plus a foldout flag hidden
 * from the Inspector.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BeatEmUpTemplate2D
{
    [Serializable]
    public class Combo
    {
        [HideInInspector] public bool foldout;
        public string comboName = "[New Combo]";
        public List<AttackData> attackSequence = new List<AttackData>();
    }
}

/*
 * One attack in a Combo's sequence. It holds no settings yet, since nothing reads any.
 */
using System;

namespace BeatEmUpTemplate2D
{
    [Serializable]
    public class AttackData
    {
    }
}

/*
 * Empty property attribute that acts only as a marker on serialized fields.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class ReadOnlyProperty : PropertyAttribute {}
}

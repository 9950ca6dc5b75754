/*
 * Property attribute that stores a help string, passed to its constructor, in text.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class HelpAttribute : PropertyAttribute
    {
        public string text;
    
        public HelpAttribute(string text)
        {
            this.text = text;
        }
    }
}

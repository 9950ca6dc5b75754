/*
 * Serializable settings for one named sound: its clips, base volume, random volume and pitch
 * spread, looping, spatial range and replay cooldown. The fields from 0 to 1 show as sliders in
 * the inspector.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace BeatEmUpTemplate2D
{
    /// <summary>
    /// Serializable lets Unity save and edit instances that sit inside other components' fields,
    /// such as arrays or lists.
    /// </summary>
    [System.Serializable]
    public class AudioItem
    {
        //This is the audio name
        public string name;
        
        //Use this for the volume on the sfx
        [Range(0f,1f)]
        public float volume = 1;
        
        //This value will be added or decremented randomly from the volume
        [Range(0f,1f)]
        public float randomVolume = 0;
        
        //This value will be added or decremented randomly from the pitch
        [Range(0f,1f)]
        public float randomPitch = 0;
        
        //This is the loop bool
        public bool loop;
        
        //This is the max range for the spatial sound
        public float range;
        
        //This is the cooldown to each audio be able to be called again
        public float minTimeBetweenCall = 0.1f;
        
        //This is the time the audioItem was called the last time, this will be using by the timeBetweenCall
        [HideInInspector] 
        public float lastTimePlayed;
        /// <summary>
        /// Several clips can be listed under one name.
        /// </summary>
        public AudioClip[] clip;
        
    }
}

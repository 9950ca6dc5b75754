/*
 * Plays the named sound once at this object's position when the object starts, with an optional
 * parent transform.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using Object = UnityEngine.Object;

namespace BeatEmUpTemplate2D
{
    public class PlayAudioOnStart : MonoBehaviour
    {
        public string audioItemName = "";
        public Transform parentTransform;

        void Start()
        {
            // An empty name plays nothing. Unity's bool check turns a missing or destroyed parent
            // into a plain null.
            if(audioItemName.Length>0)
            AudioController.PlaySFX(audioItemName, transform.position, parentTransform ? parentTransform : null);
        }

    }

}

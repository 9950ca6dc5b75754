/*
 * Holds the scene's AudioItems and plays them by name. Each play makes a GameObject named as the
 * item, at the given position and under the given parent, with an AudioSource set from the item:
 * one of its clips at random, volume and pitch spread at random, loop, and range when a position
 * is given. A sound that doesn't loop is destroyed when its clip ends; a looping one stays, and
 * MusicStop finds the music by its name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class AudioController : MonoBehaviour
    {
        public static AudioController Instance;

        [Header("Lista de Sons")]
        public List<AudioItem> AudioList = new List<AudioItem>();

        void Awake()
        {
            Instance = this;

            // A primeira chamada sempre toca: o último toque fica um intervalo inteiro no passado.
            foreach (AudioItem item in AudioList)
            {
                item.lastTimePlayed = Time.time - item.minTimeBetweenCall;
            }
        }

        public static void PlaySFX(string name)
        {
            Play(name, null, null);
        }

        public static void PlaySFX(string name, Vector3 position, Transform parent)
        {
            Play(name, position, parent);
        }

        private static void Play(string name, Vector3? position, Transform parent)
        {
            AudioItem item = Instance != null ? Instance.AudioList.Find(i => i.name == name) : null;
            if (item == null)
            {
                Debug.LogWarning("AudioController: nenhum som chamado '" + name + "'.");
                return;
            }

            // Calls within minTimeBetweenCall of the last play are dropped.
            if (Time.time - item.lastTimePlayed < item.minTimeBetweenCall) return;
            item.lastTimePlayed = Time.time;

            GameObject audioObject = new GameObject(item.name);
            audioObject.transform.parent = parent;

            AudioSource source = audioObject.AddComponent<AudioSource>();
            source.clip = item.clip[Random.Range(0, item.clip.Length)];
            source.volume = item.volume + Random.Range(-item.randomVolume, item.randomVolume);
            source.pitch = 1f + Random.Range(-item.randomPitch, item.randomPitch);
            source.loop = item.loop;

            if (position.HasValue)
            {
                audioObject.transform.position = position.Value;
                source.spatialBlend = 1f;
                source.maxDistance = item.range;
            }

            source.Play();

            if (!item.loop)
            {
                Destroy(audioObject, source.clip.length);
            }
        }
    }
}

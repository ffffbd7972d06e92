// Stand-in for Unity's value types and the components the scripts use (UnityEngine). AudioSource is a
// device stand-in: it plays nothing and prints one line for each sound it would play.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    /// <summary>Kept as Euler angles.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0);
        public static Color green => new Color(0, 1, 0);
    }

    /// <summary>Named by the host.</summary>
    public class AudioClip : Object { }

    /// <summary>Named by the host.</summary>
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// In this stub isPlaying stays true after Play until Stop is called. Unity's turns false
        /// on its own when a clip that does not loop ends.
        /// </summary>
        public bool loop, mute, isPlaying;
        public float volume = 1;

        public void Play()
        {
            isPlaying = true;
            Sound(clip, mute ? 0 : volume);
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => Sound(clip, mute ? 0 : volume);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Sound(clip, volume);

        static void Sound(AudioClip clip, float volume) => Console.WriteLine($"[sound] {clip?.name} (volume {volume})");
    }

    public class CanvasGroup : Behaviour
    {
        float value = 1;
        public bool blocksRaycasts = true;

        public float alpha { get => value; set => this.value = Math.Clamp(value, 0, 1); }
    }

    public class LineRenderer : Behaviour
    {
        Vector3[] positions = new Vector3[2];
        public Color startColor, endColor;

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];

        internal override Component Copy()
        {
            var copy = (LineRenderer)base.Copy();
            copy.positions = (Vector3[])positions.Clone();
            return copy;
        }
    }
}

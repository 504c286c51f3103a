// Plain stand-in for the Unity engine: time, screen, input, application, resources, saved preferences and physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeSinceLevelLoad, timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 × 720, whereas Unity reports the real display size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    // Screen coordinates, as Unity's: origin bottom-left.
    public struct Touch
    {
        public Vector2 position, deltaPosition;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<string> Buttons = new HashSet<string>();

        public static bool GetButton(string buttonName)
        {
            // A button name that is not set up gives false here, unlike Unity, which throws an
            // ArgumentException.
            return Buttons.Contains(buttonName);
        }
    }

    public static class Application
    {
        // The platform's default on mobile.
        public static int targetFrameRate = 30;
        public static int loadedLevel;

        // Scene n is loaded at the end of the frame.
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Resources
    {
        // The texture of that name from the Resources folder beside the build, null when it is absent.
        public static Object Load(string path)
        {
            return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
        }
    }

    // Kept in a plain file of key=value lines, written by Save.
    public static class PlayerPrefs
    {
        public static string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        private static Dictionary<string, string> prefs;
        private static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue)
        {
            return Prefs.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Prefs.TryGetValue(key, out string v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value.ToString();
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, string>();
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
        /// <summary>
        /// Here this is the first camera on any object; Unity's Camera.main is the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // The nearest collider that the ray (of unit direction) crosses.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (SphereCollider s in Engine.Objects.Select(o => o.GetComponent<SphereCollider>()).Where(s => s != null))
            {
                Vector3 toCentre = s.transform.position - origin;
                float along = Vector3.Dot(toCentre, direction);
                float inside = s.radius * s.radius - (Vector3.Dot(toCentre, toCentre) - along * along);
                float halfChord = Mathf.Sqrt(inside);
                float distance = along - halfChord;
                // Unity does not report a collider that contains the ray's origin, but here the
                // exit point is used, so such a sphere still counts as hit.
                if (distance < 0)
                {
                    distance = along + halfChord;
                }
                if (inside >= 0 && distance >= 0 && distance < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = s, distance = distance };
                }
            }
            return hitInfo.collider != null;
        }
    }
}

// Stands in for the Unity engine's input and camera; the start sets the keys and the pointer; Unity itself is not rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, D, R, S, W, Alpha1, Alpha2, Mouse0
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static bool GetKey(string name) => held.Contains(Enum.Parse<KeyCode>(name, true));

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public class Camera : Component
    {
        /// <summary>
        /// The screen is fixed at 800 by 600 pixels with an orthographic size of 5, whereas Unity
        /// reads both from the real screen and camera.
        /// </summary>
        public const float ScreenWidth = 800, ScreenHeight = 600, OrthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * OrthographicSize / ScreenHeight;
            Vector3 center = transform.position;
            return new Vector3(center.x + (position.x - ScreenWidth / 2) * unitsPerPixel, center.y + (position.y - ScreenHeight / 2) * unitsPerPixel, center.z + position.z);
        }
    }
}

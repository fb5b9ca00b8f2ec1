// Stand-in for the Unity engine (not the real engine): the host's part, its own small API and not
// a Unity one. A host registers scene builders, runs frames, presses keys, sets axes and delivers
// contacts between GameObjects.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Host
    {
        // Objects made in a builder get Awake once the whole scene is built.
        public static void RegisterScene(string name, Action build) => Engine.scenes[name] = build;

        public static void LoadScene(string name, Action build)
        {
            RegisterScene(name, build);
            SceneManager.LoadScene(name);
        }

        // Start, Update, coroutines, LateUpdate, then pending destroys and a pending scene load.
        public static void Frame(float deltaTime = 1f / 60f) => Engine.Frame(deltaTime);

        public static void Frames(int count, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
        }

        // Runs frames of deltaTime until that much game time has passed.
        public static void Run(float seconds, float deltaTime = 1f / 60f) =>
            Frames((int)Math.Ceiling(seconds / deltaTime - 1e-4), deltaTime);

        // The key is down in the next frame only.
        public static void Press(KeyCode key) => Input.pressed.Add(key);
        public static void Hold(KeyCode key, bool held)
        {
            if (held) Input.held.Add(key); else Input.held.Remove(key);
        }
        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void SetMousePosition(Vector3 position) => Input.mousePosition = position;

        public static void TriggerEnter(GameObject a, GameObject b) => Engine.Contact(a, b, "OnTriggerEnter", false);
        public static void TriggerExit(GameObject a, GameObject b) => Engine.Contact(a, b, "OnTriggerExit", false);
        public static void CollisionEnter(GameObject a, GameObject b) => Engine.Contact(a, b, "OnCollisionEnter", true);
        public static void CollisionExit(GameObject a, GameObject b) => Engine.Contact(a, b, "OnCollisionExit", true);

        // Destroys everything, forgets scenes, input and time, and clears PlayerPrefs.
        public static void Reset() => Engine.Reset();
    }
}

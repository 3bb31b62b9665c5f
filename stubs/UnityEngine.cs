// Stands in for the Unity engine and its Ads service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component { public GameObject gameObject; }
    public class MonoBehaviour : Component { }

    public class GameObject
    {
        public Transform transform;
        List<Component> components;

        public GameObject(params Type[] types)
        {
            transform = new Transform { gameObject = this };
            components = types.Select(type => (Component)Activator.CreateInstance(type)).ToList();
            components.ForEach(component => component.gameObject = this);
        }

        public bool activeInHierarchy = true;
        /// <summary>
        /// activeInHierarchy is a plain flag here, unlike Unity, where it is also false while any
        /// parent is inactive.
        /// </summary>
        public void SetActive(bool value) => activeInHierarchy = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string method)
        {
            foreach (var component in components)
                component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
        }
    }

    public class Transform : Component
    {
        List<Transform> children = new();
        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class AudioSource : Component { public bool mute; }
    public class Animation : Component { public bool isPlaying; public void Play() => isPlaying = true; }
    public struct Color { }
    public enum KeyCode { None, Escape }
    public static class Input { public static KeyCode keyUp; public static bool GetKeyUp(KeyCode key) => key == keyUp; }
    public static class Time { public static float deltaTime; }
    public static class Mathf { public static float Sqrt(float f) => MathF.Sqrt(f); }
    public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
    public static class Application { public static event Action quitting; public static void Quit() => quitting?.Invoke(); }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Each key is kept in its own file beside the program rather than in Unity's preference
        /// store, so values last across runs and tests.
        /// </summary>
        static string PathOf(string key) => AppContext.BaseDirectory + key;
        public static int GetInt(string key) => File.Exists(PathOf(key)) ? int.Parse(File.ReadAllText(PathOf(key))) : 0;
        public static void SetInt(string key, int value) => File.WriteAllText(PathOf(key), value.ToString());
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Color color; }
    public class Button : Component { public bool enabled = true; }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Skipped, Finished }
    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished; // how the next ad ends
        public static bool IsReady(string placement) => true;
        /// <summary>
        /// Calls back at once with the preset result, while the real service calls back only after
        /// the ad has played.
        /// </summary>
        public static void Show(string placement, ShowOptions options) => options.resultCallback(result);
    }
}

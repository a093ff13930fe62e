// Stand-in for the Unity engine: scenes, events and UI buttons.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // The build settings: each scene's name and the host's method that creates its objects.
        public static List<(string name, Action create)> buildList = new List<(string name, Action create)>();
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            int index = buildList.FindIndex(scene => scene.name == sceneName);
            if (index < 0)
            {
                Debug.Log("Error: scene '" + sceneName + "' is not in the build settings");
                return;
            }
            LoadScene(index);
        }

        // Removes every object that DontDestroyOnLoad does not keep, then creates the scene's.
        public static void LoadScene(int sceneBuildIndex)
        {
            // Runs inside the call; Unity's LoadScene completes only at the next frame.
            GameObject.all.RemoveAll(gameObject => !gameObject.keep);
            active = new Scene { name = buildList[sceneBuildIndex].name, buildIndex = sceneBuildIndex };
            buildList[sceneBuildIndex].create();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

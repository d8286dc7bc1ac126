// [Unityエンジンの代替] スクリプトが呼ぶメンバーと、ホストがプレイヤーの役をするのに要るものだけ。描画も音の再生もしない
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // [オブジェクト（と子）をシーンから消す]
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            SceneManager.objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Destroy(child.gameObject);
            }
        }

        // [シーンを読み込んでも残す]
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keepOnLoad = true;
        }

        // [プレハブを複製してシーンに置く] プレハブ内を指すフィールドは複製を指すようにする
        public static GameObject Instantiate(GameObject original)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject copy = copyTree(original, null, copies);
            List<Component> components = copies.Values.OfType<Component>().ToList();
            foreach (Component component in components)
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value != null && copies.TryGetValue(value, out object target))
                        {
                            field.SetValue(component, target);
                        }
                    }
                }
            }
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
            {
                GameObject.invoke(script, "Awake");
            }
            return copy;
        }

        private static GameObject copyTree(GameObject original, Transform parent, Dictionary<object, object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.transform.parent = parent;
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform.children)
            {
                copyTree(child.gameObject, copy.transform, copies);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool keepOnLoad { get; internal set; }

        // [作るとアクティブなシーンに置かれる]
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            SceneManager.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // [コンポーネントを付ける] スクリプトのAwakeはすぐ呼ばれる
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            invoke(component, "Awake");
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// The Transform is not in the component list, so GetComponent&lt;Transform&gt;() gives
        /// null here, unlike Unity.
        /// </summary>
        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        // [各スクリプトのメソッドを呼ぶ] 公開されていないメソッドも呼ぶ
        public void SendMessage(string methodName, params object[] value)
        {
            bool received = false;
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                received |= invoke(script, methodName, value);
            }
            if (!received)
            {
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        // [スクリプトのメソッドを呼ぶ] ホストもStartとUpdateに使う
        public static bool invoke(object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(arg => arg.GetType()).ToArray(), null);
            method?.Invoke(target, args);
            return method != null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }

        // [直下の子を名前で探す]
        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(child => child.gameObject.name == name);
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    // [アニメーションは動かさず、状態名だけを持つ]
    public class Animator : Behaviour
    {
        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    // [音は鳴らさず、状態だけを持つ]
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1.0f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, whereas Unity clears it when a non-looping clip
            // finishes.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastOneShot = clip;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // [実行ファイルの隣の Assets/Resources を読む] 無いファイルはnull
    public static class Resources
    {
        private static string root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"); }
        }

        public static Object Load(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(root, path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : loadFile(file);
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(root, path);
            if (!Directory.Exists(dir))
            {
                return new T[0];
            }
            return Directory.GetFiles(dir).OrderBy(file => file).Select(loadFile).OfType<T>().ToArray();
        }

        private static Object loadFile(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".xml":
                case ".txt":
                    return new TextAsset { name = name, text = File.ReadAllText(file) };
                case ".png":
                    return new Sprite { name = name };
                case ".wav":
                    return new AudioClip { name = name };
                default:
                    return null;
            }
        }
    }

    // [文字列の保存] Save()で作業フォルダのファイルに書き、次の起動で読み戻す
    public static class PlayerPrefs
    {
        private const string fileName = "PlayerPrefs.json";
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> prefs
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(fileName) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(fileName)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return prefs.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            // Values stay in memory until Save or DeleteAll; Unity also writes them when the
            // application quits.
            prefs[key] = value;
        }

        public static void Save()
        {
            File.WriteAllText(fileName, JsonSerializer.Serialize(prefs));
        }

        public static void DeleteAll()
        {
            prefs.Clear();
            Save();
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }
        // 最後に開こうとしたURL（何も開かない）
        public static string openedURL { get; private set; }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // アクティブなシーンの名前と、そこに置かれたオブジェクト
        public static string activeScene { get; private set; }
        public static readonly List<GameObject> objects = new List<GameObject>();
        // 読み込みが指示され、ホストがまだ組み立てていない
        public static bool loadPending { get; set; }

        public static void LoadScene(string sceneName)
        {
            activeScene = sceneName;
            loadPending = true;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}

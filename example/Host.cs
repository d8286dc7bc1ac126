using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// [Unityプレイヤーの役をするホスト]
// シーンを組み立て、入力のコマンドでスクリプトを動かし、画面に見えるものを表示する
public static class Host {
    // Startを呼んだスクリプト
    private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    /// <summary>
    /// Loops until standard input ends. The screen is printed once after boot and again after every
    /// non-blank command, even when the command fails.
    /// </summary>
    public static void Main() {
        Boot();
        Console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null) {
            if (line.Trim().Length == 0) {
                continue;
            }
            Console.WriteLine("> " + line);
            try {
                Run(line);
            } catch (Exception e) {
                // Methods reached through reflection wrap their exceptions in a
                // TargetInvocationException, so the inner message is printed when there is one; a
                // failed command does not stop the loop.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Console.Write(Screen());
        }
    }

    // [起動] MyAppCommonを作り、HOMEシーンを読み込む
    public static void Boot() {
        // MyAppCommon is created and started by the first Settle before any HomeScene object
        // exists; the second Settle then builds HomeScene and starts its scripts.
        new GameObject("MyAppCommon").AddComponent<MyAppCommon>();
        Settle();
        SceneManager.LoadScene("HomeScene");
        Settle();
    }

    // [コマンド一行] 「frames n」か「オブジェクト名 メソッド名 [数値…]」
    public static void Run(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "frames") {
            // The count is parsed again on each pass, and a missing or non-numeric count throws
            // into Main's handler. For "frames 3" this makes three rounds of Settle followed by
            // Update, and the Settle at the end of Run makes a fourth.
            for (int i = 0; i < int.Parse(words[1]); i++) {
                Settle();
                // scripts() returns a snapshot list, so objects created or scenes loaded by an
                // Update do not change this loop; new scripts get Start at the next Settle and
                // Update from the next frame.
                foreach (MonoBehaviour script in scripts()) {
                    GameObject.invoke(script, "Update");
                }
            }
        } else {
            // Takes the first active object with that name in creation order, so inactive objects
            // and later objects with the same name are never addressed.
            GameObject target = SceneManager.objects.FirstOrDefault(o => o.name == words[0] && o.activeInHierarchy);
            if (target == null) {
                throw new ArgumentException("no object " + words[0]);
            }
            // Every extra word is parsed as an int. For "Home foo 2 5" the message foo is sent
            // with the arguments (2, 5), and invoke then only matches a method whose parameters
            // are exactly two ints.
            target.SendMessage(words[1], words.Skip(2).Select(word => (object)int.Parse(word)).ToArray());
        }
        // Settles after the command, so a scene load or a newly created script caused by the
        // command is built or started before the screen is printed.
        Settle();
    }

    // [シーンが変わっていれば組み立て直し、新しいスクリプトのStartを呼ぶ]
    private static void Settle() {
        if (SceneManager.loadPending) {
            SceneManager.loadPending = false;
            // Only objects marked keepOnLoad survive. Loading the scene that is already active, as
            // setNextStage does with GameScene, still rebuilds it from scratch.
            SceneManager.objects.RemoveAll(o => !o.keepOnLoad);
            build(SceneManager.activeScene);
        }
        foreach (MonoBehaviour script in scripts()) {
            // HashSet.Add returns false for a script it already holds, so Start runs once per
            // script instance; copies made by Instantiate are new instances and get their own
            // Start.
            if (started.Add(script)) {
                GameObject.invoke(script, "Start");
            }
        }
    }

    private static List<MonoBehaviour> scripts() {
        // Objects that are inactive themselves, or that sit under an inactive parent, get neither
        // Start nor Update.
        return SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
    }

    // [オブジェクトを作り、コンポーネントを付ける]
    private static GameObject make(string name, GameObject parent, params Type[] components) {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        foreach (Type type in components) {
            // The stub's AddComponent calls Awake at once, so Awake runs before build assigns the
            // public fields; for example, GameCommon's Awake runs while uiCamera and itemBar are
            // still null.
            gameObject.AddComponent(type);
        }
        return gameObject;
    }

    // [プレハブ] スクリプトがInstantiateするまではシーンに置かない（シーンから外す）
    private static GameObject prefab(GameObject root) {
        // Destroy takes the root and its children out of the scene list but keeps their parent and
        // child links, so the detached tree can still be copied by Instantiate.
        UnityEngine.Object.Destroy(root);
        return root;
    }

    // [シーンのオブジェクトを組み立て、スクリプトの公開フィールドを繋ぐ]
    private static void build(string scene) {
        switch (scene) {
            case "HomeScene": {
                HomeCommon home = make("Home", null, typeof(HomeCommon)).GetComponent<HomeCommon>();
                home.startBtn = make("startBtn", null, typeof(Button));
                home.loadBtn = make("loadBtn", null, typeof(Button));
                home.fadeView = make("fadeView", null, typeof(Animator), typeof(HomeFade));
                break;
            }
            case "SelectStageScene": {
                SelectStageCommon select = make("SelectStage", null, typeof(SelectStageCommon)).GetComponent<SelectStageCommon>();
                // Creates stage1 to stage21, each with a child named Text, and stores each one in
                // the SelectStageCommon field with the same name via reflection; a missing field
                // makes GetField return null and the SetValue call throw.
                for (int i = 1; i <= 21; i++) {
                    GameObject stage = make("stage" + i, null, typeof(Button), typeof(Image));
                    make("Text", stage, typeof(Text));
                    typeof(SelectStageCommon).GetField("stage" + i).SetValue(select, stage);
                }
                select.btnCanvas = make("btnCanvas", null, typeof(Animator));
                select.fadeView = make("fadeView", null, typeof(Animator), typeof(SelectStageFadeView));
                break;
            }
            case "InfoScene":
                make("Info", null, typeof(InfoCommon));
                break;
            case "StoryTextScene": {
                StoryTextSceneCommon story = make("StoryText", null, typeof(StoryTextSceneCommon)).GetComponent<StoryTextSceneCommon>();
                story.mesText = make("mesText", null, typeof(Text));
                make("back", story.gameObject, typeof(StoryTextSceneBack));
                break;
            }
            case "GameScene": {
                GameCommon game = make("Game", null, typeof(GameCommon)).GetComponent<GameCommon>();
                game.uiCamera = make("uiCamera", null, typeof(Camera));
                game.itemBar = make("ItemBar", null, typeof(ItemBar)).GetComponent<ItemBar>();

                GameObject hint = make("HintView", null, typeof(HintSceneCommon));
                hint.GetComponent<HintSceneCommon>().hintSprite = make("hintSprite", hint, typeof(SpriteRenderer));
                make("closeBtn", hint, typeof(HintCloseBtn));
                // The fields inside the tree are filled before it becomes a prefab. Instantiate
                // then redirects references that point into the tree, such as hintSprite, to the
                // matching parts of the copy.
                game.hintView = prefab(hint);

                GameObject change = make("StageChange", null, typeof(StageChangeCommon), typeof(Canvas));
                StageChangeCommon changeCommon = change.GetComponent<StageChangeCommon>();
                // myCanvasOwner points at the root itself, so a copy made by Instantiate gets a
                // field that points at the copy's own root.
                changeCommon.myCanvasOwner = change;
                changeCommon.mesText = make("mesText", change, typeof(Text));
                changeCommon.imgSprite = make("imgSprite", change, typeof(Animator));
                make("fadeView", change, typeof(Animator), typeof(StageChangeFadeView));
                game.stageChangeView = prefab(change);

                GameObject watch = make("ItemWatch", null, typeof(ItemWatchSceneCommon), typeof(Canvas));
                ItemWatchSceneCommon watchCommon = watch.GetComponent<ItemWatchSceneCommon>();
                watchCommon.myCanvasOwner = watch;
                watchCommon.itemSprite = make("itemSprite", watch, typeof(Image));
                game.itemBar.itemWatchPrefab = prefab(watch);

                StartCountCommon startCount = make("StartCount", null, typeof(StartCountCommon)).GetComponent<StartCountCommon>();
                // startText carries Text, Animator and StartCountText, and its myOwner is set to
                // the StartCount root. This tree is not made a prefab, so it is started by the
                // next Settle.
                startCount.startText = make("startText", startCount.gameObject, typeof(Text), typeof(Animator), typeof(StartCountText));
                startCount.startText.GetComponent<StartCountText>().myOwner = startCount.gameObject;
                break;
            }
        }
    }

    // [画面に見えるもの]
    public static string Screen() {
        StringBuilder screen = new StringBuilder("== " + SceneManager.activeScene + "\n");
        // Lists every active object except the one holding MyAppCommon, in creation order. Only
        // one parent level is shown, so a stage's label prints as "stage3/Text".
        foreach (GameObject o in SceneManager.objects.Where(o => o.activeInHierarchy && o.GetComponent<MyAppCommon>() == null)) {
            screen.Append("  " + (o.transform.parent == null ? "" : o.transform.parent.gameObject.name + "/") + o.name);
            Text text = o.GetComponent<Text>();
            Button button = o.GetComponent<Button>();
            // An Image sprite takes precedence over a SpriteRenderer sprite; an object with
            // neither gives null.
            Sprite sprite = o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite;
            Animator animator = o.GetComponent<Animator>();
            if (text != null) {
                screen.Append(" \"" + text.text + "\"");
            }
            if (button != null) {
                screen.Append(button.interactable ? " [on]" : " [off]");
            }
            if (sprite != null) {
                screen.Append(" sprite=" + sprite.name);
            }
            // An Animator appears only after Play has given it a state.
            if (animator?.state != null) {
                screen.Append(" anim=" + animator.state);
            }
            screen.Append("\n");
        }
        // The first AudioSource on MyAppCommon is shown as music and the second as sound effects;
        // the stub's PlayOneShot only records the most recent clip.
        AudioSource[] sources = MyAppCommon.m_instance.gameObject.GetComponents<AudioSource>();
        AudioSource bgm = sources[0];
        // When a clip is playing the line reads as "music: name vol 0.5"; a missing clip leaves
        // the name empty.
        screen.Append("  music: " + (bgm.isPlaying ? bgm.clip?.name + " vol " + bgm.volume : "-"));
        screen.Append("  se: " + (sources[1].lastOneShot?.name ?? "-"));
        if (Application.openedURL != null) {
            screen.Append("  url: " + Application.openedURL);
        }
        return screen.Append("\n").ToString();
    }
}

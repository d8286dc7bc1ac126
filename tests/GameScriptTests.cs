/*
 * Checks the game feature by feature against the shipped data, each test starting from a fresh
 * boot. The constructor clears the app singleton, the scene object list and PlayerPrefs, then
 * calls Host.Boot. Tests drive play through Host.Run text lines, such as a frame count or an
 * object name followed by a method and its arguments. They read results back from named scene
 * objects and their Text, Image, Animator and AudioSource components, from the managers on the app
 * singleton, and from a fresh reload of the save data. The helpers below wrap those lookups and
 * commands.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// シングルトンとPlayerPrefsを共有するので並列に走らせない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// [機能ごとのテスト] ホストと同じ起動とシーン組み立てを通す
public class GameScriptTests {
    public GameScriptTests() {
        // Cleared before Boot so the MyAppCommon it builds becomes the instance; the boot test
        // shows that a second one is removed while an instance exists.
        MyAppCommon.m_instance = null;
        SceneManager.objects.Clear();
        // Save flags live in PlayerPrefs, so deleting them gives every test the first-run flags,
        // where only stage 1 reads 1.
        PlayerPrefs.DeleteAll();
        Host.Boot();
    }

    private static MyAppCommon app {
        get { return MyAppCommon.m_instance; }
    }

    /// <summary>
    /// Gives null when no object has the name, which tests use to check that a view was closed;
    /// with duplicate names the first in list order wins.
    /// </summary>
    private static GameObject find(string name) {
        return SceneManager.objects.FirstOrDefault(o => o.name == name);
    }

    /// <summary>
    /// Throws if no object has the name, since find then gives null.
    /// </summary>
    private static string text(string name) {
        return find(name).GetComponent<Text>().text;
    }

    private static string anim(string name) {
        return find(name).GetComponent<Animator>().state;
    }

    /// <summary>
    /// Index 0 is used as the music source and index 1 as the effect source in every test here.
    /// </summary>
    private static AudioSource[] audioSources() {
        return app.gameObject.GetComponents<AudioSource>();
    }

    private static void run(params string[] lines) {
        foreach (string line in lines) {
            Host.Run(line);
        }
    }

    /// <summary>
    /// Each scene load here is followed by a zero-frame step before any of that scene's objects are
    /// looked up.
    /// </summary>
    private static void go(string scene) {
        SceneManager.LoadScene(scene);
        run("frames 0");
    }

    /// <summary>
    /// Alternates 100 frames, which the story test shows is enough to finish a page, with a tap on
    /// back; it only returns once the scene leaves StoryTextScene.
    /// </summary>
    private static void readStory() {
        while (SceneManager.activeScene == "StoryTextScene") {
            run("frames 100", "back OnMouseDown");
        }
    }

    /// <summary>
    /// Used only to round-trip a float and a long through JsonMapper.
    /// </summary>
    public class Record {
        public float rate { get; set; }
        public long count { get; set; }
    }

    [Fact]
    public void Boot_BuildsManagersFromShippedDataAndDestroysSecondAppCommon() {
        Assert.NotNull(app.eventSaveDataManager);
        Assert.NotNull(app.mainEventDataManager);
        Assert.NotNull(app.itemNewDataManager);
        Assert.NotNull(app.myAudioPlayManager);
        Assert.Equal(21, app.xmlDataManager.stage_title_list.Count);
        Assert.Equal(3, app.xmlDataManager.story_text_list.Count);
        Assert.Equal(1, app.selectStageNo);

        // A second MyAppCommon added after boot must leave the instance unchanged and be gone from
        // the scene list, while the first stays.
        MyAppCommon first = app;
        GameObject second = new GameObject("MyAppCommon");
        second.AddComponent<MyAppCommon>();
        Assert.Same(first, app);
        Assert.DoesNotContain(second, SceneManager.objects);
        Assert.Contains(first.gameObject, SceneManager.objects);
    }

    [Fact]
    public void SaveData_FlagsSurviveSaveAndLoad_AppearNeverLowersClear() {
        EventSaveDataManager save = app.eventSaveDataManager;
        // As used here, flags are 0 hidden, 1 appeared and 2 cleared.
        Assert.Equal(1, save.getStageFlag(1));
        Assert.Equal(0, save.getStageFlag(2));

        // Appearing after a clear still leaves stage 3 at 2, and stage 26 is stored even though
        // there are only 21 stage titles.
        save.modStageClearFlag(3);
        save.modStageAppearFlag(3);
        save.modStageAppearFlag(26);
        save.saveData();
        // A new manager reading through initData shows the flags went through PlayerPrefs, not
        // just the live object.
        EventSaveDataManager loaded = new EventSaveDataManager();
        loaded.initData();
        Assert.Equal(2, loaded.getStageFlag(3));
        Assert.Equal(1, loaded.getStageFlag(26));
        Assert.Equal(0, loaded.getStageFlag(4));

        // With 3 already cleared above, clearing 6 through 15 is not enough; the check turns true
        // only once 18 is cleared too.
        foreach (int stage_no in new[] { 6, 9, 12, 15 }) {
            loaded.modStageClearFlag(stage_no);
        }
        Assert.False(loaded.judgeSecretStageAllClear());
        loaded.modStageClearFlag(18);
        Assert.True(loaded.judgeSecretStageAllClear());
    }

    [Fact]
    public void JsonMapper_FloatAndLongGoThroughRegisteredExporterAndImporters() {
        Record record = JsonMapper.ToObject<Record>(JsonMapper.ToJson(new Record { rate = 2f, count = 5 }));
        Assert.Equal(2f, record.rate);
        Assert.Equal(5L, record.count);
        // 0.1 has no exact binary form, so this checks that the float comes back equal after the
        // round trip, not merely close.
        Assert.Equal(0.1f, JsonMapper.ToObject<Record>(JsonMapper.ToJson(new Record { rate = 0.1f })).rate);
    }

    [Fact]
    public void Lookups_FindEventsByDirectionAndItemsById() {
        MainEventDataManager events = app.mainEventDataManager;
        Assert.Equal(DefinesCommon.MAIN_EVENT_ITEMGET, events.getDataId(1, 1, 0).event_status);
        // Arguments with no matching row give null rather than throwing.
        Assert.Null(events.getDataId(1, 1, 2));
        // check_dir 4 はどの向きからでも
        Assert.NotNull(events.getDirDataId(1, 1, 0, DefinesCommon.STAT_CHECK_RIGHT));
        // それ以外はその向きからのみ
        Assert.NotNull(events.getDirDataId(1, 2, 0, DefinesCommon.STAT_CHECK_UP));
        Assert.Null(events.getDirDataId(1, 2, 0, DefinesCommon.STAT_CHECK_DOWN));

        // Gives null both for an unknown second key and for a first key with no rows.
        Assert.Equal(1, app.itemNewDataManager.getItemDataId(1, 1).image_no);
        Assert.Null(app.itemNewDataManager.getItemDataId(1, 9));
        Assert.Null(app.itemNewDataManager.getItemDataId(2, 1));
    }

    [Fact]
    public void Sound_SameMusicIgnoredUntilStopped_VolumeToggles_SeByNumberAndName() {
        MyAudioPlayManager audio = app.myAudioPlayManager;
        AudioSource bgm = audioSources()[0];
        AudioSource se = audioSources()[1];
        Assert.Equal("mybgm3", bgm.clip.name);
        // Boot has already started the manager's track 1, mybgm3, so it is stopped here to show
        // that a repeat request for the same track is ignored until stopBackMusic.
        bgm.Stop();
        audio.playBackMusic(1);
        Assert.False(bgm.isPlaying);
        audio.stopBackMusic();
        audio.playBackMusic(1);
        Assert.True(bgm.isPlaying);
        audio.playBackMusic(2);
        Assert.Equal("mybgm1", bgm.clip.name);

        // Muting zeroes both sources, including an effect played while muted; toggling again
        // restores the music to 1.
        audio.volOnOffChange();
        audio.playSe(1);
        Assert.Equal(0f, bgm.volume);
        Assert.Equal(0f, se.volume);
        audio.volOnOffChange();
        Assert.Equal(1f, bgm.volume);

        audio.playSe(2);
        Assert.Equal("e_se2", se.lastOneShot.name);
        // playSe(0) plays nothing, leaving the last one-shot as e_se2.
        audio.playSe(0);
        Assert.Equal("e_se2", se.lastOneShot.name);
        // Menu effects and effects by name go out on the same effect source.
        audio.playMenuSe(6);
        Assert.Equal("menu6", se.lastOneShot.name);
        audio.playNameSe("clock02");
        Assert.Equal("clock02", se.lastOneShot.name);
    }

    [Fact]
    public void Home_ButtonsLeadToTheirScenes_SecondButtonFadesIntoGame() {
        // Buttons 1, 3, 4 and 5 change scene at once, while button 2 only starts a fade and the
        // scene changes when the fade's endFadeIn runs.
        foreach ((string btn, string scene) in new[] { ("onBtn1", "SelectStageScene"), ("onBtn3", "HelpScene"), ("onBtn4", "InfoScene"), ("onBtn5", "AnswerScene") }) {
            go("HomeScene");
            run("Home " + btn);
            Assert.Equal(scene, SceneManager.activeScene);
        }
        go("HomeScene");
        run("Home onBtn2");
        Assert.Equal("fadeOut", anim("fadeView"));
        Assert.Equal("HomeScene", SceneManager.activeScene);
        run("fadeView endFadeIn");
        Assert.Equal("GameScene", SceneManager.activeScene);
        // Button 2 enters map 1 because selectStageNo is 1 after a fresh boot.
        Assert.Equal(1, GameCommon.m_instance.nowMapNo);
    }

    [Fact]
    public void Info_OpensLinksTogglesSoundAndGoesBack() {
        go("InfoScene");
        run("Info onInfoBtn1");
        Assert.StartsWith("mailto:contact@studio.example?subject=", Application.openedURL);
        // The subject's Japanese text must not appear raw in the URL, so it has to be escaped.
        Assert.DoesNotContain("いちぢく", Application.openedURL);
        run("Info onInfoBtn2");
        Assert.Contains("store/apps/developer", Application.openedURL);
        run("Info onAnyAppBtn2");
        Assert.EndsWith("escapetoilet1", Application.openedURL);
        run("Info onCreditsBtn1");
        Assert.Contains("free-materials-one", Application.openedURL);

        // Button 3 toggles mute, checked on the music source.
        run("Info onInfoBtn3");
        Assert.Equal(0f, audioSources()[0].volume);
        run("Info onInfoBtn3");
        Assert.Equal(1f, audioSources()[0].volume);
        run("Info onBtn1");
        Assert.Equal("HomeScene", SceneManager.activeScene);
    }

    [Fact]
    public void SelectStage_ButtonsFollowSaveFlags_FadeLeadsToStoryOrGame() {
        EventSaveDataManager save = app.eventSaveDataManager;
        save.modStageClearFlag(1);
        save.modStageAppearFlag(2);
        save.modStageAppearFlag(6);
        save.modStageAppearFlag(21);
        run("Home onBtn1");
        // Cleared and appeared stages use different sprites, and stage 6 uses another sprite set.
        // A stage with no flag is shown locked as ???? (stage 4) or hidden (stage 3), and stage 21
        // stays hidden even though it has appeared.
        Assert.Equal("selback1", find("stage1").GetComponent<Image>().sprite.name);
        Assert.Equal("selback1_2", find("stage2").GetComponent<Image>().sprite.name);
        Assert.True(find("stage2").GetComponent<Button>().interactable);
        Assert.False(find("stage4").GetComponent<Button>().interactable);
        Assert.Equal("????", find("stage4").transform.FindChild("Text").gameObject.GetComponent<Text>().text);
        Assert.Equal("2F", find("stage2").transform.FindChild("Text").gameObject.GetComponent<Text>().text);
        Assert.False(find("stage3").activeSelf);
        Assert.Equal("selback2_2", find("stage6").GetComponent<Image>().sprite.name);
        Assert.False(find("stage21").activeSelf);

        // The down and up buttons start the two scroll animations on the button canvas.
        run("SelectStage onDownBtn");
        Assert.Equal("scrollAct1", anim("btnCanvas"));
        run("SelectStage onUpBtn");
        Assert.Equal("scrollAct2", anim("btnCanvas"));

        // Once the tap on stage 2 starts the fade, the later taps on stage 1 and back are ignored,
        // so stage 2 is kept and the scene waits for endFadeIn.
        run("SelectStage onStageBtn 2", "SelectStage onStageBtn 1", "SelectStage onBackBtn1");
        Assert.Equal(2, app.selectStageNo);
        Assert.Equal("fadeOut", anim("fadeView"));
        run("fadeView endFadeIn");
        Assert.Equal("GameScene", SceneManager.activeScene);
        Assert.Equal(2, GameCommon.m_instance.nowMapNo);

        go("SelectStageScene");
        // Stage 1 leads to story 1 instead of the game.
        run("SelectStage onStageBtn 1", "fadeView endFadeIn");
        Assert.Equal("StoryTextScene", SceneManager.activeScene);
        Assert.Equal(1, app.storyTextNo);

        go("SelectStageScene");
        // With no stage tapped, back returns home at once.
        run("SelectStage onBackBtn1");
        Assert.Equal("HomeScene", SceneManager.activeScene);
    }

    [Fact]
    public void StoryText_ShowsLetterByLetter_TapWaitsForPage_EndLeadsToGame() {
        string firstPage = app.xmlDataManager.story_text_list[0][0];
        string secondPage = app.xmlDataManager.story_text_list[0][1];
        app.storyTextNo = 1;
        go("StoryTextScene");
        // Two frames show one letter and a third frame adds none, so letters advance more slowly
        // than one per frame.
        run("frames 2");
        Assert.Equal(firstPage.Substring(0, 1), text("mesText"));
        run("frames 1");
        Assert.Equal(firstPage.Substring(0, 1), text("mesText"));
        // A tap while the page is still appearing does not turn it; only the tap after the full
        // page brings the second page.
        run("back OnMouseDown", "frames 100");
        Assert.Equal(firstPage, text("mesText"));
        run("back OnMouseDown", "frames 2");
        Assert.Equal(secondPage.Substring(0, 1), text("mesText"));
        // Story 1 has two pages, since the tap after the second full page leaves for the game.
        run("frames 100", "back OnMouseDown");
        Assert.Equal("GameScene", SceneManager.activeScene);
    }

    [Fact]
    public void StartCount_ShowsMapDay_EndOrTapStartsPlay() {
        go("GameScene");
        Assert.Equal("1日目", text("startText"));
        Assert.Equal("dayAnimeNon", anim("startText"));
        Assert.Equal(DefinesCommon.STAT_PLAY_OTHERVIEW, GameCommon.m_instance.gameStatus);
        run("startText playSe");
        Assert.Equal("clock02", audioSources()[1].lastOneShot.name);
        // The animation's endAnime event starts walking and removes the StartCount object.
        run("startText endAnime");
        Assert.Equal(DefinesCommon.STAT_PLAY_WALK, GameCommon.m_instance.gameStatus);
        Assert.Null(find("StartCount"));

        // Stage 1 shows dayAnimeNon while stage 25 shows dayAnime2, so the day animation depends
        // on the stage number.
        app.selectStageNo = 25;
        go("GameScene");
        Assert.Equal("25日目", text("startText"));
        Assert.Equal("dayAnime2", anim("startText"));
        // Tapping the start count's back skips to walking without waiting for endAnime.
        run("StartCount onTouchBack");
        Assert.Equal(DefinesCommon.STAT_PLAY_WALK, GameCommon.m_instance.gameStatus);
    }

    [Fact]
    public void Events_RunTheirDataRows_CountsHintAndClearSaved() {
        go("GameScene");
        GameCommon game = GameCommon.m_instance;
        // Checks made before the start count ends are ignored and leave no event data.
        run("Game checkEvent 1 0");
        Assert.Null(game.event_data);
        // The first checkEvent 1 0 runs row 0 and plays e_se1; checking again moves event_count to
        // 1.
        run("StartCount onTouchBack", "Game checkEvent 1 0");
        Assert.Equal(0, game.event_data.event_count);
        Assert.Equal("e_se1", audioSources()[1].lastOneShot.name);
        run("Game checkEvent 1 0");
        Assert.Equal(1, game.event_data.event_count);

        // checkEvent 2 1 reaches event 1 without opening a hint, while 2 0 opens the hint view and
        // puts play in the event status.
        run("Game checkEvent 2 1");
        Assert.Equal(1, game.event_data.event_no);
        run("Game checkEvent 2 0");
        Assert.Equal("hint_parts1", find("hintSprite").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(DefinesCommon.STAT_PLAY_EVENT, game.gameStatus);
        run("Game checkEvent 3 4");
        Assert.Equal(2, game.event_data.event_no);
        run("closeBtn OnMouseDown");
        Assert.Equal(DefinesCommon.STAT_PLAY_WALK, game.gameStatus);
        Assert.Null(find("HintView"));

        // After the hint is closed, checking the door again brings event_count to 1, saves stage 1
        // as cleared and stage 2 as appeared, and puts play in the other-view status.
        run("Game checkEvent 3 4");
        Assert.Equal(1, game.event_data.event_count);
        Assert.Equal(DefinesCommon.STAT_PLAY_OTHERVIEW, game.gameStatus);
        EventSaveDataManager loaded = new EventSaveDataManager();
        loaded.initData();
        Assert.Equal(2, loaded.getStageFlag(1));
        Assert.Equal(1, loaded.getStageFlag(2));
    }

    [Fact]
    public void StageChange_ShowsNextStage_TapAfterFadeInLoadsIt() {
        // ステージ1でヒントを見てから扉を調べる
        go("GameScene");
        // These steps match the events test and end with the stage change view for the next stage.
        run("StartCount onTouchBack", "Game checkEvent 2 0", "closeBtn OnMouseDown", "Game checkEvent 3 4");
        Assert.Equal("2F", find("StageChange").transform.FindChild("mesText").gameObject.GetComponent<Text>().text);
        Assert.Equal("cImageAct1", anim("imgSprite"));
        Assert.False(audioSources()[0].isPlaying);
        // A tap before endFadeIn leaves the view and the map unchanged; only a tap after the fade
        // loads map 2.
        run("StageChange onTouchBack");
        Assert.NotNull(find("StageChange"));
        Assert.Equal(1, GameCommon.m_instance.nowMapNo);
        run("fadeView endFadeIn", "StageChange onTouchBack");
        Assert.Equal(2, GameCommon.m_instance.nowMapNo);
        Assert.Equal("2日目", text("startText"));
    }

    [Fact]
    public void Ending_StoryTwoUnlessEverySecretFloorCleared() {
        // Story 2 plays and ends at NormalEndScene unless stages 3, 6, 9, 12, 15 and 18 are all
        // cleared, in which case story 3 plays and leads to map 21.
        app.selectStageNo = 20;
        go("GameScene");
        run("StartCount onTouchBack", "Game checkEvent 1 4");
        Assert.Equal("StoryTextScene", SceneManager.activeScene);
        Assert.Equal(2, app.storyTextNo);
        readStory();
        Assert.Equal("NormalEndScene", SceneManager.activeScene);

        foreach (int stage_no in new[] { 3, 6, 9, 12, 15, 18 }) {
            app.eventSaveDataManager.modStageClearFlag(stage_no);
        }
        app.selectStageNo = 20;
        go("GameScene");
        run("StartCount onTouchBack", "Game checkEvent 1 4");
        Assert.Equal(3, app.storyTextNo);
        readStory();
        Assert.Equal("GameScene", SceneManager.activeScene);
        Assert.Equal(21, GameCommon.m_instance.nowMapNo);
        Assert.Equal("21日目", text("startText"));
    }

    [Fact]
    public void ItemWatch_TappedItemOpensWithItsPicture() {
        go("GameScene");
        // With nothing picked up yet, tapping slot 0 opens no view.
        run("StartCount onTouchBack", "ItemBar onItemBtn 0");
        Assert.Null(find("ItemWatch"));
        // checkEvent 1 4 puts an item in slot 0, so the same tap now opens ItemWatch, which the
        // item bar keeps as itemWatchView.
        run("Game checkEvent 1 4", "ItemBar onItemBtn 0");
        Assert.Equal("item_parts1", find("itemSprite").GetComponent<Image>().sprite.name);
        Assert.Same(find("ItemWatch"), GameCommon.m_instance.itemBar.itemWatchView);
        Assert.Equal(DefinesCommon.STAT_PLAY_ITEMVIEW, GameCommon.m_instance.gameStatus);
        run("ItemWatch onCloseBtn");
        Assert.Equal(DefinesCommon.STAT_PLAY_WALK, GameCommon.m_instance.gameStatus);
        Assert.Null(find("ItemWatch"));
    }
}

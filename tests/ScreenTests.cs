/*
 * Tests for the scripts on the screens around the play level. Each test builds its scene through
 * Make, Rendered or Button, drives it with Host.Frame or Run while setting the static Input
 * fields, and then checks Host.LevelAsked, PlayerPrefs, textures, renderers or active flags.
 * Buttons sit at screen x 100 unless moved to 300, so Click and Tap with the same x land on them.
 * Since the base constructor clears everything, any PlayerPrefs a test needs are set before the
 * scene is built.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

// Jobs 1 to 12 and 26: the screens around the play level.
public class ScreenTests : SceneTest
{
    [Fact]
    public void LoadingLoadsLevel2()
    {
        Make("loading").AddComponent<LoadingCode>();
        // One frame is enough: the loading script asks for level 2 during its first frame.
        Host.Frame(Step);
        Assert.Equal(2, Host.LevelAsked);
    }

    [Fact]
    public void SplashGrowsItsBarEachSecondAndLoadsTheMenuAfter10Seconds()
    {
        timer_move timer = Make("splash").AddComponent<timer_move>();
        timer.TimeBar = Make("bar").AddComponent<Scrollbar>();
        // At 0.02 s a frame, 3.5 s is 175 frames. A bar of 0.3 then means three whole seconds have
        // each added 0.1.
        Run(3.5f);
        Assert.Equal(0.3f, timer.TimeBar.size, 3);
        // This brings the total to 9.9 s, just short of the 10 s mark. The 0.2 s that follows
        // crosses it, so only then is level 1 asked for.
        Run(6.4f);
        Assert.Null(Host.LevelAsked);
        Run(0.2f);
        Assert.Equal(1, Host.LevelAsked);
    }

    [Fact]
    public void PlayNowShowsHoverOnceAndLoadsByHelpCalled()
    {
        GameObject button = Button("playnow_code");
        Input.mousePosition = new Vector3(110, 110, 0);
        // Five frames of hovering play exactly one sound, so the hover sound starts once rather
        // than every frame.
        Run(0.1f);
        Assert.Equal("PressedButton", button.GetComponent<GUITexture>().texture.name);
        Assert.Single(button.audio.played);
        Input.mousePosition = Vector3.zero;
        Host.Frame(Step);
        Assert.Equal("NormalButton", button.GetComponent<GUITexture>().texture.name);
        // With no HelpCalled stored, PlayNow loads level 1. Once help has been seen, it loads 7
        // and also sets FirstTime back to 0.
        Click();
        Assert.Equal(1, Host.LevelAsked);
        PlayerPrefs.SetInt("HelpCalled", 1);
        PlayerPrefs.SetInt("FirstTime", 1);
        Click();
        Assert.Equal(7, Host.LevelAsked);
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTime"));
    }

    [Theory]
    [InlineData("optionbutton_code", 8)]
    [InlineData("mediaButtonCode", 5)]
    [InlineData("credits_script", 12)]
    [InlineData("MediaMenuBack", 1)]
    public void MenuButtonLoadsItsLevelByClickOrByATouchThatBeginsOnIt(string script, int level)
    {
        GameObject button = Button(script);
        Host.Frame(Step);
        // A touch that is only moving over the button must not trigger it; only the phase Began
        // counts.
        Input.touches = new[] { new Touch { position = new Vector2(110, 110), phase = TouchPhase.Moved } };
        Host.Frame(Step);
        Assert.Null(Host.LevelAsked);
        Input.touches = new[] { new Touch { position = new Vector2(110, 110), phase = TouchPhase.Began } };
        Host.Frame(Step);
        Assert.Equal(level, Host.LevelAsked);
        // Host.Frame does not stop on an asked level the way Run does. Resetting here makes the
        // last assertion prove that the mouse click asked again.
        Host.LevelAsked = null;
        Input.mousePosition = new Vector3(110, 110, 0);
        Host.Frame(Step);
        Assert.Equal("PressedButton", button.GetComponent<GUITexture>().texture.name);
        Assert.Equal("OverSound", button.audio.played.Last().name);
        Click();
        Assert.Equal(level, Host.LevelAsked);
    }

    static GameObject Intro(out StoryTell voice, out Material[] pictures)
    {
        // The renderer starts on picture 0, and the intro script gets pictures 1 to 4. The voice
        // object holds five clips.
        GameObject picture = Rendered("intro");
        Intro_control intro = picture.AddComponent<Intro_control>();
        pictures = Blanks<Material>("intro0", 5);
        picture.renderer.material = pictures[0];
        intro.intro02 = pictures[1];
        intro.intro03 = pictures[2];
        intro.intro04 = pictures[3];
        intro.intro05 = pictures[4];
        intro.StoryVoz = Make("voice");
        intro.StoryVoz.AddComponent<AudioSource>();
        voice = intro.StoryVoz.AddComponent<StoryTell>();
        voice.Story = Blanks<AudioClip>("story", 5);
        return picture;
    }

    [Fact]
    public void IntroTellsFiveStepsThenLoadsLevel10AndClearsFirstTime()
    {
        PlayerPrefs.SetInt("FirstTime", 1);
        GameObject picture = Intro(out StoryTell voice, out Material[] pictures);
        // Space is held from the start, but with FirstTime set the intro must not skip.
        Input.keys.Add("space");
        Run(30);
        Assert.Null(Host.LevelAsked);
        // Halfway through, after 30 s, the third picture is on screen.
        Assert.Same(pictures[2], picture.renderer.material);
        Run(45);
        Assert.Equal(10, Host.LevelAsked);
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTime"));
        // Comparing the two sequences checks that all five clips played, in order.
        Assert.Equal(voice.Story, voice.audio.played);
        Assert.Same(pictures[4], picture.renderer.material);
        // The first picture has faded nearly out and the last nearly in.
        Assert.True(pictures[0].color.a < 0.1f && pictures[4].color.a > 0.9f);
    }

    [Fact]
    public void IntroSkipsToLevel7WithSpaceOrA1UnlessFirstTime()
    {
        // The base constructor deleted all PlayerPrefs, so FirstTime reads 0 and one frame with
        // A_1 held skips.
        Intro(out _, out _);
        Input.buttons.Add("A_1");
        Host.Frame(Step);
        Assert.Equal(7, Host.LevelAsked);
    }

    [Fact]
    public void HelpStoresHelpCalledAndEachNextClickMovesOneStep()
    {
        InfoPlay_code info = Make("info").AddComponent<InfoPlay_code>();
        info.wInfoa = Make("infoa");
        info.wInfob = Make("infob");
        info.wInfoa_5 = Make("infoa5");
        info.wBoton1 = Make("boton1");
        info.wBoton2 = Make("boton2");
        Button("InfoNextButton_code").GetComponent<InfoNextButton_code>().InfoPlayObj = info.gameObject;
        Host.Frame(Step);
        // HelpCalled is the value the PlayNow test reads to choose level 7.
        Assert.Equal(1, PlayerPrefs.GetInt("HelpCalled"));
        Click();
        Assert.True(info.wInfoa_5.active && !info.wInfoa.active && !info.wInfob.active && !info.wBoton2.active);
        // The first click shows infoa_5 alone and moves boton1 to x 0.85. The second click swaps
        // in infob and boton2.
        Assert.Equal(0.85f, info.wBoton1.transform.position.x);
        Click();
        Assert.True(info.wInfob.active && info.wBoton2.active && !info.wInfoa_5.active && !info.wBoton1.active);
    }

    [Fact]
    public void ShipSelectShowsTheStoredShipGoesUpToThreeAndTheGameFliesTheChoice()
    {
        PlayerShipSelect select = Make("select").AddComponent<PlayerShipSelect>();
        select.PlayerCube = Rendered("cube");
        select.Ship1 = new Texture { name = "ship1" };
        select.Ship2 = new Texture { name = "ship2" };
        select.Ship3 = new Texture { name = "ship3" };
        Button("NextPlayerCode").GetComponent<NextPlayerCode>().MainControl = select.gameObject;
        Button("PlayerShipButtonCode", 300);
        // No ship is stored, so the first frame shows Ship1.
        Host.Frame(Step);
        Assert.Same(select.Ship1, select.PlayerCube.renderer.material.mainTexture);
        // A tap also reports a mouse click in the same frame, yet the ship rises by one only, from
        // 1 to 2.
        Tap();
        Assert.Equal(2, select.CurrentShip);
        // Two more clicks stop at 3 rather than going past it.
        for (int i = 0; i < 2; i++) Click();
        Assert.Equal(3, select.CurrentShip);
        Assert.Same(select.Ship3, select.PlayerCube.renderer.material.mainTexture);
        Click(300);
        Assert.Equal(3, Host.LevelAsked);
        Host.Clear();
        // Only the scene is reset here. The 120 health of the built player holds only if the
        // choice of ship 3 outlives that reset.
        GameObject player = Program.BuildLevel();
        Host.Frame(Step);
        Assert.Equal(120, player.GetComponent<shiphealth>().PlayerHealth);
    }

    static void OptionsScene()
    {
        // These controls are found by name, so the names must stay as written. Note that the
        // toggle is named Antialias while the stored key is AntiAlias.
        Make("SoundVolume").AddComponent<Slider>();
        Make("SoundInfo").AddComponent<Text>();
        Make("MusicVolume").AddComponent<Slider>();
        Make("MusicInfo").AddComponent<Text>();
        Make("Antialias").AddComponent<Toggle>();
    }

    [Fact]
    public void OptionsShowTheSavedSettingsAndStartStoresThem()
    {
        PlayerPrefs.SetInt("SoundVolume", 40);
        PlayerPrefs.SetInt("MusicVolume", 70);
        PlayerPrefs.SetInt("AntiAlias", 1);
        OptionsScene();
        Make("options").AddComponent<options_script>();
        GameObject start = Button("UpdateOptions_script");
        start.AddComponent<MusicChange>();
        Host.Frame(Step);
        Assert.Equal(70, GameObject.Find("MusicVolume").GetComponent<Slider>().value);
        // The label has two spaces before the number.
        Assert.Equal("Sound volume  40%", GameObject.Find("SoundInfo").GetComponent<Text>().text);
        Assert.True(GameObject.Find("Antialias").GetComponent<Toggle>().isOn);
        GameObject.Find("MusicVolume").GetComponent<Slider>().value = 55.7f;
        // The slider value 55.7 shows as 55% and is later stored as 55, so the value is cut, not
        // rounded.
        start.SendMessage("ChangingMusic", 55.7f);
        Assert.Equal("Music volume  55%", GameObject.Find("MusicInfo").GetComponent<Text>().text);
        GameObject.Find("Antialias").GetComponent<Toggle>().isOn = false;
        // Clicking Start stores the controls' current values and then loads level 1.
        Click();
        Assert.Equal(1, Host.LevelAsked);
        Assert.Equal(55, PlayerPrefs.GetInt("MusicVolume"));
        Assert.Equal(0, PlayerPrefs.GetInt("AntiAlias"));
    }

    [Fact]
    public void ChangeSettingsStoresTheControlsAndLoadsTheMenu()
    {
        OptionsScene();
        GameObject.Find("SoundVolume").GetComponent<Slider>().value = 30;
        GameObject.Find("Antialias").GetComponent<Toggle>().isOn = true;
        // Called directly with no frame run, ChangeSettings stores the slider and the toggle and
        // asks for level 1 at once.
        Make("settings").AddComponent<UpdateSettings>().ChangeSettings();
        Assert.Equal(30, PlayerPrefs.GetInt("SoundVolume"));
        Assert.Equal(1, PlayerPrefs.GetInt("AntiAlias"));
        Assert.Equal(1, Host.LevelAsked);
    }

    [Fact]
    public void BackgroundMusicPlaysAtTheStoredVolume()
    {
        PlayerPrefs.SetInt("MusicVolume", 40);
        GameObject music = Make("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<backgroundmusic_volume>();
        Host.Frame(Step);
        // The stored percentage becomes a volume from 0 to 1, so 40 gives 0.4.
        Assert.Equal(0.4f, music.audio.volume, 3);
    }

    [Fact]
    public void GalleryShowsOneEntryStopsAtTheEndsAndTurnsTheShownOne()
    {
        GameObject gallery = Make("gallery");
        GameObject[] entries = { Rendered("hero1"), Rendered("hero2"), Rendered("hero3") };
        // A child renderer on the third entry checks that an entry is shown or hidden together
        // with its children.
        Rendered("part", entries[2]);
        MediaActivator media = gallery.AddComponent<MediaActivator>();
        media.MediaShow = entries;
        HorizontalRotation turn = gallery.AddComponent<HorizontalRotation>();
        turn.MediaShow = entries;
        turn.bRight = true;
        Run(1);
        Assert.Equal(new[] { true, false, false }, entries.Select(e => e.renderer.enabled));
        // With bRight set, one second turns the shown entry to z 35 degrees.
        Assert.Equal(35, entries[0].transform.rotation.eulerAngles.z, 2);
        for (int i = 0; i < 3; i++) media.NextUnlockObject();
        // Three Next calls from the first entry stop at the third. The four flags are hero1,
        // hero2, hero3 and the child part.
        Assert.Equal(new[] { false, false, true, true }, entries.SelectMany(e => e.GetComponentsInChildren<Renderer>()).Select(r => r.enabled));
        for (int i = 0; i < 3; i++) media.PreviousUnlockObject();
        // HeroShow counts from 1, so it reads 1 when the first entry is shown.
        Assert.Equal(1, media.HeroShow);
        Assert.True(entries[0].renderer.enabled);
    }

    [Fact]
    public void DraggedObjectFollowsTheMouseAndChangesColourUnderTheCursor()
    {
        GameObject box = Rendered("box");
        box.AddComponent<DragTransform>();
        Host.Frame(Step);
        box.SendMessage("OnMouseEnter");
        Assert.Equal(Color.blue, box.renderer.material.color);
        box.SendMessage("OnMouseExit");
        // Leaving restores a colour whose red channel is 1.
        Assert.Equal(1, box.renderer.material.color.r);
        Input.mousePosition = new Vector3(100, 100, 0);
        Input.mouseHeld = true;
        box.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(150, 200, 0);
        Host.Frame(Step);
        // Dragging by 50 and 100 pixels ends with the box at (1, 2, 0).
        Assert.Equal(new Vector3(1, 2, 0), box.transform.position);
        Input.mouseHeld = false;
        Run(0.04f);
        Input.mousePosition = Vector3.zero;
        Host.Frame(Step);
        // After release, moving the mouse no longer moves the box.
        Assert.Equal(new Vector3(1, 2, 0), box.transform.position);
    }

    [Fact]
    public void EncyclopediaSlidesWrapBetween23And1()
    {
        enciclopedia_script book = Make("book").AddComponent<enciclopedia_script>();
        book.slides = Blanks<Texture>("slide", 23);
        book.fondo = Rendered("fondo");
        Button("NextShowCode").GetComponent<NextShowCode>().MainControl = book.gameObject;
        Host.Frame(Step);
        // Slides are indexed 0 to 22, and the first frame shows index 0.
        Assert.Same(book.slides[0], book.fondo.renderer.material.mainTexture);
        book.PreviousItem();
        // Going back from the first slide wraps to the last, and going forward from the last wraps
        // to the first.
        Assert.Same(book.slides[22], book.fondo.renderer.material.mainTexture);
        Tap();
        Assert.Same(book.slides[0], book.fondo.renderer.material.mainTexture);
        Click();
        Assert.Same(book.slides[1], book.fondo.renderer.material.mainTexture);
    }

    [Fact]
    public void CreditsPageFrom1To6WithTheArrowsHiddenAtTheEnds()
    {
        credits_control_script credits = Make("credits").AddComponent<credits_control_script>();
        GameObject[] teams = Enumerable.Range(1, 6).Select(i => Make("team" + i)).ToArray();
        // The six team fields are set by name, wTeam1 to wTeam6.
        for (int i = 0; i < 6; i++) typeof(credits_control_script).GetField("wTeam" + (i + 1)).SetValue(credits, teams[i]);
        credits.izquierda = Make("left");
        credits.derecha = Make("right");
        Button("credits_next").GetComponent<credits_next>().MainControl = credits.gameObject;
        Button("credits_prev", 300).GetComponent<credits_prev>().MainControl = credits.gameObject;
        Host.Frame(Step);
        Assert.False(credits.izquierda.active);
        Tap();
        Assert.True(teams[1].active && !teams[2].active);
        // From team 2, four clicks reach team 6. The fifth click is ignored, so paging stops at
        // the end.
        for (int i = 0; i < 5; i++) Click();
        Assert.Equal(new[] { false, false, false, false, false, true }, teams.Select(t => t.active));
        // At the last team, the left arrow shows and the right arrow hides.
        Assert.True(credits.izquierda.active && !credits.derecha.active);
        Tap(300);
        Assert.True(teams[4].active && !teams[3].active);
        // From team 5, four clicks reach team 1 and the fifth is ignored.
        for (int i = 0; i < 5; i++) Click(300);
        Assert.Equal(new[] { true, false, false, false, false, false }, teams.Select(t => t.active));
        Assert.True(!credits.izquierda.active && credits.derecha.active);
    }

    [Fact]
    public void BackgroundIsARandomMaterialAtTheSetOpacity()
    {
        OpacityObject background = Rendered("background").AddComponent<OpacityObject>();
        background.BackMat = Blanks<Material>("space", 24);
        background.opacity = 0.5f;
        Host.Frame(Step);
        // The random seed is fixed by the base constructor, but the test only checks that the pick
        // is one of the 24 materials.
        Assert.Contains(background.renderer.material, background.BackMat);
        Assert.Equal(0.5f, background.renderer.material.color.a);
    }

    [Fact]
    public void PauseControlIsHiddenAtStart()
    {
        GameObject pause = Make("pause");
        pause.AddComponent<GUITexture>();
        pause.AddComponent<PauseTouch>();
        Host.Frame(Step);
        // The pause object deactivates itself on its first frame.
        Assert.False(pause.active);
    }
}

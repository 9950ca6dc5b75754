/*
 * One short test for each job that the scripts do, on the example's scene as the start builds
 * it, with the rules and error paths that each job rests on beside it. The engine's state is
 * static, so the scene is cleared between tests and they never run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using BeatEmUpTemplate2D;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene through Program.BuildScene or a small Load of its own, drives it with
/// EngineHost.Step, Wait and the Press helpers, and checks objects by name.
/// </summary>
public class JobTests : IDisposable
{
    /// <summary>
    /// The warning and error asserts search this text for a message with its "Warning: " or "Error:
    /// " prefix.
    /// </summary>
    private readonly StringWriter log = new StringWriter();
    /// <summary>
    /// GetTempFileName creates a fresh empty file for each test, so saved choices start blank and
    /// only live for that test.
    /// </summary>
    private readonly string prefs = Path.GetTempFileName();

    public JobTests()
    {
        // The language and fullscreen tests expect a saved choice to come back after
        // EngineHost.Reset, so this path has to stay the same through every reload within one
        // test.
        EngineHost.prefsPath = prefs;
        EngineHost.Reset();
        // From here on, console output lands in log.
        Console.SetOut(log);
    }

    public void Dispose()
    {
        // Reset runs before the file is deleted, so the file is gone once the scene is cleared.
        EngineHost.Reset();
        File.Delete(prefs);
    }

    [Fact]
    public void LanguageButtonRelabelsAndTheChoiceIsRestored()
    {
        // With nothing saved, the title starts in English.
        Scene();
        Assert.Equal("Play", Get<TMP_Text>("Title").text);
        Get<LanguageButton>("LanguageButtons").SetPortuguese();
        Assert.Equal("Jogar", Get<TMP_Text>("Title").text);
        // Both text kinds follow the choice, the TextMeshPro title and the UI Text subtitle.
        Assert.Equal("Opções", Get<Text>("Subtitle").text);

        // Rebuilding after a Reset shows the Portuguese label at once, so the choice was saved to
        // prefs rather than kept in the scene.
        EngineHost.Reset();
        Scene();
        Assert.Equal("Jogar", Get<TMP_Text>("Title").text);

        Get<LanguageText>("Title").key = "menu_credits";
        Get<LanguageButton>("LanguageButtons").SetKorean();
        // After the switch to Korean, the title shows its key, "menu_credits", as its text.
        Assert.Equal("menu_credits", Get<TMP_Text>("Title").text);
    }

    [Fact]
    public void PauseKeyTogglesThePauseMenuAndTime()
    {
        Scene();
        // Press marks a control for frameCount + 1, so the key only counts as pressed this frame
        // during the Step that follows.
        EngineHost.PressKey("escape");
        EngineHost.Step();
        Assert.True(Find("Pause").activeSelf);
        Assert.False(Find("HUD").activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // The gamepad's start button closes the pause menu again and restores the HUD and time
        // scale 1.
        EngineHost.PressPad("startButton");
        EngineHost.Step();
        Assert.False(Find("Pause").activeSelf);
        Assert.True(Find("HUD").activeSelf);
        Assert.Equal(1f, Time.timeScale);

        UIManager ui = Get<UIManager>("UIManager");
        // Showing another menu leaves the HUD up and does not open Pause.
        ui.ShowMenu("Credits");
        Assert.True(Find("HUD").activeSelf);
        Assert.False(Find("Pause").activeSelf);
        ui.QuitGame();
        Assert.True(EngineHost.quitRequested);
    }

    [Fact]
    public void TutorialWindowFreezesPlayUntilItCloses()
    {
        Scene();
        Find("Enemy2").SetActive(false);
        Rigidbody2D playerBody = Get<Rigidbody2D>("Player");
        // A kinematic player with a set velocity gives a value that the freeze must leave alone;
        // the later check expects x to still be 3.
        playerBody.isKinematic = true;
        playerBody.velocity = new Vector2(3f, 0f);
        EngineHost.Step();
        // Before the tutorial, one Step is enough for the active enemy to start moving.
        Assert.NotEqual(0f, Get<Rigidbody2D>("Enemy1").velocity.magnitude);

        Find("Tutorial").SetActive(true);
        EngineHost.PressKey("escape");
        EngineHost.Step();
        Assert.Equal(0f, Get<Rigidbody2D>("Enemy1").velocity.magnitude);
        Assert.Equal(3f, playerBody.velocity.x);
        Assert.False(Get<EnemyBehaviour>("Enemy1").AI_Active);
        // Enemy2 was set inactive before the tutorial opened, yet it ends with its AI off too.
        Assert.False(Get<EnemyBehaviour>("Enemy2").AI_Active);
        Assert.Equal(0f, Time.timeScale);
        // Escape while the tutorial is open does not bring up the pause menu.
        Assert.False(Find("Pause").activeSelf);

        Get<TutorialWindow>("Tutorial").CloseWindow();
        // Closing the window turns Enemy2's AI on as well, and pausing with escape works again.
        Assert.True(Get<EnemyBehaviour>("Enemy2").AI_Active);
        Assert.Equal(1f, Time.timeScale);
        EngineHost.PressKey("escape");
        EngineHost.Step();
        Assert.True(Find("Pause").activeSelf);
    }

    [Fact]
    public void GameOverScreenSetsOnlyThePlayerInactiveAfterItsDelay()
    {
        EngineHost.Load(() =>
        {
            Program.BuildScene();
            // Enemy1 gets a StateMachine only so the last assert can show the game-over screen
            // leaves it alone, with its state still null.
            Find("Enemy1").AddComponent<StateMachine>();
        });
        EngineHost.Step();
        // A nonzero velocity lets the assert below see it zeroed.
        Get<Rigidbody2D>("Player").velocity = new Vector2(1f, 1f);

        Find("GameOver").SetActive(true);
        // The waits of 2.9 s and then 0.2 s bracket the delay: the player's state is still null
        // just short of 3 s and has become PlayerInActive by 3.1 s.
        EngineHost.Wait(2.9f);
        Assert.Null(Get<StateMachine>("Player").currentState);
        EngineHost.Wait(0.2f);
        Assert.IsType<PlayerInActive>(Get<StateMachine>("Player").currentState);
        Assert.Equal(0f, Get<Rigidbody2D>("Player").velocity.magnitude);
        Assert.Null(Get<StateMachine>("Enemy1").currentState);
    }

    [Fact]
    public void SoundsPlayByNameWithCooldownAndOneShotsGo()
    {
        Scene();
        GameObject music = Find("Music");
        Assert.Equal(Find("MusicStart").transform, music.transform.parent);
        Assert.True(music.GetComponent<AudioSource>().loop);

        AudioAnimationTrigger trigger = Get<AudioAnimationTrigger>("Player");
        trigger.PlaySoundFromAnimation("Punch");
        trigger.PlaySoundFromAnimation("Punch");
        trigger.PlaySoundFromAnimation("Kick");
        // Assert.Single shows the second "Punch" call, in the same frame as the first, made no
        // second sound object.
        AudioSource punch = Assert.Single(EngineHost.Objects, g => g.name == "Punch").GetComponent<AudioSource>();
        Assert.Contains(punch.clip.name, new[] { "punch_a", "punch_b" });
        // Volume and pitch are checked within 0.9 to 1.1, not as exact values.
        Assert.InRange(punch.volume, 0.9f, 1.1f);
        Assert.InRange(punch.pitch, 0.9f, 1.1f);
        Assert.DoesNotContain(EngineHost.Objects, g => g.name == "Kick");
        // A name with no sound makes no object and only logs this warning.
        Assert.Contains("Warning: AudioController: nenhum som chamado 'Kick'", log.ToString());

        // After 61 s the one-shot "Punch" object has been destroyed, while the looping music still
        // exists.
        EngineHost.Wait(61f);
        Assert.DoesNotContain(EngineHost.Objects, g => g.name == "Punch");
        // This uses Object's implicit bool, which is false once an object is destroyed.
        Assert.True(music);
    }

    [Fact]
    public void MusicFadesOnceEveryListedEnemyHasDied()
    {
        Scene();
        AudioSource music = Get<AudioSource>("Music");
        // The player's death does not count: with Enemy2 still alive, the volume stays at 0.8
        // after 2.5 s.
        Get<HealthSystem>("Player").SubtractHealth(100);
        Get<HealthSystem>("Enemy1").SubtractHealth(100);
        EngineHost.Wait(2.5f);
        Assert.Equal(0.8f, music.volume);

        Get<HealthSystem>("Enemy2").SubtractHealth(100);
        EngineHost.Wait(2.5f);
        // Once Enemy2, the last listed enemy, dies, 2.5 s later the volume has reached 0.
        Assert.Equal(0f, music.volume);
    }

    [Fact]
    public void ExitAppearsInScaledTimeAfterAllEnemiesDie()
    {
        Scene();
        Get<HealthSystem>("Enemy1").SubtractHealth(100);
        EngineHost.Wait(2.5f);
        // One dead enemy out of two does not show the exit.
        Assert.False(Find("Exit").activeSelf);

        Get<HealthSystem>("Enemy2").SubtractHealth(100);
        // With a delay of 2, the exit stays hidden for 3 s with time stopped and shows within 2.1
        // s at normal speed.
        AppearsOnlyInScaledTime("Exit", 2f);
    }

    [Fact]
    public void AchievementIsStoredOnlyWithSteamAndAValidId()
    {
        Scene();
        // A normal start with Steam running stores ACH_FIRST_START.
        Assert.Contains("ACH_FIRST_START", SteamUserStats.stored);

        EngineHost.Reset();
        // With Steam running, an empty ID is refused by SetAchievement, so nothing is stored and
        // an error is logged.
        Achievement(true, "");
        Assert.Empty(SteamUserStats.stored);
        Assert.Contains("Error: Falha ao desbloquear conquista", log.ToString());

        EngineHost.Reset();
        // Without a SteamManager object, even a valid ID stores nothing and a warning is logged.
        Achievement(false, "ACH_FIRST_START");
        Assert.Empty(SteamUserStats.stored);
        Assert.Contains("Warning: Steamworks não inicializado.", log.ToString());
    }

    [Fact]
    public void ButtonPromptFollowsTheLastDeviceUsed()
    {
        Scene();
        Image prompt = Get<Image>("Prompt");
        Assert.Equal("keyboard_escape", prompt.sprite.name);
        // A stick pushed to 0.2 leaves the keyboard prompt in place.
        EngineHost.PressPad("leftStick", 0.2f);
        EngineHost.Step();
        Assert.Equal("keyboard_escape", prompt.sprite.name);
        // A gamepad button switches the prompt to the gamepad sprite, and a keyboard key switches
        // it back.
        EngineHost.PressPad("buttonSouth");
        EngineHost.Step();
        Assert.Equal("gamepad_start", prompt.sprite.name);
        EngineHost.PressKey("space");
        EngineHost.Step();
        Assert.Equal("keyboard_escape", prompt.sprite.name);
    }

    [Fact]
    public void DelayedButtonAppearsAfterItsScaledWait()
    {
        Scene();
        AppearsOnlyInScaledTime("DelayedButton", 5f);

        EngineHost.Reset();
        // A DelayedButtonActivator with no button wired logs an error on its first Step.
        EngineHost.Load(() => new GameObject("Delayed").AddComponent<DelayedButtonActivator>());
        EngineHost.Step();
        Assert.Contains("Error: ERRO: Você esqueceu de arrastar o botão", log.ToString());
    }

    [Fact]
    public void DropdownSampleWritesBothSelectionsOrAnError()
    {
        Scene();
        DropdownSample sample = Get<DropdownSample>("Dropdowns");
        // Pressed before any selection, the button writes an error into the label.
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", Get<TMP_Text>("DropdownLabel").text);
        Get<TMP_Dropdown>("DropdownA").value = 2;
        Get<TMP_Dropdown>("DropdownB").value = 0;
        sample.OnButtonClick();
        // The two values are joined as "A - B" on a second line, so A = 2 and B = 0 give "2 - 0".
        Assert.Equal("Selected values:\n2 - 0", Get<TMP_Text>("DropdownLabel").text);
    }

    [Fact]
    public void WindowOpensAndStaysAtSixteenByNine()
    {
        // A 1280 x 1024 monitor gives a 1024 x 576 window, since 1024 / 16 x 9 = 576.
        EngineHost.monitor = new Resolution { width = 1280, height = 1024 };
        Scene();
        Assert.Equal((1024, 576), (Screen.width, Screen.height));

        Toggle toggle = Get<Toggle>("Fullscreen");
        // Setting isOn raises onValueChanged in the Toggle, so the scene's listener leaves
        // fullscreen here.
        toggle.isOn = false;
        // After a resize to 1600 x 730, the next Step sets the height back to 1600 / 16 x 9 = 900.
        EngineHost.Resize(1600, 730);
        EngineHost.Step();
        Assert.Equal((1600, 900), (Screen.width, Screen.height));

        EngineHost.monitor = new Resolution { width = 2560, height = 1080 };
        toggle.isOn = true;
        // On a 2560 x 1080 monitor, fullscreen is sized from the height: 1080 x 16 / 9 = 1920.
        Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void FullscreenChoiceIsSavedAndRestored()
    {
        Scene();
        // With nothing saved, the toggle starts on and the screen is fullscreen.
        Assert.True(Get<Toggle>("Fullscreen").isOn);
        Assert.True(Screen.fullScreen);
        Get<Toggle>("Fullscreen").isOn = false;

        EngineHost.Reset();
        Scene();
        // After the reload, the toggle and Screen.fullScreen both come back off.
        Assert.False(Get<Toggle>("Fullscreen").isOn);
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void GalleryShowsOneAnimationAndUnlocksAfterEnoughDifferentOnes()
    {
        Scene();
        HUDAnimationController gallery = Get<HUDAnimationController>("Gallery");
        gallery.ActivateAnimation(2);
        // Repeating an index counts once, so one distinct animation does not unlock the special
        // button.
        gallery.ActivateAnimation(2);
        Assert.False(Get<Button>("SpecialButton").interactable);
        Assert.False(Get<Animator>("SpecialButton").enabled);

        gallery.ActivateAnimation(1);
        Assert.True(Get<Button>("SpecialButton").interactable);
        Assert.True(Get<Animator>("SpecialButton").enabled);
        // Only the last chosen sprite, index 1 of the four, stays active.
        Assert.Equal(new[] { false, true, false, false }, gallery.animatedSprites.Select(g => g.activeSelf));

        gallery.ActivateAnimation(9);
        Assert.Contains("Warning: Índice de animação inválido: 9", log.ToString());

        EngineHost.Reset();
        EngineHost.Load(Program.BuildScene);
        // This is set between Load and the first Step; AddComponent does not wake scripts while
        // EngineHost.loading, so the value is in place before they run, and with 1 the button is
        // already interactable after that Step.
        Get<HUDAnimationController>("Gallery").quantidadeParaDesbloquear = 1;
        EngineHost.Step();
        Assert.True(Get<Button>("SpecialButton").interactable);
    }

    [Fact]
    public void GameSpeedIsSetRefusesNegativesAndIsRestored()
    {
        Scene();
        TimeController controller = Get<TimeController>("TimeController");
        controller.SetTimeScale(0.5f);
        // A negative speed is refused: the earlier 0.5 stays and a warning is logged.
        controller.SetTimeScale(-1f);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Contains("Warning: Não é possível usar uma velocidade negativa.", log.ToString());

        // Destroying the controller's object sets the time scale back to 1.
        UnityEngine.Object.Destroy(controller.gameObject);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TextTypesItselfInRealTimeAndCanBeShownAtOnce()
    {
        Scene();
        TMP_Text text = Get<TMP_Text>("Typewriter");
        // With time stopped, the text still advances, so typing runs in real time.
        Time.timeScale = 0f;
        EngineHost.Wait(0.3f);
        Assert.InRange(text.maxVisibleCharacters, 1, 17);
        EngineHost.Wait(1f);
        // When typing finishes, the limit becomes int.MaxValue, not the text's length.
        Assert.Equal(int.MaxValue, text.maxVisibleCharacters);

        TypewriterEffect typewriter = Get<TypewriterEffect>("Typewriter");
        typewriter.ComecarADigitar("Nova frase");
        // Starting a new sentence hides every character at once.
        Assert.Equal(0, text.maxVisibleCharacters);
        typewriter.MostrarTudoInstantaneamente();
        // After MostrarTudoInstantaneamente and a 0.2 s wait, the limit is back at int.MaxValue.
        EngineHost.Wait(0.2f);
        Assert.Equal(int.MaxValue, text.maxVisibleCharacters);
    }

    private static void Scene()
    {
        EngineHost.Load(Program.BuildScene);
        // One Step runs the scripts' first frame, so asserts see the scene as it starts.
        EngineHost.Step();
    }

    private static void Achievement(bool steam, string id)
    {
        EngineHost.Load(() =>
        {
            if (steam) new GameObject("SteamManager").AddComponent<SteamManager>();
            // The scene holds only an optional SteamManager and one AchievementTrigger whose
            // achievementID is wired to id.
            Program.Wire(new GameObject("Achievement").AddComponent<AchievementTrigger>(), "achievementID", id);
        });
        EngineHost.Step();
    }

    /// <summary>
    /// The object stays hidden while time is stopped, then shows once its delay has passed.
    /// </summary>
    private static void AppearsOnlyInScaledTime(string name, float delay)
    {
        Time.timeScale = 0f;
        // The object must stay hidden even after its delay plus 1 s has passed with time stopped.
        EngineHost.Wait(delay + 1f);
        Assert.False(Find(name).activeSelf);
        Time.timeScale = 1f;
        // Back at normal speed, the delay plus 0.1 s is enough for it to show.
        EngineHost.Wait(delay + 0.1f);
        Assert.True(Find(name).activeSelf);
    }

    /// <summary>
    /// This also finds inactive objects, unlike GameObject.Find, which the activeSelf checks on
    /// hidden menus need; First throws when no object has the name.
    /// </summary>
    private static GameObject Find(string name) => EngineHost.Objects.First(g => g.name == name);

    private static T Get<T>(string name) => Find(name).GetComponent<T>();
}

/*
 * Checks scene-level, UI and unit components by building game objects by hand, running the engine
 * loop and asserting on what each component changed. Add creates a fresh GameObject carrying one
 * component. Most tests call EngineLoop.Reset, build their objects, then advance with
 * EngineLoop.Run or Frame so the components' start-up and per-frame work has run before the
 * asserts. Job12_UnitComponents instead works on a level loaded through Play.
 */
using System.IO;
using System.Linq;
using RootMotion.Dynamics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
    private static T Add<T>(string name = "Object") where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    [Fact]
    public void Job12_SceneComponents()
    {
        EngineLoop.Reset();
        // Graphics tier and dpi are set for the shadow and drag-threshold checks below, which
        // expect no shadows and a threshold of 16.
        Graphics.activeTier = GraphicsTier.Tier1;
        Screen.dpi = 200;
        Add<ScriptManager>();
        var camera = Add<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        var fps = Add<FpsCounter>();
        fps.DisplayText = fps.gameObject.AddComponent<Text>();
        // Together with the assert below, this expects a 0.5 time scale to yield a fixedDeltaTime
        // of 0.01.
        Add<ConstTimeScale>().TimeScale = 0.5f;
        Add<SetTargetFps>().TargetFps = 30;
        Add<PreventDeviceSuspend>();
        var light = Add<Light>();
        Add<ShadowControl>();
        var eventSystem = Add<EventSystem>();
        eventSystem.gameObject.AddComponent<EventSystemDragScaller>();
        // The two renderers check opposite directions. stored begins with renderer lightmap values
        // that LightmapPrefab must copy into itself. restored begins with LightmapPrefab values
        // that must be applied to its renderer.
        var stored = Add<Renderer>();
        stored.lightmapIndex = 3;
        stored.lightmapScaleOffset = new Vector4(1, 1, 0, 0.5f);
        stored.gameObject.AddComponent<LightmapPrefab>();
        var restored = Add<Renderer>();
        var lightmap = restored.gameObject.AddComponent<LightmapPrefab>();
        lightmap.LightMapIndex = 2;
        lightmap.LightMapScaleOffSet = new Vector4(1, 1, 0, 0.25f);
        var offScreen = Add<SelfDestroyDecorator>();
        // This decorator sits at x 100, out of view of the camera at z -10, and must be destroyed.
        // The one left at the origin must survive.
        offScreen.transform.position = new Vector3(100, 0, 0);
        offScreen.gameObject.AddComponent<Renderer>();
        var onScreen = Add<SelfDestroyDecorator>();
        onScreen.gameObject.AddComponent<Renderer>();
        var particles = Add<ParticleSystem>();
        // A child system checks that the emitter starts and stops the whole hierarchy, not just
        // its own system.
        new GameObject("Child").AddComponent<ParticleSystem>().transform.SetParent(particles.transform);
        var emitter = particles.gameObject.AddComponent<ParticleEmmiterControl>();
        var snap = Add<RectTransform>().gameObject.AddComponent<GuiSnapToObject>();
        snap.SnapTo = new GameObject("Target").transform;
        snap.SnapTo.position = new Vector3(1, 1, 0);
        var layer = Add<DebugLayer>();
        layer.gameObject.layer = 8;
        var anim = Add<TestMecanimAnim>();
        anim.gameObject.AddComponent<Animator>();
        anim.SpeedRelative = 0.5f;
        anim.Shoot = true;
        anim.WeaponEnumType = Assets.Scripts.Enums.MecanimEnums.WeaponEnumType.Bow;
        // Standard error is captured so the "Target reached True" line from AiPathTest can be
        // checked. It is restored after the run.
        var log = new StringWriter();
        var error = System.Console.Error;
        System.Console.SetError(log);
        var aiPath = Add<AIPath>();
        aiPath.target = new GameObject("Goal").transform;
        aiPath.target.position = new Vector3(0.5f, 0, 0);
        aiPath.gameObject.AddComponent<AiPathTest>();
        // The test relies on 1.1 seconds being enough for FpsCounter to report and for the path to
        // reach a goal half a unit away.
        EngineLoop.Run(1.1f);
        System.Console.SetError(error);

        Assert.Equal("Fps 51", fps.DisplayText.text);
        Assert.Equal(0.01f, Time.fixedDeltaTime, 4);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(LightShadows.None, light.shadows);
        Assert.Equal(16, eventSystem.pixelDragThreshold);
        Assert.Equal(3, stored.GetComponent<LightmapPrefab>().LightMapIndex);
        Assert.Equal(2, restored.lightmapIndex);
        Assert.Equal(0.5f, stored.GetComponent<LightmapPrefab>().LightMapScaleOffSet.w);
        Assert.Equal(0.25f, restored.lightmapScaleOffset.w);
        // A destroyed Unity object converts to false, so these two asserts check destruction and
        // survival.
        Assert.False(offScreen);
        Assert.True(onScreen);
        Assert.True(particles.isPlaying && particles.GetComponentsInChildren<ParticleSystem>().All(x => x.isPlaying));
        emitter.Stop();
        Assert.DoesNotContain(particles.GetComponentsInChildren<ParticleSystem>(), x => x.isPlaying);
        // The snapped rect must sit at the target's screen x as computed by this camera.
        Assert.Equal(camera.WorldToScreenPoint(snap.SnapTo.position).x, snap.RectTransform.position.x);
        Assert.True(snap.Visible);
        Assert.Equal(8, layer.DbgLayer);
        // TestMecanimAnim must copy its fields into Animator parameters, and Bow must map to
        // WeaponType_int 2.
        Assert.Equal(0.5f, anim.Animator.GetFloat("Speed_f"));
        Assert.True(anim.Animator.GetBool("Shoot_b"));
        Assert.Equal(2, anim.Animator.GetInteger("WeaponType_int"));
        Assert.Contains("Target reached True", log.ToString());
    }

    [Fact]
    public void Job12_ToggleGravityAndJointComponents()
    {
        EngineLoop.Reset();
        var toggle = Add<Button>().gameObject.AddComponent<ToggleButton>();
        toggle.ToggleImage = toggle.gameObject.AddComponent<Image>();
        toggle.OnSprite = new Sprite();
        toggle.OffSprite = new Sprite();
        var statuses = 0;
        // Counts StatusChanged raises. One click must raise it exactly once.
        toggle.StatusChanged += (x, on) => { statuses++; };
        var planet = new GameObject("Planet").transform;
        var walker = Add<PlayerMachine>();
        walker.transform.position = new Vector3(10, 0, 0);
        var gravity = walker.gameObject.AddComponent<Gravity>();
        // planet is private, so it is set by reflection. The planet stays at the origin, so the
        // walker at (10, 0, 0) must end with its up pointing away from it, along Vector3.right.
        typeof(Gravity).GetField("planet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(gravity, planet);
        var joint = Add<ConfigurableJoint>("Parent");
        joint.gameObject.AddComponent<Rigidbody>();
        var child = Add<RagdollJointConfiguratorHelper>("Child");
        // The helper on a child of a jointed body must lock the parent joint's angularYMotion. It
        // must also add exactly one FixedJoint connected to the parent's Rigidbody.
        child.transform.SetParent(joint.transform);
        EngineLoop.Frame();
        // Null event data works because the stub Button ignores it.
        toggle.Button.OnPointerClick(null);
        EngineLoop.Frame();

        Assert.True(toggle.IsOn);
        Assert.Equal(1, statuses);
        Assert.Equal(toggle.OnSprite, toggle.ToggleImage.sprite);
        Assert.Equal(Vector3.right, walker.Up);
        Assert.Equal(Vector3.right, walker.transform.up);
        Assert.Equal(ConfigurableJointMotion.Locked, joint.angularYMotion);
        Assert.Equal(joint.GetComponent<Rigidbody>(), child.GetComponent<FixedJoint>().connectedBody);
        Assert.Single(child.GetComponents<FixedJoint>());
    }

    [Fact]
    public void Job12_UnitComponents()
    {
        Play.Level(0);
        Play.Place("Spearman", 0, 5);
        EngineLoop.Frame();
        var units = Object.FindObjectsOfType<UnitCore>();
        // The asserts expect FindObjectsOfType to return the red unit first and the blue one
        // second.
        Assert.Equal("Red", units[0].GetComponentInChildren<SkinnedMeshRenderer>().material.name);
        Assert.Equal("Blue", units[1].GetComponentInChildren<SkinnedMeshRenderer>().material.name);

        var weapon = units[0].GetComponentInChildren<WeaponScript>();
        var height = weapon.transform.position.y;
        // A joint break of 500 on the element holding the weapon must drop it. The weapon becomes
        // disabled, loses its Joint, and falls more than 0.5 within half a second.
        weapon.ConnectedRagdollElement.gameObject.SendMessage("OnJointBreak", 500f);
        Host.Wait(0.5f);
        Assert.True(weapon.Disabled);
        Assert.Null(weapon.GetComponent<Joint>());
        Assert.True(weapon.transform.position.y < height - 0.5f);

        weapon = units[1].GetComponentInChildren<WeaponScript>();
        // Damaging the holding element disables the weapon and clears its pin target at once, with
        // no wait.
        weapon.ConnectedRagdollElement.GetComponent<ElementHealth>().TakeDamage(100);
        Assert.True(weapon.Disabled);
        Assert.Null(weapon.WeaponPin.PinTo);
    }

    [Fact]
    public void ScrollableGridPagesAtItsEdges()
    {
        EngineLoop.Reset();
        var grid = Add<ScrollableGrid>();
        grid.NextButton = Add<Button>();
        grid.PrevButton = Add<Button>();
        var elements = Enumerable.Range(0, 25).Select(x => new GameObject().transform).ToList();
        // At 10 per page, 25 elements make pages 0, 1 and 2, and the last page holds 5. Only the
        // first 10 start active, and Prev is disabled on page 0.
        grid.AssignElements(elements);
        Assert.Equal(10, elements.Count(x => x.gameObject.activeSelf));
        Assert.False(grid.PrevButton.interactable);

        // Three calls from page 0 end on page 2, so a call past the last page does nothing.
        grid.ScrollToNext();
        grid.ScrollToNext();
        grid.ScrollToNext();
        Assert.Equal(2, grid.CurrentPage);
        Assert.Equal(5, elements.Count(x => x.gameObject.activeSelf));
        Assert.False(grid.NextButton.interactable);

        // Reassigning one page of 10 while on page 2 keeps the page. None of the 10 show, and Next
        // stays visible but disabled.
        grid.AssignElements(elements.Take(10).ToList());
        Assert.Equal(0, elements.Take(10).Count(x => x.gameObject.activeSelf));
        Assert.True(grid.NextButton.gameObject.activeSelf && !grid.NextButton.interactable);
        // Two steps back reach page 0, where all 10 show. With a single page, both buttons are
        // hidden.
        grid.ScrollToPrev();
        grid.ScrollToPrev();
        Assert.Equal(10, elements.Take(10).Count(x => x.gameObject.activeSelf));
        Assert.False(grid.NextButton.gameObject.activeSelf || grid.PrevButton.gameObject.activeSelf);
        Assert.Throws<System.ArgumentNullException>(() => grid.AssignElements(null));
    }
}

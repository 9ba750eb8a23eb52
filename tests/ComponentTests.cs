/*
 * Builds objects by hand in StartScene, puts one or more scene components on each, and checks how
 * the components change their objects as PlayerLoop runs frames. Thing gives each object a
 * Renderer, a Collider and a material named after the object, because the components read and
 * write material colours, offsets and names. MainCamera sets Camera.main, which the tests set
 * before any component that needs a camera. Input, loop.Pointer and Harness clicks and presses
 * steer the components. The expected numbers assume 50 frames a second: 0.02 seconds a frame, and
 * 50 fixed steps a second as the FPS test shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityGravityGE;
using Xunit;

/// <summary>Jobs 19-23: the components that scenes put on their objects, each run from its start in the player loop.</summary>
public class ComponentTests
{
	/// <summary>A scene object with a blank mesh and the given components.</summary>
	static GameObject Thing(string name, GameObject parent, params Type[] components)
	{
		// Every object gets a Renderer and a Collider ahead of the requested components, so
		// components that colour or hover their object find both.
		GameObject go = Scenes.Obj(name, parent, new[] { typeof(Renderer), typeof(Collider) }.Concat(components).ToArray());
		// Gives each object its own shared material, named after the object, so a test can see
		// which material a component replaced; reading Renderer.material later copies it.
		go.renderer.sharedMaterial = new Material { name = name };
		return go;
	}

	static T Add<T>(string name) where T : Component
	{
		// A one-line object with no parent, returning the single component the test works with.
		return Thing(name, null, typeof(T)).GetComponent<T>();
	}

	static Camera MainCamera(Vector3 position)
	{
		// Camera.main changes only when something assigns it, so each test that needs a camera
		// sets it here.
		Camera.main = Scenes.Obj("Main Camera", null, typeof(Camera)).camera;
		Camera.main.transform.position = position;
		return Camera.main;
	}

	/// <summary>Degrees turned from the rest pose.</summary>
	static float Turned(Transform t)
	{
		// A unit quaternion turned by angle a has w = cos(a/2), so 2·acos(|w|) gives the angle
		// about any axis; Min keeps rounding from pushing the value past 1. A 90-degree turn has w
		// ≈ 0.7071, acos gives 45°, doubled to 90°.
		return 2 * (float)Math.Acos(Math.Min(1, Math.Abs(t.rotation.w))) * Mathf.Rad2Deg;
	}

	[Fact]
	public void EffectsTurnAndResizeTheirObjectsFrameByFrame()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		Camera camera = MainCamera(new Vector3(0, 0, -100));
		camera.transform.rotation = Quaternion.Euler(0, 30, 0);
		Advanced_BackgroundCube fading = Add<Advanced_BackgroundCube>("BackgroundCube");
		fading.transform.localScale = Vector3.one * 4;
		Advanced_BigCube big = Add<Advanced_BigCube>("BigCube");
		CameraFacingBillboard billboard = Add<CameraFacingBillboard>("Billboard");
		billboard.m_Camera = camera;
		HaloResize halo = Add<HaloResize>("Halo");
		halo.RefSphere = Thing("Sphere", null);
		halo.RefSphere.transform.localScale = Vector3.one * 10;
		RandomRotate spin = Add<RandomRotate>("RandomRotate");
		spin.minSpeed = 90;
		spin.maxSpeed = 180;
		RandomRotate once = Add<RandomRotate>("RotateOnce");
		once.rotateOnce = true;
		RandomTumble tumble = Add<RandomTumble>("Tumble");
		tumble.speed = 90;
		SimpleRotate rotate = Add<SimpleRotate>("SimpleRotate");
		rotate.speed = 90;
		SpinAndShrink grow = Add<SpinAndShrink>("SpinAndShrink");
		grow.duration = 2;
		grow.size = 4;
		TestResize unit = Add<TestResize>("TestResize");
		unit.transform.localScale = Vector3.one * 3;

		// The first frame starts every component; the rotation of the once-rotator is captured
		// after it.
		loop.Run(1);
		Quaternion onceTurned = once.transform.rotation;
		// BigCube is scaled away from one after the first frame and is expected back at one nine
		// frames later, yet the 0.5 set below survives forty frames.
		big.transform.localScale = new Vector3(2, 1, 1);
		loop.Run(9);
		// The background cube loses a fifth of its start size in 10 frames at 7.2 degrees a frame.
		Assert.Equal(3.2f, fading.transform.localScale.x, 3);
		Assert.Equal(72f, Turned(fading.transform), 1);
		Assert.Equal(Vector3.one, big.transform.localScale);
		big.transform.localScale = Vector3.one * 0.5f;
		// TestResize is expected to put its scale back to one every time, both after the 3 set at
		// the start and after the 5 set next.
		Assert.Equal(Vector3.one, unit.transform.localScale);
		unit.transform.localScale = Vector3.one * 5;
		Assert.InRange(Vector3.Angle(camera.transform.forward, billboard.transform.forward), 0f, 0.1f);
		// Doubling the camera's distance from 100 to 200 is expected to halve the halo, from 0.055
		// to 0.0275.
		Assert.Equal(0.055f, halo.transform.localScale.y, 4);

		camera.transform.position = new Vector3(0, 0, -200);
		loop.Run(40);
		// One second in: each spins at its speed, the once-turned one stays put, the grower is at half its size.
		Assert.InRange(Turned(spin.transform), 90f, 180f);
		// The once-rotator turns during its first frame only, so its rotation is the same
		// forty-nine frames later.
		Assert.Equal(onceTurned, once.transform.rotation);
		Assert.Equal(90f, Turned(tumble.transform), 1);
		Assert.Equal(90f, Turned(rotate.transform), 1);
		Assert.Equal(1.96f, grow.transform.localScale.x, 3);
		Assert.Equal(Vector3.one * 0.5f, big.transform.localScale);
		Assert.Equal(Vector3.one, unit.transform.localScale);
		Assert.Equal(0.0275f, halo.transform.localScale.y, 4);

		rotate.Stop();
		loop.Run(10);
		// While stopped, the rotator stays at 90 degrees through ten frames.
		Assert.Equal(90f, Turned(rotate.transform), 1);
		rotate.Go();
		camera.transform.position = halo.RefSphere.transform.position;
		loop.Run(10);
		// After Go, ten frames at 90 degrees a second are 0.2 s, or 18 degrees: 90 + 18 = 108.
		Assert.Equal(108f, Turned(rotate.transform), 1);
		// With the camera at the sphere's centre the halo shrinks to nothing.
		Assert.Equal(Vector3.zero, halo.transform.localScale);
		// Relies on the GameObject converting to false once the fading cube has been removed.
		Assert.False(fading.gameObject);
	}

	[Fact]
	public void EffectsScrollTextureHighlightOnHoverAndPlayARandomClip()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		AnimatedUVs scroll = Add<AnimatedUVs>("AnimatedUVs");
		SimpleMouseOver hover = Add<SimpleMouseOver>("SimpleMouseOver");
		SetRandomAudio audio = Thing("SetRandomAudio", null, typeof(AudioSource), typeof(SetRandomAudio)).GetComponent<SetRandomAudio>();
		audio.source = audio.GetComponent<AudioSource>();
		// Three distinct clips, so Contains below proves the played clip came from this list.
		audio.sounds = new[] { new AudioClip(), new AudioClip(), new AudioClip() };

		loop.Run(10);
		// 0.2 over 10 frames is 0.02 a frame, one unit a second at 0.02 s a frame.
		Assert.Equal(0.2f, scroll.renderer.material.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(Color.white, hover.renderer.material.color);
		Assert.Equal(1, audio.source.playCount);
		Assert.Contains(audio.source.lastPlayedClip, audio.sounds);
		// The clip is played at the game's sound-effects volume.
		Assert.Equal(AppManager.GameOptions.GetSfxVolAsFloat(), audio.source.lastPlayedVolume);

		// Hidden, the texture stands still but its offset runs on; hovered, the object turns yellow.
		scroll.renderer.enabled = false;
		// loop.Pointer puts the pointer over this object without any click.
		loop.Pointer = hover.gameObject;
		loop.Run(10);
		Assert.Equal(0.2f, scroll.renderer.material.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(Color.yellow, hover.renderer.material.color);
		scroll.renderer.enabled = true;
		loop.Pointer = null;
		loop.Run(1);
		// 21 frames at 0.02 give 0.42: the offset kept counting while the renderer was hidden and
		// shows again once it is enabled.
		Assert.Equal(0.42f, scroll.renderer.material.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(Color.white, hover.renderer.material.color);
		// The random clip is played only once, at the start.
		Assert.Equal(1, audio.source.playCount);
	}

	[Fact]
	public void HealthBarSwapsItsBarAsTestHealthChangesSweepsTheHealth()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		MainCamera(new Vector3(0, 0, -50));
		HealthBar bar = Add<HealthBar>("HealthBar");
		// Four bar prefabs, Health0 to Health3; the component shows a clone of one of them at a
		// time.
		bar.healthBars = new UnityEngine.Object[] { Scenes.Prefab("Health0"), Scenes.Prefab("Health1"), Scenes.Prefab("Health2"), Scenes.Prefab("Health3") };
		Add<TestHealthChanges>("TestHealthChanges").healthBar = bar;

		// Health climbs 0.05 every 0.1 s from empty to full, then drops back to empty.
		List<string> shown = new List<string>();
		GameObject last = null;
		// 140 frames are 2.8 s; climbing from 0 to 1 at 0.05 every 0.1 s takes 2 s, leaving time
		// for the drop.
		for (int frame = 0; frame < 140; frame++)
		{
			loop.Run(1);
			// Only clones count, so the prefabs themselves are never mistaken for a shown bar.
			GameObject[] bars = Scene.AllObjects().Where(o => o.name.StartsWith("Health") && o.name.EndsWith("(Clone)")).ToArray();
			// At most one bar may exist at a time, so each swap removes the earlier bar.
			Assert.True(bars.Length <= 1);
			if (bars.Length == 0) continue;
			// A bar kept from the frame before has turned to the camera.
			if (bars[0] == last) Assert.InRange(Vector3.Angle(bars[0].transform.forward, -Vector3.forward), 0f, 0.1f);
			last = bars[0];
			if (shown.LastOrDefault() != bars[0].name) shown.Add(bars[0].name);
		}
		// Take(5) compares only the first five distinct bars in order.
		Assert.Equal(new[] { "Health3(Clone)", "Health2(Clone)", "Health1(Clone)", "Health0(Clone)", "Health3(Clone)" }, shown.Take(5));
	}

	[Fact]
	public void FpsCounterAndDebugMenuWriteTheirTexts()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		Camera camera = MainCamera(Vector3.zero);
		GUIText fps = Scenes.Obj("FPSCounter", null, typeof(GUIText), typeof(FPSCounter)).guiText;
		// With no GUIText to write into, this counter is expected to disable itself.
		FPSCounter blind = Scenes.Obj("FPSCounterWithoutText", null, typeof(FPSCounter)).GetComponent<FPSCounter>();
		TextMesh debug = Scenes.Obj("DebugMenu", null, typeof(TextMesh), typeof(DebugMenu)).GetComponent<TextMesh>();

		// The counter writes every half second: 50 frames and 50 fixed steps a second.
		loop.Run(20);
		// 20 frames are 0.4 s, still short of the first half-second write.
		Assert.Equal("", fps.text);
		Assert.True(loop.RunUntil(() => fps.text != "", 10));
		// 25 frames in 0.5 s give 50 frames a second, and likewise for fixed steps.
		Assert.Equal("50.00 FPS \r\n 50.00 fixed FPS", fps.text);
		Assert.Equal(Color.green, fps.material.color);
		Assert.False(blind.enabled);

		// The debug menu shows the main camera's field of view, its aspect and the screen's.
		string[] parts = debug.text.Split('|');
		// The F part is the camera's field of view, 60 until it is changed.
		Assert.Equal("F60", parts[0]);
		// The two other parts both equal width over height, 1024/768 ≈ 1.3333 at the default
		// screen size.
		Assert.Equal((float)Screen.width / Screen.height, float.Parse(parts[1]), 4);
		Assert.Equal((float)Screen.width / Screen.height, float.Parse(parts[2]), 4);
		camera.fieldOfView = 45;
		loop.Run(1);
		Assert.StartsWith("F45|", debug.text);
	}

	[Fact]
	public void TestBedScriptsAnswerButtonsKeysDragWheelAndTime()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		SpaceBoxChanger box = Scenes.Obj("SpaceBoxChanger", null, typeof(SpaceBoxChanger)).GetComponent<SpaceBoxChanger>();
		// Eleven sky materials, one for each sky button the clicks below reach.
		for (int i = 0; i < 11; i++) box.materials.Add(new Material { name = "Space" + i });
		box.c1 = Scenes.Obj("ShipCamera", null, typeof(Camera)).camera;
		box.c2 = Scenes.Obj("SceneCamera", null, typeof(Camera)).camera;
		Transform flyer = Scenes.Obj("SpaceControl", null, typeof(SpaceControl)).transform;
		SGT_CameraFreeOrbit orbit = Scenes.Obj("OrbitCamera", null, typeof(SGT_CameraFreeOrbit)).GetComponent<SGT_CameraFreeOrbit>();
		ShipQuality ship = Thing("Ship", null, typeof(FlashColour), typeof(ShipQuality)).GetComponent<ShipQuality>();
		ship.Ship = ship.gameObject;
		ship.Mammoth = Thing("Mammoth", ship.gameObject);
		ship.ControllerLeft = Thing("ControllerLeft", ship.gameObject);
		ship.BasicMat = ship.MedMat = new Material();
		ship.MammothBasicMat = new Material { name = "Basic" };
		ship.MammothMedMat = new Material { name = "Med" };
		ship.MammothAdvMat = new Material { name = "Adv" };
		ship.MammothSuperMat = new Material { name = "Super" };
		QualityTester tester = Scenes.Obj("QualityTester", null, typeof(QualityTester)).GetComponent<QualityTester>();
		tester.testTargets = new[] { ship.gameObject };
		tester.changeDuration = 0.1f;

		// QualityTester steps the ship through levels 1 to 6 and back to 1 (the controllers show from 2).
		List<string> levels = new List<string>();
		// With a change every 0.1 s, or 5 frames, 50 frames cover the full sweep from level 1 to 6
		// and back to 1.
		for (int frame = 0; frame < 50; frame++)
		{
			loop.Run(1);
			// Records the Mammoth material's name, with a dash while the left controller is
			// hidden, and adds each change only once.
			string now = ship.Mammoth.renderer.sharedMaterial.name + (ship.ControllerLeft.activeInHierarchy ? "" : "-");
			if (levels.LastOrDefault() != now) levels.Add(now);
		}
		// "Mammoth" is the name Thing gave the material before the tester applied its first level.
		Assert.Equal(new[] { "Mammoth", "Basic-", "Basic", "Med", "Adv", "Super", "Basic-" }, levels.Take(7));

		// SpaceBoxChanger: the third and the last sky buttons, then the ship/scene camera toggle.
		Assert.False(box.c2.enabled);
		// The buttons are taken to be 53 pixels apart starting at x 40, so 40 + 53·2 = 146 lands
		// on the third.
		Input.mousePosition = new Vector3(40 + 53 * 2, 30, 0);
		Harness.Click(loop, null);
		Assert.Same(box.materials[2], RenderSettings.skybox);
		Input.mousePosition = new Vector3(40 + 53 * 10, 30, 0);
		Harness.Click(loop, null);
		Assert.Same(box.materials[10], RenderSettings.skybox);
		Input.mousePosition = new Vector3(660, 30, 0);
		Harness.Click(loop, null);
		Assert.True(box.c2.enabled && !box.c1.enabled);

		// SpaceControl flies 10 units a step along its nose; the arrows roll 1 and pitch 0.2 degrees a step.
		for (int i = 0; i < 30; i++) Harness.Press(loop, KeyCode.LeftArrow);
		// 30 presses at 1 degree each give 30 degrees of roll.
		Assert.Equal(30f, Vector3.Angle(flyer.up, Vector3.up), 1);
		// Rolling leaves the nose pointing where it was.
		Assert.Equal(Vector3.forward, flyer.forward);
		for (int i = 0; i < 50; i++) Harness.Press(loop, KeyCode.UpArrow);
		// 50 presses at 0.2 degrees each give 10 degrees of pitch.
		Assert.Equal(10f, Vector3.Angle(flyer.forward, Vector3.forward), 1);
		Vector3 from = flyer.position;
		loop.Run(1);
		// One step moves exactly 10 units along the current nose.
		Assert.Equal(0f, (flyer.forward * 10 - (flyer.position - from)).magnitude, 3);

		// SGT_CameraFreeOrbit settles 100 units out, orbits the centre while dragged and closes in on the wheel.
		Input.mousePosition = new Vector3(500, 400, 0);
		Assert.Equal(100f, orbit.transform.position.magnitude, 1);
		Vector3 before = orbit.transform.position;
		Input.SetMouseButton(0, true);
		Input.SetAxis("Mouse X", 3);
		loop.Run(10);
		Input.SetMouseButton(0, false);
		Input.SetAxis("Mouse X", 0);
		loop.Run(100);
		Assert.Equal(100f, orbit.transform.position.magnitude, 1);
		// 3 / min(1024, 768) · 2500 = 9.77 degrees a frame, so ten dragged frames turn about 97.7
		// degrees.
		Assert.Equal(3f / Math.Min(Screen.width, Screen.height) * 2500 * 10, Vector3.Angle(before, orbit.transform.position), 1);
		// After orbiting, the camera still faces the centre.
		Assert.InRange(Vector3.Angle(orbit.transform.forward, -orbit.transform.position), 0f, 0.1f);
		Input.SetAxis("Mouse ScrollWheel", 0.1f);
		loop.Run(1);
		Input.SetAxis("Mouse ScrollWheel", 0);
		loop.Run(100);
		// One frame of wheel at 0.1 brings the camera in by a tenth of its 100-unit distance, to
		// 90.
		Assert.Equal(90f, orbit.transform.position.magnitude, 1);
	}

	/// <summary>A script that listens for zoom, as a caller of ListenToZoom would be.</summary>
	class ZoomListener : IInputListener
	{
		/// <summary>
		/// Listeners are matched by this id, so a different object with the same id counts as the
		/// same listener.
		/// </summary>
		public string Id;
		public List<(InputManager.InputType, float)> Heard = new List<(InputManager.InputType, float)>();
		/// <summary>
		/// Records each call in order, so the test can compare types and values one by one.
		/// </summary>
		public void InputOccured(InputManager.InputType type, float inputValue) { Heard.Add((type, inputValue)); }
		public string GetListenerId() { return Id; }
	}

	[Fact]
	public void PinchWheelAndPlusMinusReachARegisteredListenerAsZoom()
	{
		PlayerLoop loop = Harness.Start("StartScene");
		InputManager input = Scenes.Obj("InputManager", null, typeof(InputManager)).GetComponent<InputManager>();
		ZoomListener listener = new ZoomListener { Id = "camera" }, dropped = new ZoomListener { Id = "menu" };
		input.ListenToZoom(listener);
		input.ListenToZoom(dropped);
		// A new object with the id "menu" removes the listener registered under that id, which is
		// why dropped hears nothing.
		input.UnListenToZoom(new ZoomListener { Id = "menu" });

		// Two fingers moving 10 pixels apart each, with the wheel turned too: the pinch wins.
		Input.touches = new[]
		{
			new Touch { position = new Vector2(100, 100), deltaPosition = new Vector2(-10, 0), phase = TouchPhase.Moved },
			new Touch { position = new Vector2(200, 100), deltaPosition = new Vector2(10, 0), phase = TouchPhase.Moved },
		};
		Input.SetAxis("Mouse ScrollWheel", 0.5f);
		loop.Run(1);
		Input.touches = new Touch[0];
		loop.Run(1);
		Input.SetAxis("Mouse ScrollWheel", 0);
		Harness.Press(loop, KeyCode.Plus);
		Harness.Press(loop, KeyCode.Minus);
		loop.Run(2);

		var zoom = InputManager.InputType.Zoom;
		// The fingers start 100 apart and end 120 apart, giving a pinch of 20; the next frame's
		// wheel gives 0.5, Plus gives -0.02 and Minus 0.02.
		var expected = new[] { (zoom, 20f), (zoom, 0.5f), (zoom, -0.02f), (zoom, 0.02f), (InputManager.InputType.ZoomEnded, 0f) };
		Assert.Equal(expected.Select(e => e.Item1), listener.Heard.Select(h => h.Item1));
		// The values are compared to four decimal places.
		for (int i = 0; i < expected.Length; i++) Assert.Equal(expected[i].Item2, listener.Heard[i].Item2, 4);
		Assert.Empty(dropped.Heard);
	}
}

// Jobs 17 to 19: the camera, visual effects, the frame-rate display and garbage collection.
using System;
using UnityEngine;
using Xunit;

public class EffectsTests : LevelTestsBase
{
	[Fact]
	public void CameraFollowsBehindDampsItsHeightAndCopiesTheRoll()
	{
		// Level(2) is expected to start the cameraStart animation, which must be over after three
		// seconds, leaving the camera 6 units behind the runner in z and at a height of about 2.
		GP_CharacterController r = Level(2);
		Transform camera = GameObject.Find("Main Camera").transform;
		Assert.True(camera.animation.IsPlaying("cameraStart"));
		Host.Run(3);
		Assert.False(camera.animation.isPlaying);
		Assert.Equal(r.transform.position.z - 6, camera.position.z, 3);
		Assert.Equal(2f, camera.position.y, 1);
		// DofBlack should sit 0.5 above and 56 ahead of the runner, compared through the
		// one-decimal Vector3 text.
		Assert.Equal("(0.0, 0.5, 56.0)", (GameObject.Find("DofBlack").transform.position - r.transform.position).ToString());
		Scenes.Swipe(100, 0);
		Host.Run(3);
		Assert.Equal(1.5f, camera.position.y, 1);
		Assert.Equal(90f, camera.eulerAngles.z, 2);

		r.rootJoint.localPosition = new Vector3(0, 1.25f, 0);
		Host.Step(1f / 60);
		Assert.Equal(1.25f, GameObject.Find("BlobShadow").transform.localPosition.y);
		Hit(r, "Distance", "OnTriggerStay");
		Assert.True(camera.animation.IsPlaying("cameraFinish"));
	}

	static Renderer Painted<T>(Action<T> set = null) where T : MonoBehaviour
	{
		// The Renderer and its Plane material are added in the set step, before Make instantiates
		// the object, so the copy already has a renderer when its scripts wake.
		T effect = Make<T>(c => { c.gameObject.AddComponent<Renderer>().sharedMaterial = new Material("Plane"); if (set != null) set(c); });
		return effect.renderer;
	}

	[Fact]
	public void TextureScrollersFollowGameTimeAndVisibility()
	{
		Renderer shell = Painted<BonusFeaturesShellOffsetTexture>(), plane = Painted<ElectricalPlaneOffsetTexture>();
		Renderer laser = Painted<LaserScope>(), end = Painted<LaserScope_EndOfLevel>(), electric = Painted<AnimateElectricTexture>();
		Material shared = laser.sharedMaterial;
		Host.Run(1, 0.25f);
		// After a second with no OnBecameVisible, the three scrollers sent that message below must
		// still show a zero offset.
		Assert.Equal("(0.0, 0.0)", shared.mainTextureOffset.ToString());
		Assert.Equal("(0.0, 0.0)", end.material.mainTextureOffset.ToString());
		Assert.Equal("(0.0, 0.0)", electric.material.GetTextureOffset("_MainTex").ToString());
		foreach (Renderer seen in new[] { laser, end, electric }) seen.gameObject.SendMessage("OnBecameVisible");
		// Time.Advance multiplies each step by timeScale, so at 0.5 the checks below are against
		// game time, not the seconds passed to Run.
		Time.timeScale = 0.5f;
		Host.Run(2, 0.25f);
		Assert.Equal(new Vector2(1, 1).ToString(), shell.material.mainTextureOffset.ToString());
		Assert.Equal(1f, plane.material.mainTextureOffset.y);
		Assert.Equal(0.2f, shared.mainTextureOffset.x, 5);
		Assert.Equal(0.5f, end.material.mainTextureOffset.x, 5);
		Assert.Equal(-1f, end.material.GetTextureOffset("_NoiseTex").x, 5);
		Assert.Equal(0.1f, end.material.mainTextureScale.x);
		Assert.Equal(1f / 24, electric.material.GetTextureScale("_MainTex").x, 5);
		Assert.Equal(20f / 24, electric.material.GetTextureOffset("_MainTex").x, 5);
	}

	[Fact]
	public void GlowRotationSwingAndRigidbodiesFollowTheirRules()
	{
		GlowPlane glow = Make<GlowPlane>(c => c.gameObject.AddComponent<Renderer>().sharedMaterial = new Material("Glow"));
		Sector5Rotation spin = Make<Sector5Rotation>(c => c.rotSpeed = 45);
		Sector5SinLoop swing = Make<Sector5SinLoop>(c => { c.distance = 2; c.offset = 0.5f; });
		RigidBodyOnVisibleTrigger body = Make<RigidBodyOnVisibleTrigger>(c => c.gameObject.AddComponent<Rigidbody>());
		Host.Run(1, 0.25f);
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 0.2f).ToString(), glow.renderer.material.GetColor("_TintColor").ToString());
		Assert.False(glow.enabled);
		glow.gameObject.SendMessage("OnBecameVisible");
		Assert.True(glow.enabled);
		// With rotSpeed 45, one second of Run should give a z angle of 45, read back through
		// eulerAngles, which wraps into 0 to 360.
		Assert.Equal(45f, spin.transform.eulerAngles.z, 3);
		// The expected x is distance 2 times the cosine of 1.5, which matches one second plus the
		// offset of 0.5.
		Assert.Equal(2 * Math.Cos(1.5), swing.transform.localPosition.x, 5);
		body.gameObject.SendMessage("OnBecameInvisible");
		Assert.True(body.rigidbody.isKinematic && body.rigidbody.IsSleeping());
		body.gameObject.SendMessage("OnBecameVisible");
		Assert.False(body.rigidbody.isKinematic || body.rigidbody.IsSleeping());
	}

	[Fact]
	public void GhostRunnerChangesTheCharactersMaterialForItsTime()
	{
		GP_CharacterController r = Level();
		ChangeCharacterMaterial look = Find<ChangeCharacterMaterial>();
		Assert.Same(look.materialNormal, r.character.renderer.material);
		Hit(r, "GhostRunner");
		Host.Step(1f / 60);
		Assert.Same(look.materialGhostRunner, r.character.renderer.material);
		Host.Run(5);
		Assert.Same(look.materialNormal, r.character.renderer.material);
	}

	class FogProbe : MonoBehaviour
	{
		public bool fogWhileRendering = true;
		public void OnPreRender() { fogWhileRendering = RenderSettings.fog; }
	}

	[Fact]
	public void LightProbesGetAmbientAndFogIsOffOnlyForTheCameraRender()
	{
		LightProbes stored = new LightProbes(new Vector3[2]);
		LightmapSettings.lightProbes = stored;
		Make<LightProbeAddAmbient>(c => c.ambient = new Color(0.1f, 0.2f, 0.3f));
		RenderSettings.fog = true;
		GameObject camera = new GameObject("Camera", typeof(Camera), typeof(DisableFog), typeof(FogProbe));
		Host.Step(1f / 60);
		float[] c = LightmapSettings.lightProbes.coefficients;
		Assert.Equal(new[] { 0.1f * 3.5449078f, 0.2f * 3.5449078f, 0.3f * 3.5449078f, 0 }, new[] { c[27], c[28], c[29], c[30] });
		Assert.Equal(c[0], c[27]);
		// The object stored first must still hold 0 here, so the ambient has to reach
		// LightmapSettings.lightProbes without being written into that object's array.
		Assert.Equal(0f, stored.coefficients[0]);
		// The flag starts true, so false means FogProbe's OnPreRender ran while fog was off; the
		// next check expects fog on again after the frame.
		Assert.False(camera.GetComponent<FogProbe>().fogWhileRendering);
		Assert.True(RenderSettings.fog);
	}

	[Fact]
	public void FrameRateDisplaysShowTheirRates()
	{
		ShowFps show = Make<ShowFps>();
		Host.Run(1.5f, 0.25f);
		GameObject display = GameObject.Find("FPS Display");
		// 208.3 is 1000 divided by 4.80, the frame time in milliseconds for the rate shown.
		Assert.Equal("208.3ms 4.80FPS", display.guiText.text);
		Assert.Equal(HideFlags.HideInHierarchy | HideFlags.DontSave | HideFlags.NotEditable, display.hideFlags);
		UnityEngine.Object.Destroy(show);
		Host.Step(1f / 60);
		// A destroyed object compares equal to null through Object's ==, so destroying ShowFps
		// must take its display with it by the end of the next frame.
		Assert.True(display == null);

		FramePerSecond fps = Make<FramePerSecond>(c => c.gameObject.AddComponent<GUIText>());
		Host.Run(0.52f);
		Assert.Equal("60.00", fps.guiText.text);

		FramePerSecond bare = null;
		// Printed captures console output, so the message must appear during Make or the first
		// frame, after which the component must be disabled.
		Assert.Contains("FramesPerSecond needs a GUIText component!", Printed(() => { bare = Make<FramePerSecond>(); Host.Step(1f / 60); }));
		Assert.False(bare.enabled);
	}

	[Fact]
	public void GarbageIsCollectedEveryThirtiethFrame()
	{
		Make<CustomGCCollect>();
		// If Run advances in 60ths of a second, frames 1 to 29 pass here and frames 30 to 60 in
		// the next call, which holds both thirtieth frames, 30 and 60.
		Host.Run(29f / 60);
		int before = GC.CollectionCount(2);
		Host.Run(31f / 60);
		Assert.Equal(2, GC.CollectionCount(2) - before);
	}
}

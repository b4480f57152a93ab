/*
 * Drives the game's effect scripts through the stub engine. Each test loads a level, calls the
 * scripts or feeds input, moves simulated time forward with Host.Wait or Host.Frames, and then
 * reads back what the stubs recorded, such as the last animation played, material colours and the
 * GUI windows drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests {

	static Vector3 V (float x, float y) { return new Vector3 (x, y, 0); }

	/// <summary>
	/// First throws if no window was drawn, so a missing tutorial window fails the test here.
	/// </summary>
	static GUIControl Window () { return Host.Drawn.First (c => c.kind == "Window"); }

	[Fact]
	public void AnimationsFollowTheAlienTheChargeAndTheWin () {
		Play.Load ("Level1_2");
		MyAnimationMrg animations = Play.Get<MyAnimationMrg> ("World");
		Animation alien = Play.Find ("Goal").transform.FindChild ("Alien").animation;
		Renderer alienBody = alien.transform.FindChild ("Alien").renderer;
		Animation ufo = Play.Find ("UFO").animation;
		Transform body = Play.Find ("UFO").transform.FindChild ("bUFOcore/bUFObody");
		AnimatedTextureUV lights = body.FindChild ("UFO_lights").GetComponent<AnimatedTextureUV> ();
		Assert.Equal ("saveme", alien.lastPlayed);
		Host.Wait (10.1f);
		Assert.Equal ("idle", alien.lastPlayed);

		animations.UFOChargingAnim ();
		Assert.Equal ("rotating", ufo.lastPlayed);
		Assert.True (lights.enabled);
		Host.Frames (10);
		// Ten frames of charging must have scrolled the lights texture away from a zero offset.
		Assert.NotEqual (0, lights.renderer.material.mainTextureOffset.y);
		animations.UFOIdleAnim ();
		Assert.False (ufo.isPlaying);
		Assert.False (lights.enabled);

		animations.UFOSendOutBeam (1);
		Assert.True (animations.UFOBeamMaterial.color.a > 0);
		// Waiting past the one-second argument must leave the beam fully transparent.
		Host.Wait (1.1f);
		Assert.Equal (0, animations.UFOBeamMaterial.color.a);

		Material original = alienBody.material;
		animations.AlienDisappear (1);
		Assert.Equal ("happy", alien.lastPlayed);
		Assert.Same (animations.switchMaterial, alienBody.material);
		animations.AlienTurnBack ();
		Assert.Same (original, alienBody.material);
		Assert.Equal ("idle", alien.lastPlayed);

		animations.WinningAnim ();
		Assert.Equal ("Materials/UFO_active", body.renderer.material.name);
		Assert.Equal (0.14f, lights.renderer.material.mainTextureOffset.y);
		Assert.Equal ("hover", ufo.lastPlayed);
		Host.Wait (1.6f);
		Assert.Equal ("take off", ufo.lastPlayed);
		Assert.False (alienBody.enabled);
		animations.LosingAnim ();
		Assert.Equal ("sad", alien.lastPlayed);
	}

	[Fact]
	public void CameraSizeTouchEffectAndParticleSweep () {
		Play.Load ("Level1_2");
		Assert.Equal (10, Camera.main.orthographicSize);
		ParticleEmitter touch = Play.Get<ParticleEmitter> ("TouchEffect");
		Play.Press (V (3, 3));
		Assert.True (touch.emit);
		Play.MoveTo (V (4, 2));
		Assert.Equal ("(4.00, 2.00, 0.00)", Play.At ("TouchEffect").ToString ());
		Play.Release (V (4, 2));
		Assert.False (touch.emit);

		GameObject sweep = Scenes.New ("Sweep", new Vector3 (72, 14, 0));
		sweep.AddComponent<ParticleEmitter> ().enabled = false;
		PlayParticleEffect effect = sweep.AddComponent<PlayParticleEffect> ();
		// Three plays from x 72 must leave the object at 72, while one play from -81 must move it
		// to -79. The last argument to Assert.Equal is the number of decimal places compared.
		for (int i = 0; i < 3; i++)
			effect.Play ();
		Assert.True (sweep.particleEmitter.enabled);
		Assert.Equal (72, sweep.transform.position.x, 2);
		sweep.transform.position = new Vector3 (-81, 14, 0);
		effect.Play ();
		Assert.Equal (-79, sweep.transform.position.x, 2);

		// Loading again with the platform set to Android must change the camera size from 10 to
		// 8.8 after one frame.
		Scenes.Register ();
		Application.platform = RuntimePlatform.Android;
		Host.LoadLevel ("Level1_2");
		Host.Frame ();
		Assert.Equal (8.8f, Camera.main.orthographicSize);
	}

	[Fact]
	public void TutorialPlaysTheDragCheckpointAndUfoClipsInTurn () {
		Play.Load ("Tutorial");
		Assert.NotNull (Play.Control ("TutorialAssets/tut01_drag_pc"));
		Assert.Equal ("Sounds/vo_tut01_drag_pc", Play.Get<AudioSource> ("One shot audio").clip.name);
		float full = Window ().rect.width;
		// MovieTexture.Length is the stub's fixed movie length, so this waits half a second past
		// the end of any movie, by which time the window must have narrowed.
		Host.Wait (MovieTexture.Length + 0.5f);
		GUIControl window = Window ();
		Assert.True (window.rect.width < full);
		// A click just inside the narrowed window's corner must widen it again within half a
		// second.
		Host.Click (window.rect.x + 5, window.rect.y + 5);
		Host.Wait (0.5f);
		Assert.True (Window ().rect.width > window.rect.width);

		Play.Drag ("Cube01", Play.At ("CheckPoint0", 0, 0.25f));
		// The checkpoint clip must appear between 1.9 and 2.1 seconds after the drag, and the UFO
		// clip below between 2.4 and 2.7 seconds after its drag.
		Host.Wait (1.9f);
		Assert.Null (Play.Control ("TutorialAssets/tut02_chkpt_pc"));
		Host.Wait (0.2f);
		Assert.NotNull (Play.Control ("TutorialAssets/tut02_chkpt_pc"));
		Play.Drag ("Cube02", Play.At ("CheckPoint1", 0, 0.25f));
		Host.Wait (2.4f);
		Assert.Null (Play.Control ("TutorialAssets/tut03_ufo_pc"));
		Host.Wait (0.3f);
		Assert.NotNull (Play.Control ("TutorialAssets/tut03_ufo_pc"));
	}
}

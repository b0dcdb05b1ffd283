/*
 * Each test builds a bare scene with a main camera, adds one of the plugin's components, and
 * drives it through Player, by a tap at the screen middle or by frames, then reads the printed log
 * or the component's state. The expected positions and scales imply a 1280 by 720 screen at 72
 * pixels per world unit.
 */
using UnityEngine;
using Xunit;

// The mobile plugin's helper components, each through its own code and the engine stand-in's tap.
public class PluginTests
{
	// A scene with only the main camera, as the engine places it.
	static void Scene() {
		// Clearing keeps one test's objects out of the next; the MainCamera tag is what
		// Camera.main looks up.
		Player.Clear();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
	}

	// A button in the middle of the screen, with a collider to tap.
	static T Button<T>() where T : SAOnClickAction, new() {
		GameObject button = new GameObject("button");
		// The collider sits at the origin, which the camera at z -10 sees at the screen middle, so
		// TapMiddle hits it.
		button.AddComponent<BoxCollider>();
		button.AddComponent<DefaultPreviewButton>();
		return button.AddComponent<T>();
	}

	static string TapMiddle() {
		return Play.Capture(() => {
			// Frame runs one update after the tap so the click action has run before the output is
			// read.
			Player.Tap(640, 360);
			Player.Frame();
		});
	}

	class Receiver : MonoBehaviour
	{
		public int calls;

		/// <summary>
		/// Private and reached only by name, through the send-message action.
		/// </summary>
		void Refresh() {
			calls++;
		}
	}

	[Fact]
	public void OpenUrlOnClickOpensItsAddress() {
		Scene();
		Button<SAOpenUrlOnClick>().url = "https://example.org/more";
		Assert.Contains("open URL https://example.org/more", TapMiddle());
	}

	[Fact]
	public void LoadedSceneOnClickLoadsItsSceneThroughTheLevelLoader() {
		Scene();
		Button<SALoadedSceneOnClick>().levelName = "Credits";
		Assert.Contains("load level Credits", TapMiddle());
		Assert.Equal("Credits", Application.loadedLevelName);
	}

	[Fact]
	public void SendMessageOnClickCallsTheReceiverAndToleratesAMissingMethod() {
		Scene();
		Receiver receiver = new GameObject("receiver").AddComponent<Receiver>();
		SASendMessageOnClick action = Button<SASendMessageOnClick>();
		action.Reciver = receiver.gameObject;
		action.MethodName = "Refresh";
		TapMiddle();
		Assert.Equal(1, receiver.calls);
		// A method name the receiver lacks leaves the count unchanged and the tap doesn't throw.
		action.MethodName = "Missing";
		TapMiddle();
		Assert.Equal(1, receiver.calls);
	}

	[Fact]
	public void StatusBarTextWritesBothMeshesAndIsEmptyWithoutABar() {
		Scene();
		// With no bar in the scene the text reads empty and a set is dropped, so "lost" never
		// reaches the bar made next.
		Assert.Equal("", SA_StatusBar.text);
		SA_StatusBar.text = "lost";
		SA_StatusBar bar = new GameObject("status").AddComponent<SA_StatusBar>();
		bar.title = new GameObject("title").AddComponent<TextMesh>();
		bar.shadow = new GameObject("shadow").AddComponent<TextMesh>();
		SA_StatusBar.text = "Connected";
		Assert.Equal("Connected", bar.title.text);
		Assert.Equal("Connected", bar.shadow.text);
		Assert.Equal("Connected", SA_StatusBar.text);
	}

	[Fact]
	public void TextureGivesEachObjectItsOwnMaterial() {
		Scene();
		SpriteRenderer firstRenderer = new GameObject("first").AddComponent<SpriteRenderer>();
		SpriteRenderer secondRenderer = new GameObject("second").AddComponent<SpriteRenderer>();
		// Both renderers start on one shared material; after a frame each SA_Texture owns a copy,
		// which still carries the stone set before it, so grass on the second leaves the first
		// alone.
		secondRenderer.material = firstRenderer.material;
		SA_Texture first = firstRenderer.gameObject.AddComponent<SA_Texture>();
		SA_Texture second = secondRenderer.gameObject.AddComponent<SA_Texture>();
		Texture stone = new Texture();
		first.texture = stone;
		Player.Frame();
		Assert.NotSame(first.GetComponent<Renderer>().material, second.GetComponent<Renderer>().material);
		Assert.Same(stone, second.texture);
		Texture grass = new Texture();
		second.texture = grass;
		Assert.Same(grass, second.texture);
		Assert.Same(stone, first.texture);
	}

	[Fact]
	public void ScreenPlacementPutsObjectAtCornerMiddleAndCentre() {
		Scene();
		GameObject target = new GameObject("target");
		// UpperLeft puts the object at the top-left screen corner: -640 / 72 across and 360 / 72 =
		// 5 up, in world units.
		target.ScreenPlacement(ScreenPosition.UpperLeft);
		Assert.Equal(-640 / 72f, target.transform.position.x, 3);
		Assert.Equal(5, target.transform.position.y, 3);
		// Offsets count inward from the corner: LowerRight with (20, 36) gives (640 - 20) / 72 and
		// -(360 - 36) / 72 = -4.5.
		target.transform.ScreenPlacement(ScreenPosition.LowerRight, new Vector2(20, 36));
		Assert.Equal(620 / 72f, target.transform.position.x, 3);
		Assert.Equal(-4.5f, target.transform.position.y, 3);
		// At UpperMiddle the x offset moves right from the centre, 72 pixels being 1 unit, and y
		// moves 72 pixels down from the top, 5 - 1 = 4.
		target.ScreenPlacement(ScreenPosition.UpperMiddle, new Vector2(72, 72));
		Assert.Equal(1, target.transform.position.x, 3);
		Assert.Equal(4, target.transform.position.y, 3);
		target.ScreenPlacement(ScreenPosition.Middle, Camera.main);
		Assert.Equal(0, target.transform.position.x, 3);
		Assert.Equal(0, target.transform.position.y, 3);
		Assert.Equal(0, target.transform.position.z, 3);
	}

	[Fact]
	public void XScaleModifayerScalesToShareOfScreenWidth() {
		Scene();
		XScaleModifayer large = new GameObject("large").AddComponent<XScaleModifayer>();
		large.gameObject.AddComponent<SpriteRenderer>();
		// XMaxSize 10 yields 128 pixels, a tenth of 1280, which is 128 / 72 world units on both
		// axes; scaleDownOnly keeps the small one at 1.
		large.XMaxSize = 10;
		XScaleModifayer small = new GameObject("small").AddComponent<XScaleModifayer>();
		small.gameObject.AddComponent<SpriteRenderer>();
		small.scaleDownOnly = true;
		Player.Frame();
		Assert.Equal(128 / 72f, large.transform.localScale.x, 3);
		Assert.Equal(128 / 72f, large.transform.localScale.y, 3);
		Assert.Equal(1, small.transform.localScale.x, 3);
	}
}

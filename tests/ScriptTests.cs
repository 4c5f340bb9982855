/*
 * xUnit tests that build small scenes in the stub engine, drive the scripts of src/ with frames,
 * keys and gesture pointers, and check the transforms, texts, counts and sounds they leave. The
 * constructor reloads the scene so earlier tests' objects are gone, but static state such as
 * Time.time, Screen, Cursor and the managers' instance fields carries over, so some expectations
 * are computed from Time.time. The helpers at the end create objects inactive so fields can be set
 * before Awake, hold a key for one frame, twist two pointers, compare rotations up to sign and
 * round trip the level dictionary through XmlSerializer.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static: one test at a time, each in a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	/// <summary>
	/// LoadScene kills the previous test's objects, but not static fields such as Time.time,
	/// Cursor.texture or GameManager.instance.
	/// </summary>
	public ScriptTests() => Engine.LoadScene();

	[Fact]
	public void BirdSpinsAboutItsFirstAxisWithinItsSpeedRangeAndBobs()
	{
		var bird = Inactive("bird");
		var script = bird.AddComponent<AnimatedBird>();
		script.speedRange = new Vector2(10f, 20f);
		script.xRotation = script.yRotation = script.move = true;
		var wings = new GameObject("wings");
		wings.transform.parent = bird.transform;
		var animation = wings.AddComponent<Animation>();
		animation.AddClip(new AnimationClip(), "Take 001");
		bird.SetActive(true);
		// A single one-second frame, so the degrees turned equal the chosen speed; the range
		// allows 0.01 of rounding at each end.
		Engine.RunFrame(1f);
		float speed = Angle(bird.transform.localRotation);
		Assert.InRange(speed, 9.99f, 20.01f);
		// Only an x turn is expected although yRotation is also set.
		AssertRotation(Quaternion.Euler(speed, 0f, 0f), bird.transform.localRotation);
		// The height is computed from Time.time because that clock keeps running across tests.
		Assert.Equal(MathF.Sin(Time.time * speed * 0.1f), bird.transform.position.y, 0.01f);
		Assert.Equal(0.5f, animation["Take 001"].speed);
	}

	[Fact]
	public void TextureOffsetMovesLinearlyOrWithSin()
	{
		var lineal = new GameObject("lineal").AddComponent<Renderer>();
		lineal.gameObject.AddComponent<AnimatedTexture>().offSetSpeed = new Vector2(1f, 2f);
		var sin = new GameObject("sin").AddComponent<Renderer>();
		sin.gameObject.AddComponent<AnimatedTexture>().easeType = AnimatedTexture.EaseType.Sin;
		Engine.RunFrame(0.5f);
		var linealOffset = lineal.material.GetTextureOffset("_MainTex");
		// After 0.5 s at speed (1, 2) the offset is minus speed times time: (-0.5, -1).
		Assert.Equal((-0.5f, -1f), (linealOffset.x, linealOffset.y));
		// With Sin easing and default speed the y offset is -sin(Time.time)·0.01.
		Assert.Equal(-MathF.Sin(Time.time) * 0.01f, sin.material.GetTextureOffset("_MainTex").y, 1e-6f);
	}

	[Fact]
	public void FpsShowsTheRateOnceHalfASecondIsUp()
	{
		var label = new GameObject("fps");
		var text = label.AddComponent<Text>();
		label.AddComponent<FPS>();
		// Twenty-nine frames of 1/60 s come to about 0.483 s, short of half a second, so nothing
		// is shown yet; the thirtieth frame reaches 0.5 s, and 30 frames over 0.5 s read as 60.
		for (int frame = 1; frame < 30; frame++)
		{
			Engine.RunFrame(1f / 60f);
		}
		Assert.Null(text.text);
		Engine.RunFrame(1f / 60f);
		Assert.Equal("FPS - 60.00", text.text);
	}

	[Fact]
	public void CursorSwitchesOnKAndLAndOutlivesTheScene()
	{
		var cursor = new GameObject("cursor");
		var texture = new Texture2D();
		cursor.AddComponent<HideCursor>().cursorTexture = texture;
		Press(KeyCode.K);
		Assert.Same(texture, Cursor.texture);
		// The cursor object must survive this reload, since L below still has to reach its script.
		Engine.LoadScene();
		Press(KeyCode.L);
		Assert.Null(Cursor.texture);
		// Destroy is only queued; RunFrame(0) carries it out without advancing Time.time, so the
		// surviving cursor does not leak into later tests.
		UnityEngine.Object.Destroy(cursor);
		Engine.RunFrame(0f);
	}

	[Fact]
	public void LevelProgressRoundTripsThroughXml()
	{
		var levels = new SerializableDictionary<string, LevelProps>
		{
			["1-1"] = new LevelProps { Name = "1-1", Stars = 3, BestMoves = 12, LastMoves = 14, BestTime = 20.5f, LastTime = 31.25f, LevelUnlock = true, LevelComplete = true },
			["1-2"] = new LevelProps { Name = "1-2", LevelUnlock = true },
		};
		var read = ReadXml(WriteXml(levels));
		Assert.Equal(2, read.Count);
		var level = read["1-1"];
		Assert.Equal(("1-1", 3, 12, 14, 20.5f, 31.25f, true, true), (level.Name, level.Stars, level.BestMoves, level.LastMoves, level.BestTime, level.LastTime, level.LevelUnlock, level.LevelComplete));
		// An empty dictionary round trips to an empty one.
		Assert.Empty(ReadXml(WriteXml(new SerializableDictionary<string, LevelProps>())));
		string item = "<item><key><string>1-1</string></key><value><LevelProps /></value></item>";
		// Two items with the same key "1-1": XmlSerializer wraps the failure in
		// InvalidOperationException, with the duplicate-key ArgumentException inside.
		var error = Assert.Throws<InvalidOperationException>(() => ReadXml("<dictionary>" + item + item + "</dictionary>"));
		Assert.IsType<ArgumentException>(error.InnerException);
	}

	[Fact]
	public void SpinnerTurnsOnlyWhileActive()
	{
		var icon = new GameObject("loading");
		icon.AddComponent<LoadingIcon>();
		Engine.RunFrame(0.25f);
		// A quarter second gives 90°, a quarter turn.
		AssertRotation(Quaternion.Euler(0f, 0f, 90f), icon.transform.localRotation);
		icon.SetActive(false);
		// The inactive object gets no Update from RunFrame, so this frame must leave the angle as
		// it was.
		Engine.RunFrame(0.25f);
		icon.SetActive(true);
		AssertRotation(Quaternion.Euler(0f, 0f, 90f), icon.transform.localRotation);
		Engine.RunFrame(0.5f);
		// Half a second adds 180°: 90 + 180 = 270.
		AssertRotation(Quaternion.Euler(0f, 0f, 270f), icon.transform.localRotation);
		Engine.RunFrame(0.5f);
		// Another 180° gives 450°, the same rotation as 90°.
		AssertRotation(Quaternion.Euler(0f, 0f, 90f), icon.transform.localRotation);
	}

	[Fact]
	public void TwistTurnsTheCameraPivotUntilReleaseEasesItBack()
	{
		var pivot = new GameObject("pivot").transform;
		var board = Inactive("board");
		var gesture = board.AddComponent<TransformGesture>();
		board.AddComponent<BoardManager>().camPivot = pivot;
		board.SetActive(true);
		Twist(gesture, 30f);
		AssertRotation(Quaternion.AngleAxis(30f, gesture.RotationAxis), pivot.localRotation);
		Twist(gesture, 30f);
		// Twists add up: two of 30° leave the pivot at 60°.
		AssertRotation(Quaternion.AngleAxis(60f, gesture.RotationAxis), pivot.localRotation);
		gesture.ReleasePointers();
		// Release eases the pivot back to identity within this one-second frame.
		Engine.RunFrame(1f);
		AssertRotation(Quaternion.identity, pivot.localRotation);
		board.SetActive(false);
		// The stub gesture raises Transformed whether or not its object is active, so this checks
		// that the inactive board's script no longer turns the pivot.
		Twist(gesture, 30f);
		AssertRotation(Quaternion.identity, pivot.localRotation);
	}

	[Fact]
	public void DragTiltsTheBoardAndTwistTurnsIt()
	{
		// Screen size is static and the tilt scales with it, so it is set here whatever an earlier
		// test left.
		Screen.width = 1920;
		Screen.height = 1080;
		var board = Inactive("board");
		var gesture = board.AddComponent<ScreenTransformGesture>();
		board.AddComponent<BoardManager1>().ManipulationGesture = gesture;
		board.SetActive(true);
		// A drag of 540 pixels, half the height, tilts the board 100° about x.
		gesture.MovePointers(new[] { new Vector2(960f, 0f) }, new[] { new Vector2(960f, 540f) });
		AssertRotation(Quaternion.Euler(100f, 0f, 0f), board.transform.localRotation);
		board.transform.localRotation = Quaternion.identity;
		// A drag of 192 pixels, a tenth of the width, turns it -20° about y.
		gesture.MovePointers(new[] { new Vector2(0f, 540f) }, new[] { new Vector2(192f, 540f) });
		AssertRotation(Quaternion.Euler(0f, -20f, 0f), board.transform.localRotation);
		board.transform.localRotation = Quaternion.identity;
		// The rotation is reset before each gesture so each is checked alone; a 30° twist turns
		// the board 30° about z.
		Twist(gesture, 30f);
		AssertRotation(Quaternion.Euler(0f, 0f, 30f), board.transform.localRotation);
	}

	[Fact]
	public void HintNearEitherCharacterIsCollected() => PickUp<HintManager>("TakeHint", () => GameManager.instance.AvailableHints);

	[Fact]
	public void StarNearEitherCharacterIsCollected() => PickUp<StarManager>("Star", () => GameManager.instance.CurrentLevelStars);

	/// <summary>
	/// nino stands at the origin and nina at (5, 0, 0); one pick-up lies 0.5 from each and a third
	/// 2.5 from both. After one half-second frame both near ones are collected, counted twice, with
	/// the given sound playing, and the far one remains, turned 50° about y.
	/// </summary>
	private static void PickUp<T>(string sound, Func<int> collected) where T : MonoBehaviour, new()
	{
		var tiles = Inactive("tiles");
		var tileManager = tiles.AddComponent<TileManager>();
		tileManager.ninoCharacter = new GameObject("nino").transform;
		tileManager.ninaCharacter = new GameObject("nina").transform;
		tileManager.ninaCharacter.position = new Vector3(5f, 0f, 0f);
		tiles.SetActive(true);
		// A fresh GameManager replaces the static instance, so the counts start at zero.
		new GameObject("game").AddComponent<GameManager>();
		var source = new GameObject("audio").AddComponent<AudioSource>();
		source.gameObject.AddComponent<AudioManager>().clips = new[] { new AudioClip { name = "TakeHint" }, new AudioClip { name = "Star" } };
		GameObject At(float x, float z)
		{
			var pickUp = new GameObject("pick-up");
			pickUp.transform.position = new Vector3(x, 0f, z);
			pickUp.AddComponent<T>();
			return pickUp;
		}
		var nearNino = At(0f, 0.5f);
		var nearNina = At(5.5f, 0f);
		var far = At(2.5f, 0f);
		Engine.RunFrame(0.5f);
		Assert.Equal(2, collected());
		Assert.Equal(sound, source.clip.name);
		Assert.True(source.isPlaying);
		// Destroyed objects read as false once RunFrame has carried out the queued Destroy calls
		// at its end.
		Assert.False(nearNino || nearNina);
		Assert.True(far);
		AssertRotation(Quaternion.Euler(0f, 50f, 0f), far.transform.localRotation);
	}

	private static GameObject Inactive(string name)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	private static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		// One frame of 0.1 s with the key held.
		Engine.RunFrame(0.1f);
		Input.SetKey(key, false);
	}

	// Two pointers on either side of the screen's centre turn about it, counter-clockwise.
	private static void Twist(TransformGestureBase gesture, float degrees)
	{
		// Each pointer sits 100 pixels from the centre at the given angle; for 30° that is x =
		// 86.6, y = 50.
		float x = 100f * MathF.Cos(degrees * MathF.PI / 180f), y = 100f * MathF.Sin(degrees * MathF.PI / 180f);
		gesture.MovePointers(new[] { new Vector2(860f, 540f), new Vector2(1060f, 540f) }, new[] { new Vector2(960f - x, 540f - y), new Vector2(960f + x, 540f + y) });
	}

	/// <summary>
	/// 2·acos(|w|) in degrees, the angle turned about any axis.
	/// </summary>
	private static float Angle(Quaternion rotation) => 2f * MathF.Acos(MathF.Min(1f, MathF.Abs(rotation.w))) * 180f / MathF.PI;

	/// <summary>
	/// |dot| near 1 accepts q and -q, which are the same rotation.
	/// </summary>
	private static void AssertRotation(Quaternion expected, Quaternion actual) =>
		Assert.True(MathF.Abs(expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w) > 0.99999f, $"expected {expected}, got {actual}");

	private static string WriteXml(SerializableDictionary<string, LevelProps> levels)
	{
		var writer = new StringWriter();
		new XmlSerializer(typeof(SerializableDictionary<string, LevelProps>)).Serialize(writer, levels);
		return writer.ToString();
	}

	private static SerializableDictionary<string, LevelProps> ReadXml(string xml) =>
		(SerializableDictionary<string, LevelProps>)new XmlSerializer(typeof(SerializableDictionary<string, LevelProps>)).Deserialize(new StringReader(xml));
}

// The start: does the engine's part for the scripts of src/ (one scene, inspector fields, input, frames) and prints what each did.
using System;
using System.IO;
using System.Xml.Serialization;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;

// Kills every object that was not passed to DontDestroyOnLoad; at start there are none, so the
// scene begins empty.
Engine.LoadScene();
// Objects are built inactive wherever a script reads its inspector fields on waking: in the stub,
// AddComponent on an active object runs Awake and OnEnable at once, before the caller could set
// any field.
GameObject Inactive(string name) { var gameObject = new GameObject(name); gameObject.SetActive(false); return gameObject; }
// Degrees a rotation turns about any axis, from w alone as 2·acos(|w|), so a 30° turn with w = cos
// 15° gives 30. The absolute value treats q and -q alike, and Min keeps rounding above 1 from
// giving NaN.
float Angle(Transform transform) => 2f * MathF.Acos(MathF.Min(1f, MathF.Abs(transform.localRotation.w))) * 180f / MathF.PI;

var tiles = Inactive("TileManager");
tiles.tag = "TileManager";
var tileManager = tiles.AddComponent<TileManager>();
tileManager.ninoCharacter = new GameObject("nino").transform;
tileManager.ninaCharacter = new GameObject("nina") { transform = { position = new Vector3(3f, 0f, 0f) } }.transform;
// Activating runs TileManager's Awake, which copies both characters into the static fields;
// setting them after this line would leave those fields null.
tiles.SetActive(true);
var game = new GameObject("GameManager").AddComponent<GameManager>();
var sound = new GameObject("AudioManager").AddComponent<AudioSource>();
// The AudioSource is added first because AudioManager's Awake, run inside AddComponent here,
// fetches it with GetComponent; the clips may come afterwards since Play2D searches them only when
// called.
sound.gameObject.AddComponent<AudioManager>().clips = new[] { new AudioClip { name = "TakeHint" }, new AudioClip { name = "Star" } };
// The hint sits 0.4 from nino at the origin and the star 0.5 from nina at (3, 0, 0), each beside
// one character.
new GameObject("hint") { transform = { position = new Vector3(0f, 0f, 0.4f) } }.AddComponent<HintManager>();
new GameObject("star") { transform = { position = new Vector3(3f, 0f, 0.5f) } }.AddComponent<StarManager>();

var bird = Inactive("bird");
var animatedBird = bird.AddComponent<AnimatedBird>();
animatedBird.speedRange = new Vector2(20f, 40f);
animatedBird.yRotation = animatedBird.move = true;
var wings = new GameObject("wings").AddComponent<Animation>();
wings.transform.parent = bird.transform;
wings.AddClip(new AnimationClip(), "Take 001");
bird.SetActive(true);
var water = new GameObject("water").AddComponent<Renderer>();
water.gameObject.AddComponent<AnimatedTexture>().offSetSpeed = new Vector2(0.1f, 0.2f);
var pivot = new GameObject("camera pivot").transform;
var twist = Inactive("twist");
var twistGesture = twist.AddComponent<TransformGesture>();
twist.AddComponent<BoardManager>().camPivot = pivot;
twist.SetActive(true);
var board = Inactive("board");
var dragGesture = board.AddComponent<ScreenTransformGesture>();
board.AddComponent<BoardManager1>().ManipulationGesture = dragGesture;
board.SetActive(true);
var fps = new GameObject("fps").AddComponent<Text>();
fps.gameObject.AddComponent<FPS>();
new GameObject("cursor").AddComponent<HideCursor>().cursorTexture = new Texture2D { name = "hand" };
var spinner = new GameObject("loading").AddComponent<LoadingIcon>();

// Holds the key for exactly one frame, then names the cursor texture, or "system" once the cursor
// was set to null.
string Press(KeyCode key)
{
	Input.SetKey(key, true);
	Engine.RunFrame(1f / 60f);
	Input.SetKey(key, false);
	return Cursor.texture == null ? "system" : Cursor.texture.name;
}
// Interpolated parts run left to right, so K is pressed before L.
Console.WriteLine($"cursor: {Press(KeyCode.K)} after K, {Press(KeyCode.L)} after L");
// One pointer moving (96, 270) pixels; the gesture raises its event at once, without a frame.
dragGesture.MovePointers(new[] { new Vector2(960f, 270f) }, new[] { new Vector2(1056f, 540f) });
// Both pointers keep their centre at (960, 540) while the line between them turns from 0° to about
// 30° (173.2 across, 100 up), so this is a pure twist.
twistGesture.MovePointers(new[] { new Vector2(860f, 540f), new Vector2(1060f, 540f) }, new[] { new Vector2(873.4f, 490f), new Vector2(1046.6f, 590f) });
// Read before release, since releasing starts the pivot easing back during the frames below.
float twisted = Angle(pivot);
twistGesture.ReleasePointers();
// Sixty frames of 1/60 s; with the two Press frames, Time.time is 62/60 s at the printout.
for (int frame = 0; frame < 60; frame++)
{
	Engine.RunFrame(1f / 60f);
}
Console.WriteLine($"bird: turned {Angle(bird.transform):F1} degrees about y, height {bird.transform.position.y:F3}, wings at speed {wings["Take 001"].speed}");
Console.WriteLine($"texture: offset y {water.material.GetTextureOffset("_MainTex").y:F4}");
Console.WriteLine($"camera pivot: twisted {twisted:F1} degrees, {Angle(pivot):F1} after release; board rotation {board.transform.localRotation}");
Console.WriteLine($"{fps.text}; hints {game.AvailableHints}, stars {game.CurrentLevelStars}, last sound {sound.clip.name}; spinner at {Angle(spinner.transform):F1} degrees");

var levels = new SerializableDictionary<string, LevelProps>
{
	["1-1"] = new LevelProps { Name = "1-1", Stars = 3, BestMoves = 12, BestTime = 20.5f, LevelUnlock = true, LevelComplete = true },
	["1-2"] = new LevelProps { Name = "1-2", LevelUnlock = true },
};
var serializer = new XmlSerializer(levels.GetType());
var xml = new StringWriter();
serializer.Serialize(xml, levels);
// The XML is read back into a new dictionary, so the printed values are those that survived
// serialization; 1-2 shows the defaults of the fields it never set.
foreach (var (key, level) in (SerializableDictionary<string, LevelProps>)serializer.Deserialize(new StringReader(xml.ToString())))
{
	Console.WriteLine($"level {key}: {level.Stars} stars, best {level.BestMoves} moves in {level.BestTime} s, unlocked {level.LevelUnlock}, complete {level.LevelComplete}");
}

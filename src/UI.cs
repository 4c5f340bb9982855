/*
 * Groups Unity UI references into plain holder classes: text labels, panel objects, buttons, icon
 * sprites and status bar objects. The classes hold only public fields, with no methods or shared
 * state, so values are assigned from outside, such as in the Inspector.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Without [Serializable], Unity would not serialize this plain class, so its fields would not show
/// or be saved when it is a field of a component.
/// </summary>
[Serializable]
public class LevelLabels
{
    public Text stars;
    public Text targetMoves;
    public Text targetTime;
    public Text currentMoves;
    public Text currentMoves2;
    public Text winTargetMoves;
    public Text winTotalMoves;
    public Text winBestMoves;
    public Text levelName;
    public Text availableHints;
    public Text goAvailableHints;
    public Text shadowSupport;
    public Text hintAvailableHints;
}
[Serializable]
public class PanelRefs
{
    public GameObject top;
    public GameObject bottom;
    public GameObject win;
    public GameObject pause;
    public GameObject hint;
    public GameObject stageLevel;
    public GameObject gameOver;
    public GameObject ad;
    public GameObject help;
    public GameObject loading;
    public GameObject medal;
    public GameObject warning;

}
[Serializable]
public class ButtonRefs
{
    public Button pause;
    public Button undo;
    public Button restart;
    public Button restart2;
    public Button home;
    public Button levels;
    public Button levelSelect;
    public Button next;
    public Button resume;
    public Button winRestart;
    public Button hint;
    public Button hint2;
    public Button hintClose;
    public Button goRestart;
    public Button goLevels;
    public Button goHint;
	public Button music;
    public Button shadow;
    public Button language;
    public Button adClose;
    public Button helpClose;
    public Button okWarning;
    public Button closeWarning;
}
/// <summary>
/// Sprites mostly come in On/Off pairs per control, plus generic on, off and disable images.
/// </summary>
[Serializable]
public class IconSprites
{
    public Sprite hintOn;
    public Sprite hintOff;
    public Sprite undoOn;
    public Sprite undoOff;
    public Sprite hint2On;
    public Sprite hint2Off;
    public Sprite on;
    public Sprite off;
    public Sprite disable;
    public Sprite restartOn;
    public Sprite restartOff;
}


/// <summary>
/// Holds GameObjects rather than Text, so it references whole objects, not label components.
/// </summary>
[Serializable]
public class StatusBar
{
    public GameObject target;
    public GameObject stars;
    public GameObject moves;
    public GameObject time;
}

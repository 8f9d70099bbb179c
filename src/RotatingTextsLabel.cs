/*
 * Cycles a list of texts through two UILabels, writing the next entry into the hidden label and
 * then swapping which label is enabled. showAndRotate also arms a 0.75-second timer that calls it
 * again while the timer is not running. A null or empty list shows "..." instead.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Entry type that sets the label's color along with its text. Plain string entries keep whatever
/// color the label already has.
/// </summary>
public class StringAndColor
{
	public string stringText;
	public Color color;

	public StringAndColor (string _text, Color _color)
	{
		stringText = _text;
		color = _color;
	}
}

public class RotatingTextsLabel : MonoBehaviour
{
	[SerializeField] private UILabel labelA;
	[SerializeField] private UILabel labelB;

	private UILabel shownLabel;
	private UILabel hiddenLabel;

	/// <summary>
	/// Each item must be a StringAndColor or a string; any other type makes the cast in
	/// showAndRotate throw.
	/// </summary>
	private ArrayList texts;
	private int lastShownTextIndex;

	private Timer rotationTimer;

	private void Awake ()
	{
		shownLabel = labelA;
		hiddenLabel = labelB;
	}

	public void showAndRotate ()
	{
		object _nextText = getNextTextInRotation ();
		if (_nextText == null) {
			_nextText = "...";
		}

		if (_nextText is StringAndColor) {
			StringAndColor _stringAndColor = (StringAndColor) _nextText;
			hiddenLabel.text = _stringAndColor.stringText;
			hiddenLabel.color = _stringAndColor.color;
		} else {
			hiddenLabel.text = (string) _nextText;
		}

		rotateLabels ();

		if (rotationTimer == null) {
			rotationTimer = Timer.create ();
		}

		if(!rotationTimer.running)
		{
			rotationTimer.setTimer (0.75f, showAndRotate, true);
		}
	}


	public void Hide ()
	{
		hideLabelAnimation (ref hiddenLabel);
		hideLabelAnimation (ref shownLabel);
	}

	public void stopRotation()
	{
		if (rotationTimer != null) {
			rotationTimer.resetClear ();
		}
	}


	public void setTexts (ArrayList _texts)
	{
		texts = _texts;
		// Starting at -1 makes the first call to getNextTextInRotation return index 0.
		lastShownTextIndex = -1;
	}


	private object getNextTextInRotation ()
	{
		if (texts == null) {
			return null;
		}

		int _textsCount = texts.Count;
		if (_textsCount < 1) {
			return null;
		}

		// Advances and wraps past the end. With 3 texts, the indices go 0, 1, 2, then 3 wraps to
		// 0.
		lastShownTextIndex++;

		if (lastShownTextIndex < 0) {
			lastShownTextIndex = 0;
		}

		if (lastShownTextIndex > _textsCount - 1) {
			lastShownTextIndex = 0;
		}

		return texts [lastShownTextIndex];
	}

	private void rotateLabels ()
	{
		UILabel _tempLabel = shownLabel;
		shownLabel = hiddenLabel;
		hiddenLabel = _tempLabel;

		hideLabelAnimation (ref hiddenLabel);
		showLabelAnimation (ref shownLabel);
	}

	private void hideLabelAnimation (ref UILabel _label)
	{
		_label.enabled = false;
	}

	private void showLabelAnimation (ref UILabel _label)
	{
		_label.enabled = true;
	}
}

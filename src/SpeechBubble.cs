/*
 * Draws a screen-space speech bubble made of a GUIText, a white fill, edge and corner GUITextures
 * and a tail, and types its words one character at a time. OnEnable clears the text and parks the
 * object at (-1,-1,0). LateUpdate keeps it there for the first frame after Start. After that it
 * either hides every piece while the massive GUI is open, or lays the bubble out around the text
 * above the world-space spawn point. AppendText reveals the words and disables the parent
 * TalkingPoint once all are shown. Destroying the bubble also destroys its spawn point.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpeechBubble : MonoBehaviour {

	public string words;
	public GameObject spawnPoint;

	public GUIText text;

	public GUITexture tail;
	public GUITexture white;
	public GUITexture right;
	public GUITexture left;
	public GUITexture bot;
	public GUITexture top;
	public GUITexture topRight;
	public GUITexture botRight;
	public GUITexture botLeft;
	public GUITexture topLeft;

	public List<GUITexture> guiTextures = new List<GUITexture>();

	public int whitePadding;
	public bool hurryUp;
	public Hero hero;
	public bool hidingOffScreen;
	public int framesHidden;

	public void Start () {
		hidingOffScreen = true;
		framesHidden = 0;

		hero = Hero.GetHero ();
		if (hero.mobileButtonArea != null) {
			text.fontSize = 20;
		} else {
			text.fontSize = 17;
		}
	}

	public void OnEnable () {
		transform.position = new Vector3 (-1,-1,0);
		whitePadding = 10;
		text.text = "";
	}

	public void OnDestroy () {
		Destroy (spawnPoint.gameObject);
	}


	public void AppendText () {
		// Takes the next character of words; expects words to be non-empty and the shown text to
		// be a prefix of it.
		text.text += words.Substring (text.text.Length, 1);
		if (text.text.Length < words.Length) {
			if (hurryUp) {
				// Hurrying finishes the rest at once by recursion, one call per remaining
				// character.
				AppendText ();
			} else {
				Invoke ("AppendText", 0.015F);
			}
		} else {
			hurryUp = false;
			// Assumes the spawn point has a parent object.
			TalkingPoint talkingPointScript = spawnPoint.transform.parent.gameObject.GetComponent<TalkingPoint> ();
			if (talkingPointScript != null) {
				talkingPointScript.enabled = false;
			}
		}
	}

	public void UpdatePositions () {
		Rect textPos = text.GetScreenRect ();
		Vector3 spinPoint = Camera.main.WorldToScreenPoint (spawnPoint.transform.position);

		Vector2 textPixelOffset = text.pixelOffset;
		// Places the text to the right of the tail by three quarters of its width, and above it by
		// tail height, padding and the bottom edge height.
		textPixelOffset.x = spinPoint.x + (tail.pixelInset.width * 0.75F);
		textPixelOffset.y = spinPoint.y + tail.pixelInset.height + whitePadding + Mathf.Abs (bot.pixelInset.height);
		text.pixelOffset = textPixelOffset;

		// The white fill is the text rect grown by the padding on every side plus 3 px: a 100x20
		// text with padding 10 gives 120x43.
		Rect whitePi = white.pixelInset;
		whitePi.x = textPos.xMin - whitePadding;
		whitePi.y = textPos.yMin - whitePadding;
		whitePi.width = textPos.width + (whitePadding * 2);
		whitePi.height = textPos.height + (whitePadding * 2) + 3;
		white.pixelInset = whitePi;

		// Edges and corners are then laid along the fill's screen rect, so the fill must be set
		// first.
		Rect whiteGuiTextPos = white.GetScreenRect();

		Rect rightPi = right.pixelInset;
		rightPi.x = whiteGuiTextPos.xMax;
		rightPi.y = whiteGuiTextPos.yMin;
		rightPi.height = white.pixelInset.height;
		right.pixelInset = rightPi;

		Rect leftPi = left.pixelInset;
		leftPi.x = whiteGuiTextPos.xMin;
		leftPi.y = whiteGuiTextPos.yMin;
		leftPi.height = white.pixelInset.height;
		left.pixelInset = leftPi;

		Rect botPi = bot.pixelInset;
		botPi.x = whiteGuiTextPos.xMin;
		botPi.y = whiteGuiTextPos.yMin - bot.pixelInset.height;
		botPi.width = whiteGuiTextPos.width;
		bot.pixelInset = botPi;

		Rect topPi = top.pixelInset;
		topPi.x = whiteGuiTextPos.xMin;
		topPi.y = whiteGuiTextPos.yMax + bot.pixelInset.height;
		topPi.width = whiteGuiTextPos.width;
		top.pixelInset = topPi;

		Rect topRightPi = topRight.pixelInset;
		topRightPi.x = whiteGuiTextPos.xMax;
		topRightPi.y = whiteGuiTextPos.yMax;
		topRight.pixelInset = topRightPi;

		Rect botRightPi = botRight.pixelInset;
		botRightPi.x = whiteGuiTextPos.xMax;
		botRightPi.y = whiteGuiTextPos.yMin;
		botRight.pixelInset = botRightPi;

		Rect botLeftPi = botLeft.pixelInset;
		botLeftPi.x = whiteGuiTextPos.xMin;
		botLeftPi.y = whiteGuiTextPos.yMin;
		botLeft.pixelInset = botLeftPi;

		Rect topLeftPi = topLeft.pixelInset;
		topLeftPi.x = whiteGuiTextPos.xMin;
		topLeftPi.y = whiteGuiTextPos.yMax;
		topLeft.pixelInset = topLeftPi;
		
		// Moving the object to zero once text exists makes the insets act as screen pixels; at
		// (-1,-1) they stayed off screen.
		if (transform.position != Vector3.zero && text.text.Length > 0) {
			transform.position = Vector3.zero;
		}

		// Rounds every piece up to whole pixels, so guiTextures should list all the bubble pieces.
		for (int i = 0; i < guiTextures.Count; i++) {
			GUITexture guiTexture = guiTextures[i];
			Rect inset = guiTexture.pixelInset;
			inset.x = Mathf.Ceil (guiTexture.pixelInset.x);
			inset.y = Mathf.Ceil (guiTexture.pixelInset.y);
			guiTexture.pixelInset = inset;
		}
		Vector2 offset = text.pixelOffset;
		offset.x = Mathf.Ceil (text.pixelOffset.x);
		offset.y = Mathf.Ceil (text.pixelOffset.y);
		text.pixelOffset = offset;

		Rect tPi = tail.pixelInset;
		tPi.x = spinPoint.x;
		// The tail hangs 16 px below the fill, with its left edge on the spawn point's screen x.
		tPi.y = white.pixelInset.y - 16;
		tail.pixelInset = tPi;
	}

	public void LateUpdate () {
		if (hidingOffScreen) {
			framesHidden++;
			// Only the first LateUpdate returns early, hiding a frame before layout has run.
			if (framesHidden <= 1) {
				transform.position = new Vector3 (-1, -1, 0);
				return;
			} else {
				hidingOffScreen = false;
			}
		}

		if (hero.ui.massiveGui.gameObject.activeSelf) {
			// tail.enabled stands in for the whole set, so pieces are toggled only when the state
			// changes.
			if (tail.enabled) {
				foreach (GUITexture guiTexture in guiTextures) {
					guiTexture.enabled = false;
				}
			}
		} else {
			UpdatePositions ();
			if (tail.enabled == false) {
				foreach (GUITexture guiTexture in guiTextures) {
					guiTexture.enabled = true;
				}
			}
		}
	}
}

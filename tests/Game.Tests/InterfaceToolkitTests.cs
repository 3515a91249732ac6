using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InterfaceToolkitTests
{
	public InterfaceToolkitTests()
	{
		StandIn.Reset();
		ScreensTests.Interface();
		StandIn.Step(0.02f);
	}

	static void Tap(float x, float y)
	{
		ScreensTests.Touch(0, TouchPhase.Began, x, y);
		ScreensTests.Touch(0, TouchPhase.Ended, x, y);
	}

	static T Add<T>(float x, float y, int depth) where T : UIElement
	{
		T e = UIElement.Create<T>();
		e.position = new Vector3(x, y, 0);
		e.depth = depth;
		UIManager.current.AddElement(e);
		return e;
	}

	[Fact]
	public void Job18_TouchGoesToTheNearestElementThatAcceptsIt()
	{
		// Both sit at the origin and the tap goes to front, so depth −1 counts as nearer than 5.
		UIButton back = Add<UIButton>(0, 0, 5), front = Add<UIButton>(0, 0, -1);
		int[] clicks = new int[2];
		back.onClicked += delegate { clicks[0]++; };
		front.onClicked += delegate { clicks[1]++; };
		Tap(0, 0);
		Assert.Equal(new[] { 0, 1 }, clicks);
		front.disable = true;
		// Disabled, front lets the tap at the origin fall through to back, and x 0.5 is off both
		// buttons, so the counts end at 1 and 1.
		Tap(0, 0);
		Tap(0.5f, 0);
		Assert.Equal(new[] { 1, 1 }, clicks);
		// A touch the system cancels frees its finger for the next touch.
		ScreensTests.Touch(0, TouchPhase.Began, 0, 0);
		ScreensTests.Touch(0, TouchPhase.Canceled, 0.5f, 0);
		front.disable = false;
		Tap(0, 0);
		Assert.Equal(new[] { 1, 2 }, clicks);
	}

	[Fact]
	public void ButtonIsPressedWhileHeldOverItAndClicksOnlyWhenReleasedOverIt()
	{
		UIButton b = Add<UIButton>(0, 0, 0);
		b.pressedUVSet = new Rect(0, 0, 0.5f, 0.5f);
		int clicks = 0;
		b.onClicked += delegate { clicks++; };
		ScreensTests.Touch(0, TouchPhase.Began, 0, 0);
		ScreensTests.Touch(0, TouchPhase.Moved, 0, 0);
		// Held over the button it shows pressedUVSet, width 0.5; sliding to x 0.5 leaves it and
		// brings back the full width 1, and ending there gives no click.
		Assert.Equal(0.5f, b.uv.width);
		ScreensTests.Touch(0, TouchPhase.Moved, 0.5f, 0);
		Assert.Equal(1f, b.uv.width);
		ScreensTests.Touch(0, TouchPhase.Ended, 0.5f, 0);
		b.show = false;
		Tap(0, 0);
		Assert.Equal(0, clicks);
		b.show = true;
		// Resized to 1 by 1, the button takes the tap at x 0.4, which gives the test's only click;
		// the hidden button before it took none.
		b.size = new Vector2(1, 1);
		Tap(0.4f, 0);
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void NineSliceKeepsBordersWhenResizedAndClicksInsideItsSize()
	{
		UIButtonNine b = Add<UIButtonNine>(0, 0, 0);
		int clicks = 0;
		b.onClicked += delegate { clicks++; };
		b.size = new Vector2(0.1f, 0.1f);
		// A size of 0.1 is raised to 0.4, twice the default 0.2 border read below.
		Assert.Equal(0.4f, b.size.x, 4);
		b.size = new Vector2(1, 0.6f);
		Assert.Equal(0.2f, b.border.x, 4);
		b.border = new Vector2(0.8f, 0.1f);
		// Border x 0.8 is cut to 0.5, half the width of 1, while 0.1 is under half the 0.6 height
		// and stays; the size itself is unchanged.
		Assert.True(b.border == new Vector2(0.5f, 0.1f));
		Assert.True(b.size == new Vector2(1, 0.6f));
		Tap(0.45f, 0);
		b.show = false;
		Tap(0, 0);
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void TouchPadReportsDirectionsWhileFocusedAndOnlyWhenActive()
	{
		UITouchPad pad = Add<UITouchPad>(0, 0, 0);
		List<string> log = new List<string>();
		pad.onTouchBegan += delegate(UITouchPad p, Vector2 v) { log.Add("began " + (v.x > 0)); };
		pad.onTouchMoved += delegate(UITouchPad p, Vector2 v) { log.Add("moved " + (v.x > 0)); };
		pad.onTouchEnded += delegate(UITouchPad p, Vector2 v) { log.Add("ended " + (v.x > 0)); };
		// Only the sign of x is logged: positive at 0.05, right of the pad at the origin, then
		// negative at −0.5.
		ScreensTests.Touch(0, TouchPhase.Began, 0.05f, 0);
		ScreensTests.Touch(0, TouchPhase.Moved, -0.5f, 0);
		ScreensTests.Touch(0, TouchPhase.Ended, -0.5f, 0);
		pad.gameObject.active = false;
		Tap(0.05f, 0);
		Assert.Equal(new[] { "began True", "moved False", "ended False" }, log);
	}

	[Fact]
	public void ScrollViewFollowsADragWithinItsLimitsAndComesToRest()
	{
		UITouchPad pad = Add<UITouchPad>(0, 0, 0);
		pad.scale = new Vector3(4, 4, 1);
		UIView content = UIElement.Create<UIView>();
		content.scale = new Vector3(10, 4, 1);
		GameObject go = new GameObject("scroll");
		// Inactive while the fields are wired, so the scroll view starts up only once pad and
		// content are set.
		go.active = false;
		UIScrollView s = go.AddComponent<UIScrollView>();
		s.uitpScroller = pad;
		s.uivScrolable = content;
		s.speedMultiplier = 1;
		s.inhibition = 30;
		go.active = true;
		ScreensTests.Touch(0, TouchPhase.Began, 0.1f, 0.1f);
		ScreensTests.Touch(0, TouchPhase.Moved, 0.3f, 0.1f);
		ScreensTests.Touch(0, TouchPhase.Stationary, 0.3f, 0.1f);
		Vector3 held = content.transform.localPosition;
		ScreensTests.Touch(0, TouchPhase.Stationary, 0.3f, 0.1f);
		Assert.Equal(held, content.transform.localPosition);
		ScreensTests.Touch(0, TouchPhase.Moved, 0.5f, 0.1f);
		ScreensTests.Touch(0, TouchPhase.Ended, 0.5f, 0.1f);
		// Released at 20 frames a second, it still slows down.
		for (int i = 0; i < 30; i++) StandIn.Step(0.05f);
		Vector3 rest = content.transform.localPosition;
		StandIn.Step(0.05f);
		Assert.Equal(rest, content.transform.localPosition);
		// The rest point lies strictly inside 0 to 3, and y stays 0 because content and pad are
		// both 4 high.
		Assert.InRange(rest.x, 0.1f, 2.9f);
		Assert.Equal(0f, rest.y);
		s.speedMultiplier = 100;
		ScreensTests.Touch(0, TouchPhase.Began, 0.1f, 0.1f);
		ScreensTests.Touch(0, TouchPhase.Moved, 0.3f, 0.1f);
		// At speed 100 the same 0.2 drag overshoots and is held at 3, half of the 6 by which the
		// content's width of 10 exceeds the pad's 4.
		Assert.Equal(3f, content.transform.localPosition.x);
	}

	[Fact]
	public void ViewAndIndicatorRewriteTheirQuadAndCloneIntoTheirOwnMesh()
	{
		UIIndicator v = UIElement.Create<UIIndicator>();
		v.states.Add(new Rect(0.25f, 0.5f, 0.25f, 0.5f));
		// Index 1 is the rect added above, so index 0 is already there and, as the asserts show,
		// is the full rect; state 5 is out of range and leaves the uv as it was.
		v.ChangeState(1);
		Assert.Equal(new Rect(0.25f, 0.5f, 0.25f, 0.5f), v.uv);
		v.ChangeState(5);
		Assert.Equal(0.25f, v.uv.width);
		v.ChangeState(0);
		Assert.Equal(new Rect(0, 0, 1, 1), v.uv);
		v.size = new Vector2(2, 1);
		UIIndicator c = (UIIndicator)v.Clone();
		c.size = new Vector2(1, 1);
		c.states.Add(new Rect());
		Assert.True(v.size == new Vector2(2, 1));
		Assert.Equal(2, v.states.Count);
		Assert.Equal(v.name, c.name);
	}

	[Fact]
	public void TextDictionaryHandsOutClonesOfItsHiddenTemplates()
	{
		GameObject root = new GameObject("glyphs");
		root.active = false;
		UITextDictionary dict = root.AddComponent<UITextDictionary>();
		dict.defaultKey = "A";
		foreach (string key in new[] { "A", "B" })
		{
			GameObject g = new GameObject(key);
			g.active = false;
			g.AddComponent<TextMesh>();
			g.AddComponent<UITextView>().stringID = key.ToLower();
			g.transform.parent = root.transform;
		}
		root.SetActiveRecursively(true);
		StandIn.Step(0.02f);
		Assert.Same(dict, UITextDictionary.current);
		Assert.False(dict.GetAll()[1].show);
		// GetElement returns a hidden clone named after its template, whose text appears once it
		// is shown.
		UITextView b = (UITextView)dict.GetElement("b");
		Assert.False(b.show);
		b.show = true;
		Assert.Equal("b", b.textMesh.text);
		Assert.Equal("B", b.name);
		Assert.Equal("a", ((UITextView)dict.GetElement("z")).stringID);
	}

	[Fact]
	public void TextViewShowsItsTextThroughItsProcessorAndKeepsTheRawText()
	{
		GameObject g = new GameObject("label");
		g.active = false;
		g.AddComponent<TextMesh>();
		FormaterProcessor f = g.AddComponent<FormaterProcessor>();
		f.textWidth = 6;
		UITextView tv = g.AddComponent<UITextView>();
		tv.textProcessor = f;
		tv.stringID = "aa bb cc";
		g.active = true;
		// With textWidth 6 the words aa and bb with their spaces fill the first line, so cc goes
		// to the next; text still returns the raw string.
		Assert.Equal("aa bb \ncc ", tv.textMesh.text);
		Assert.Equal("aa bb cc", tv.text);
	}

	[Fact]
	public void LayerRegistersAndRemovesElementsWithTheManager()
	{
		UILayer layer = UIElement.Create<UILayer>();
		UIButton b = UIElement.Create<UIButton>(), inner = UIElement.Create<UIButton>();
		b.depth = 0;
		b.AddElement(inner);
		inner.position = new Vector3(0.5f, 0, 1);
		List<UIElement> added = new List<UIElement>();
		layer.OnElementAdded += delegate(UIElement e) { added.Add(e); };
		int clicks = 0;
		b.onClicked += delegate { clicks++; };
		inner.onClicked += delegate { clicks++; };
		// Before the layer adds b the tap reaches nothing; after, both b and its inner button at x
		// 0.5 click, and after removal neither does, for 2 clicks in all.
		Tap(0, 0);
		layer.AddElement(b);
		Tap(0, 0);
		Tap(0.5f, 0);
		layer.RemoveElement(b);
		Tap(0, 0);
		Tap(0.5f, 0);
		Assert.Equal(2, clicks);
		Assert.Same(b, added[0]);
	}
}

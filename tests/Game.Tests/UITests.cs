// The UI's touch path: a touch injected at the engine's Input reaches a UIButton through InputTouch and UITouch.
using UnityEngine;
using Xunit;

public class UITests
{
	class ButtonOwner : MonoBehaviour
	{
		public UIButton m_Button;
		public int m_Pushed;
		void Start()
		{
			m_Button = new UIButton(GetComponent<SpriteManager>(), gameObject, 64, 32, 0, 0);
			// A touch at (245, 162) is 5 and 2 pixels off this centre, inside the 64 by 32 button.
			m_Button.position = Vector3.zero;	// the screen's centre
		}
		/// <summary>
		/// m_Pushed adds one for each frame in which IsPush is true, so the test can check that a
		/// single release gives exactly one push.
		/// </summary>
		void Update() { m_Button.Update(); if (m_Button.IsPush()) m_Pushed++; }
	}

	static Touch At(float x, float y, TouchPhase phase)
	{
		Touch t = new Touch();
		t.fingerId = 0; t.position = new Vector2(x, y); t.phase = phase;
		return t;
	}

	[Fact]
	public void InjectedTouch_PressesTheButton()
	{
		Host.AddScene("UIButtonTest", () => { Scenes.Common(); Scenes.AddSpriteManager(Scenes.NewObject(null, "UI", typeof(ButtonOwner)), 512, 512); });
		World.StartAt("UIButtonTest");
		ButtonOwner owner = GameObject.Find("UI").GetComponent<ButtonOwner>();

		Input.SetTouches(At(245, 162, TouchPhase.Began)); Host.Step();
		Assert.True(owner.m_Button.IsDown());
		Input.SetTouches(At(245, 162, TouchPhase.Ended)); Host.Step();
		// An empty touch list after the release leaves no finger on the button in the last step.
		Input.SetTouches(); Host.Step();

		Assert.False(owner.m_Button.IsDown());
		Assert.Equal(1, owner.m_Pushed);
	}
}

/*
 * A sprite-swapping button that raises onClickButton when the mouse is released over it. Normal
 * buttons move between Unactive, Hover and Active as the mouse enters, presses and leaves, and
 * fire only if released while Active. Checkbox buttons keep the state set through SetSprite(bool)
 * and fire on every release. Off buttons show their Off sprite and ignore hover and press.
 */
using UnityEngine;


/// <summary>
/// Signature for click handlers; the sender is the button's GameObject.
/// </summary>
public delegate void GameObjectDelegate(GameObject sender);

public class UIButton : MonoBehaviour {
	public Sprite spriteActive;
	public Sprite spriteHover;
	public Sprite spriteUnActive;
	public Sprite spriteOff;
	public string animatorTrigerName="Active";
	public bool CheckBox;
	public bool Off;
	public event GameObjectDelegate onClickButton;
	ButtonState state;

	bool Checked;

	public SpriteRenderer SpriteRender{get;set;}

	void Awake()
	{
		state = ButtonState.Unactive;
		
		if (Off) {
			state = ButtonState.Off;
		}
		
		SpriteRender = GetComponent<SpriteRenderer> ();
		if (!CheckBox) {
			// Checkbox buttons skip the initial sprite so their owner can set it with
			// SetSprite(bool).
			SetSprite (state);
		}
	}

	public void ResetSprite()
	{	
		if (!CheckBox) {
			state = ButtonState.Unactive;
			SetSprite (ButtonState.Unactive);
		}
	}

	void OnMouseEnter()
	{
		// Enter events in the first frame after a level load are ignored. Checkboxes only re-apply
		// their current sprite.
		if(!Off && Time.timeSinceLevelLoad > Time.deltaTime)
		{
			if(!CheckBox)
				state=ButtonState.Hover;

			SetSprite(state);
		}
	}

	void OnMouseExit()
	{
		if(!Off)
		{
			if(!CheckBox)
				state=ButtonState.Unactive;

			SetSprite(state);
		}
	}

	void OnMouseDown()
	{
		if(!Off)
		{
			if(!CheckBox)
				state=ButtonState.Active;

			SetSprite(state);
		}

	}

	void OnMouseUp()
	{
		// Checkbox buttons fire on every release, including when Off. Normal buttons fire only if
		// the press set them Active and they are not Off.
		if (CheckBox || (!CheckBox && state == ButtonState.Active && !Off)) {
						onClickButton (gameObject);
						// Sets a normal button back to Unactive after the click. Checkbox state is
						// left as the handler set it.
						ResetSprite ();
				}
	}

	public void SetSprite(bool Checked)
	{
		// Does nothing unless both the active and unactive sprites are assigned. Otherwise it also
		// records the state, so later hover and exit events re-apply the checked look.
		if (spriteActive != null && spriteUnActive != null) {
						if (Checked) {
								SpriteRender.sprite = spriteActive;
								state = ButtonState.Active;
						} else {
								SpriteRender.sprite = spriteUnActive;
								state = ButtonState.Unactive;
						}
				}
	}


	public void SetSprite(ButtonState activity)
	{

		// Each case keeps the current sprite when the sprite for that state is not assigned.
		switch(activity)
		{
		case ButtonState.Active:
			if(spriteActive!=null)
			SpriteRender.sprite=spriteActive;
				break;
		case ButtonState.Hover:
				if(spriteHover!=null)
			SpriteRender.sprite=spriteHover;
				break;
		case ButtonState.Unactive:
				if(spriteUnActive!=null)
			SpriteRender.sprite=spriteUnActive;
				break;
		case ButtonState.Off:
				if(spriteOff!=null)
			SpriteRender.sprite=spriteOff;
				break;
		};
}
}

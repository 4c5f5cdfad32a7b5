/// <summary>
/// Names four button states; their order fixes the underlying values 0 to 3.
/// </summary>
public enum ButtonState
{	Active,Hover,Unactive,Off	}
